// A stand-in for the Unity engine, not the engine: the frame, time, input, scenes and the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // What the host (play/) drives: one call runs one frame of the loaded scene.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        private static GameObject hovered;

        // Returns whether a scene was loaded at the end of the frame.
        public static bool Frame()
        {
            GameObject pointed = Physics.Raycast(new Ray(), out RaycastHit hit) ? hit.collider.gameObject : null;
            if (pointed != hovered)
            {
                hovered?.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
                pointed?.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
                hovered = pointed;
            }
            GUI.drawn.Clear();
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Run(script, "Start");
            }
            // FixedUpdate runs exactly once a frame, and time then advances a fixed 0.02, unlike
            // Unity, where FixedUpdate may run zero or several times a frame and Time.time follows
            // real time.
            foreach (MonoBehaviour script in Scripts()) Run(script, "FixedUpdate");
            foreach (MonoBehaviour script in Scripts()) Run(script, "Update");
            foreach (MonoBehaviour script in Scripts()) Run(script, "OnGUI");
            Time.time += 0.02f;
            Input.fire1 = false;
            Input.horizontal = Input.vertical = 0;
            GUI.pressed = null;
            foreach (Object obj in destroyed)
            {
                if (obj is GameObject gameObject) objects.Remove(gameObject);
                else if (obj is Component component) component.gameObject.components.Remove(component);
            }
            destroyed.Clear();
            return SceneManager.LoadPending();
        }

        private static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
        }

        // As in the engine, a script's exception is logged and the frame goes on.
        private static void Run(MonoBehaviour script, string message)
        {
            try
            {
                GameObject.Call(script, message);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        internal static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            hovered = null;
        }
    }

    public static class Time
    {
        public static float time;
    }

    // Set by the host for one frame; the pointer stays where the host last put it.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static GameObject pointedAt;
        public static bool fire1;
        public static float horizontal, vertical;

        public static bool GetButton(string buttonName) { return buttonName == "Fire1" && fire1; }
        /// <summary>
        /// This is the same as GetButton, unlike Unity, where GetButtonDown is true only in the
        /// frame the button goes down; here the flag is cleared after every frame.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return GetButton(buttonName); }

        public static float GetAxis(string axisName)
        {
            return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() { quitting?.Invoke(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static int active = -1, pending = -1;

        // The host registers each scene's builder, in build order.
        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

        public static Scene GetActiveScene() { return new Scene { name = active < 0 ? null : scenes[active].name }; }

        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build");
            else LoadScene(index);
        }

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        internal static bool LoadPending()
        {
            if (pending < 0) return false;
            active = pending;
            pending = -1;
            Engine.Clear();
            scenes[active].build();
            return true;
        }
    }
}
