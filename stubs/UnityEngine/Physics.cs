// Stand-in for the Unity engine: colliders, Rigidbody, CharacterController and Physics queries; only trigger enter/exit is simulated.
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        internal Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

        internal virtual Vector3 WorldCenter { get { return transform.position; } }

        internal virtual float Radius { get { return 0.5f; } }

        // distance from p to this collider's surface (<= 0 inside)
        internal virtual float Distance(Vector3 p) { return Vector3.Distance(p, WorldCenter) - Radius; }

        internal static float MaxScale(Transform t)
        {
            var s = t.lossyScale;
            return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
        }

        internal override void EngineEnable()
        {
            if (!Physics.s_Colliders.Contains(this)) Physics.s_Colliders.Add(this);
        }

        internal override void EngineDisable() { Physics.s_Colliders.Remove(this); }
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;

        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        internal override Vector3 WorldCenter { get { return transform.TransformPoint(m_Center); } }

        internal override float Radius { get { return m_Radius * MaxScale(transform); } }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        internal override Vector3 WorldCenter { get { return transform.TransformPoint(m_Center); } }

        internal override float Radius { get { return Vector3.Scale(m_Size, transform.lossyScale).magnitude * 0.5f; } }

        internal override float Distance(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - WorldCenter);
            var half = Vector3.Scale(m_Size, transform.lossyScale) * 0.5f;
            var d = new Vector3(Mathf.Abs(local.x) - Mathf.Abs(half.x), Mathf.Abs(local.y) - Mathf.Abs(half.y), Mathf.Abs(local.z) - Mathf.Abs(half.z));
            var outside = new Vector3(Mathf.Max(d.x, 0f), Mathf.Max(d.y, 0f), Mathf.Max(d.z, 0f));
            return outside.magnitude + Mathf.Min(Mathf.Max(d.x, Mathf.Max(d.y, d.z)), 0f);
        }
    }

    public class CapsuleCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        [SerializeField] float m_Height = 2f;
        [SerializeField] int m_Direction = 1;

        internal override Vector3 WorldCenter { get { return transform.TransformPoint(m_Center); } }

        internal override float Radius { get { return m_Radius * MaxScale(transform); } }

        internal override float Distance(Vector3 p)
        {
            var axis = m_Direction == 0 ? Vector3.right : m_Direction == 2 ? Vector3.forward : Vector3.up;
            axis = transform.TransformDirection(axis);
            float half = Mathf.Max(0f, m_Height * MaxScale(transform) * 0.5f - Radius);
            var c = WorldCenter;
            float t = Mathf.Clamp(Vector3.Dot(p - c, axis), -half, half);
            return Vector3.Distance(p, c + axis * t) - Radius;
        }
    }

    public class Rigidbody : Component
    {
    }

    public class CharacterController : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        [SerializeField] float m_Height = 2f;
        [NonSerialized] Vector3 m_Velocity;
        [NonSerialized] int m_MoveFrame = -1;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        public Vector3 velocity { get { return m_MoveFrame >= Time.frameCount - 1 ? m_Velocity : Vector3.zero; } }

        internal override Vector3 WorldCenter { get { return transform.TransformPoint(m_Center); } }

        internal override float Radius { get { return m_Radius * MaxScale(transform); } }

        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy) return CollisionFlags.None;
            // Motion is applied in full with no collision response and Below is returned; Unity's
            // controller stops at colliders and reports only the sides it actually touched.
            transform.position += motion;
            float dt = Time.deltaTime;
            m_Velocity = dt > 0f ? motion / dt : Vector3.zero;
            m_MoveFrame = Time.frameCount;
            return CollisionFlags.Below;
        }
    }

    public static class Physics
    {
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        static readonly HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();

        const int DefaultRaycastLayers = -5;
        const int AllLayers = -1;

        static IEnumerable<Collider> Live(int layerMask)
        {
            foreach (var c in s_Colliders.ToArray())
                if (Object.Alive(c) && c.enabled && c.gameObject.activeInHierarchy && ((1 << c.gameObject.layer) & layerMask) != 0) yield return c;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            foreach (var c in Live(layerMask))
                if (!c.isTrigger && c.Distance(position) <= radius) return true;
            return false;
        }

        // Against each collider's bounding sphere.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = Mathf.Infinity;
            bool hit = false;
            foreach (var c in Live(DefaultRaycastLayers))
            {
                // Triggers are always skipped here; with Unity's default settings raycasts also
                // hit triggers.
                if (c.isTrigger) continue;
                var oc = ray.origin - c.WorldCenter;
                float b = Vector3.Dot(oc, ray.direction);
                float disc = b * b - (oc.sqrMagnitude - c.Radius * c.Radius);
                if (disc < 0f) continue;
                float t = -b - Mathf.Sqrt(disc);
                // A ray that starts inside a sphere hits its far side here; Unity reports no hit
                // for a collider containing the origin.
                if (t < 0f) t = -b + Mathf.Sqrt(disc);
                if (t < 0f || t > best) continue;
                best = t;
                hit = true;
                // Only the hit point is recorded; Unity also reports the collider, normal and
                // distance of the nearest hit.
                hitInfo.m_Point = ray.GetPoint(t);
            }
            return hit;
        }

        static bool Mover(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }

        // Trigger enter/exit: a trigger collider and another collider overlap and one of the two moves
        // as a body (has a Rigidbody or is a CharacterController). Both objects get the message.
        internal static void Step()
        {
            // Layers are not compared pairwise here; Unity also drops pairs whose layers its
            // collision matrix keeps apart.
            var colliders = new List<Collider>(Live(AllLayers));
            var now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (var trig in colliders)
            {
                if (!trig.isTrigger) continue;
                foreach (var other in colliders)
                {
                    if (ReferenceEquals(trig, other) || ReferenceEquals(trig.transform.root, other.transform.root)) continue;
                    if (!Mover(trig) && !Mover(other)) continue;
                    if (other.isTrigger && other.m_InstanceId < trig.m_InstanceId) continue;
                    if (trig.Distance(other.WorldCenter) <= other.Radius) now.Add(new KeyValuePair<Collider, Collider>(trig, other));
                }
            }
            // Only enter and exit are sent; Unity also sends OnTriggerStay each physics step while
            // a pair keeps overlapping.
            foreach (var pair in now)
            {
                if (s_Touching.Contains(pair)) continue;
                Runtime.SendMessage(pair.Key.gameObject, "OnTriggerEnter", pair.Value);
                if (Object.Alive(pair.Key) && Object.Alive(pair.Value)) Runtime.SendMessage(pair.Value.gameObject, "OnTriggerEnter", pair.Key);
            }
            foreach (var pair in s_Touching)
            {
                if (now.Contains(pair) || !Object.Alive(pair.Key) || !Object.Alive(pair.Value)) continue;
                Runtime.SendMessage(pair.Key.gameObject, "OnTriggerExit", pair.Value);
                if (Object.Alive(pair.Key) && Object.Alive(pair.Value)) Runtime.SendMessage(pair.Value.gameObject, "OnTriggerExit", pair.Key);
            }
            s_Touching.Clear();
            foreach (var pair in now) s_Touching.Add(pair);
        }

        internal static void Clear()
        {
            s_Colliders.Clear();
            s_Touching.Clear();
        }
    }
}
