// A stand-in for the Unity engine, not the engine: cameras, picking, colliders and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // Hits the collider of the object that the host points at, if it is in the scene and has one.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            GameObject pointed = Input.pointedAt;
            hitInfo = new RaycastHit { collider = Engine.objects.Contains(pointed) ? pointed.GetComponent<Collider>() : null };
            return hitInfo.collider != null;
        }
    }

    // A box of the given size around its object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider
    {
        private readonly HashSet<Collider> inside = new HashSet<Collider>();

        // Sends OnTriggerEnter to each trigger that the move comes into, once until it has left.
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            foreach (Collider trigger in Engine.objects.SelectMany(o => o.components).OfType<Collider>().Where(c => c.isTrigger).ToList())
            {
                Vector3 offset = transform.position - trigger.transform.position;
                if (Math.Abs(offset.x) > trigger.size.x / 2 || Math.Abs(offset.y) > trigger.size.y / 2 || Math.Abs(offset.z) > trigger.size.z / 2)
                    inside.Remove(trigger);
                else if (inside.Add(trigger))
                    trigger.SendMessage("OnTriggerEnter", this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
