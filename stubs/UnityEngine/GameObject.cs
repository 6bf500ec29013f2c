// Stand-in for the Unity engine: GameObject, a named node of the scene tree holding components.
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal Transform m_Transform;
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_DontDestroy;
        string m_Tag = "Untagged";
        int m_Layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, null) { }

        public GameObject(string name, params Type[] components)
        {
            base.SetName(name);
            m_IsAsset = Runtime.s_LoadingAsset > 0;
            var t = new Transform();
            t.m_GameObject = this;
            m_Transform = t;
            m_Components.Add(t);
            if (!m_IsAsset) Runtime.Register(this);
            if (components != null)
                foreach (var c in components) Runtime.AddComponent(this, c, true);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (var t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public int layer
        {
            get { return m_Layer; }
            // Any int is kept; Unity accepts only layers 0 to 31 and logs an error otherwise.
            set { m_Layer = value; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is kept and null becomes Untagged, while Unity throws for a tag not
            // defined in its tag manager.
            set { m_Tag = value ?? "Untagged"; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Runtime.Refresh(this);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component
        {
            return (T)Runtime.AddComponent(this, typeof(T), true);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        internal Component GetComponent(string type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components)
                if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        internal Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (var go in Walk(this, includeInactive))
            {
                var c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (var go in Walk(this, includeInactive))
                foreach (var c in go.m_Components)
                    if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                var go = t.m_GameObject;
                if (!go.activeInHierarchy && !go.m_IsAsset) continue;
                var c = go.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        internal static IEnumerable<GameObject> Walk(GameObject root, bool includeInactive)
        {
            if (!includeInactive && !root.m_ActiveSelf) yield break;
            if (!includeInactive && !root.m_IsAsset && !root.activeInHierarchy) yield break;
            yield return root;
            foreach (var child in root.m_Transform.m_Children.ToArray())
                foreach (var go in Walk(child.m_GameObject, includeInactive))
                    yield return go;
        }

        // ---- messages ----
        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            bool found = false;
            for (var t = m_Transform; t != null; t = t.m_Parent)
                found |= Runtime.SendMessage(t.m_GameObject, methodName, null);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                bool rooted = name.StartsWith("/");
                var path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (var go in Runtime.LiveObjects())
                {
                    if (!go.activeInHierarchy || go.name != first) continue;
                    if (rooted && go.m_Transform.m_Parent != null) continue;
                    if (slash < 0) return go;
                    var t = go.m_Transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var go in Runtime.LiveObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null here; Unity throws when the tag is not
            // defined.
            foreach (var go in Runtime.LiveObjects())
                if (go.m_Tag == tag && go.activeInHierarchy) return go;
            return null;
        }
    }
}
