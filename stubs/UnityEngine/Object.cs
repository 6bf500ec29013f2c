// Stand-in for the Unity engine: the base of every engine object (identity, destroyed == null, Instantiate, Destroy, Find).
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal bool m_Destroyed;
        internal bool m_DestroyQueued;
        internal readonly int m_InstanceId = ++s_NextId;
        string m_Name = "";

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value; }

        internal static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = !Alive(x), yn = !Alive(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return Alive(exists); }

        public override bool Equals(object other)
        {
            if (other == null) return !Alive(this);
            var o = other as Object;
            if (ReferenceEquals(o, null)) return false;
            return this == o;
        }

        public override int GetHashCode() { return m_InstanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- lifetime ----
        public static void Destroy(Object obj)
        {
            if (!Alive(obj) || obj.m_DestroyQueued) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
            obj.m_DestroyQueued = true;
            Runtime.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!Alive(obj)) return;
            // allowDestroyingAssets is ignored here; Unity refuses to destroy an asset unless it
            // is true and logs an error instead.
            Runtime.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component) go = ((Component)target).gameObject;
            if (!Alive(go)) return;
            // A child object marks its whole root hierarchy here; Unity accepts only root objects
            // and warns for any other.
            go.transform.root.gameObject.m_DontDestroy = true;
        }

        // ---- clone ----
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent);
        }

        // ---- find ----
        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        internal static Object FindObjectOfType(Type type)
        {
            foreach (var o in Runtime.FindObjects(type)) return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var o in Runtime.FindObjects(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
    }
}
