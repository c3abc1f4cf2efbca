// A stand-in for the Unity engine, not the engine: the immediate-mode GUI, kept as lines of text.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        private static readonly GUISkin defaultSkin = new GUISkin();
        private static GUISkin current = defaultSkin;

        public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }
        public static Matrix4x4 matrix;

        // Each control drawn in the frame, for the host to print.
        public static readonly List<string> drawn = new List<string>();
        // The text or picture name of the button that the host pressed, for one frame.
        public static string pressed;

        public static void Label(Rect position, string text) { drawn.Add("Label: " + text.Trim()); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
        public static void Label(Rect position, Texture2D image) { drawn.Add("Label: [" + image?.name + "]"); }
        public static void Box(Rect position, string text) { drawn.Add("Box: " + text); }

        public static bool Button(Rect position, string text) { return Button("Button: " + text, text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button("Button: " + text, text); }
        public static bool Button(Rect position, Texture2D image) { return Button("Button: [" + image?.name + "]", image?.name); }

        // As in the engine, the first button under the press takes it.
        private static bool Button(string control, string text)
        {
            drawn.Add(control);
            if (text == null || text != pressed) return false;
            pressed = null;
            return true;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle GetStyle(string styleName) { return new GUIStyle(); }
    }

    public class GUIStyle
    {
        public int fontSize;

        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public static class GUILayoutUtility
    {
        public static Rect GetRect(GUIContent content, GUIStyle style)
        {
            int fontSize = style.fontSize > 0 ? style.fontSize : 12;
            return new Rect(0, 0, content.text.Length * fontSize * 0.6f, fontSize * 1.5f);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
