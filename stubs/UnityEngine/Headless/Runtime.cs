// Stand-in for the Unity engine: the object registry and component lifecycle (Awake/OnEnable/OnDisable/OnDestroy, destroy queue).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Headless
{
    internal static class Runtime
    {
        internal static int s_LoadingAsset;
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Component> s_Components = new List<Component>();
        internal static readonly List<ScriptableObject> s_ScriptableObjects = new List<ScriptableObject>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static List<GameObject> LiveObjects()
        {
            s_Objects.RemoveAll(o => o.m_Destroyed);
            return new List<GameObject>(s_Objects);
        }

        internal static List<Component> LiveComponents()
        {
            s_Components.RemoveAll(c => c.m_Destroyed);
            return new List<Component>(s_Components);
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            if (type == typeof(GameObject))
            {
                foreach (var go in LiveObjects())
                    if (go.activeInHierarchy) yield return go;
                yield break;
            }
            foreach (var go in LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
            s_ScriptableObjects.RemoveAll(o => o.m_Destroyed);
            foreach (var so in s_ScriptableObjects.ToArray())
                if (type.IsInstanceOfType(so)) yield return so;
        }

        internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
        {
            if (!Object.Alive(go)) return null;
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            if (type == typeof(RectTransform))
            {
                MakeRect(go);
                return go.m_Transform;
            }
            // Only the first type named by each RequireComponent is added here; Unity's attribute
            // can name up to three types and adds each of them.
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && go.GetComponent(req.m_Type0) == null) AddComponent(go, req.m_Type0, lifecycle);
            var comp = CreateRaw(go, type);
            if (lifecycle && !go.m_IsAsset) RefreshComponent(comp);
            return comp;
        }

        internal static Component CreateRaw(GameObject go, Type type)
        {
            var comp = (Component)Activator.CreateInstance(type, true);
            comp.m_GameObject = go;
            go.m_Components.Add(comp);
            return comp;
        }

        internal static void MakeRect(GameObject go)
        {
            var old = go.m_Transform;
            if (old is RectTransform) return;
            var rt = (RectTransform)Activator.CreateInstance(typeof(RectTransform), true);
            rt.m_GameObject = go;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null)
            {
                int i = old.m_Parent.m_Children.IndexOf(old);
                old.m_Parent.m_Children[i] = rt;
            }
            foreach (var c in old.m_Children)
            {
                c.m_Parent = rt;
                rt.m_Children.Add(c);
            }
            old.m_Children.Clear();
            old.m_Destroyed = true;
            go.m_Components[0] = rt;
            go.m_Transform = rt;
        }

        internal static void Refresh(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray()) RefreshComponent(c);
            foreach (var child in go.m_Transform.m_Children.ToArray()) Refresh(child.m_GameObject);
        }

        internal static void RefreshComponent(Component c)
        {
            var go = c.m_GameObject;
            if (c.m_Destroyed || ReferenceEquals(go, null) || go.m_IsAsset || go.m_Destroyed) return;
            if (!c.m_Awoken)
            {
                if (!go.activeInHierarchy) return;
                c.m_Awoken = true;
                s_Components.Add(c);
                c.EngineAwake();
                if (c is MonoBehaviour) Messages.Call(c, "Awake");
                if (c.m_Destroyed) return;
            }
            var b = c as Behaviour;
            bool want = go.activeInHierarchy && (b == null || b.m_Enabled) && !go.m_Destroyed;
            if (want && !c.m_OnEnableCalled)
            {
                c.m_OnEnableCalled = true;
                c.EngineEnable();
                if (c is MonoBehaviour) Messages.Call(c, "OnEnable");
            }
            else if (!want && c.m_OnEnableCalled)
            {
                c.m_OnEnableCalled = false;
                if (c is MonoBehaviour) Messages.Call(c, "OnDisable");
                c.EngineDisable();
            }
        }

        internal static void QueueDestroy(Object obj) { s_DestroyQueue.Add(obj); }

        internal static void ProcessDestroyQueue()
        {
            var due = s_DestroyQueue.ToArray();
            s_DestroyQueue.Clear();
            foreach (var o in due) if (!o.m_Destroyed) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            var go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (var g in all)
                    foreach (var c in g.m_Components.ToArray())
                        Disable(c);
                foreach (var g in all)
                {
                    foreach (var c in g.m_Components.ToArray())
                    {
                        if (c.m_Awoken && c is MonoBehaviour) Messages.Call(c, "OnDestroy");
                        c.EngineDestroy();
                        c.m_Destroyed = true;
                    }
                    g.m_Destroyed = true;
                }
                var t = go.m_Transform;
                if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
                return;
            }
            var comp = obj as Component;
            if (!ReferenceEquals(comp, null))
            {
                // A Transform is silently kept here, whereas Unity logs an error that destroying
                // the Transform is not permitted.
                if (comp is Transform) return;
                Disable(comp);
                if (comp.m_Awoken && comp is MonoBehaviour) Messages.Call(comp, "OnDestroy");
                comp.EngineDestroy();
                comp.m_Destroyed = true;
                if (!ReferenceEquals(comp.m_GameObject, null)) comp.m_GameObject.m_Components.Remove(comp);
                return;
            }
            var so = obj as ScriptableObject;
            if (!ReferenceEquals(so, null))
            {
                Messages.Call(so, "OnDisable");
                Messages.Call(so, "OnDestroy");
            }
            obj.m_Destroyed = true;
        }

        static void Disable(Component c)
        {
            if (!c.m_OnEnableCalled) return;
            c.m_OnEnableCalled = false;
            if (c is MonoBehaviour) Messages.Call(c, "OnDisable");
            c.EngineDisable();
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var child in go.m_Transform.m_Children.ToArray()) Collect(child.m_GameObject, all);
        }

        internal static bool SendMessage(GameObject go, string name, object value)
        {
            bool found = false;
            foreach (var c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                var m = Messages.Find(c.GetType(), name, 1) ?? Messages.Find(c.GetType(), name, 0);
                if (m == null) continue;
                found = true;
                Messages.Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            return found;
        }

        internal static void Clear()
        {
            foreach (var go in LiveObjects())
                if (go.m_Transform.m_Parent == null && !go.m_Destroyed) DestroyNow(go);
            foreach (var so in s_ScriptableObjects.ToArray()) if (!so.m_Destroyed) DestroyNow(so);
            s_Objects.Clear();
            s_Components.Clear();
            s_ScriptableObjects.Clear();
            s_DestroyQueue.Clear();
        }
    }

    internal static class Messages
    {
        static readonly Dictionary<string, MethodInfo> s_Cache = new Dictionary<string, MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int argc)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + argc;
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found)) return found;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length != argc) continue;
                    found = m;
                    break;
                }
                if (found != null) break;
            }
            s_Cache[key] = found;
            return found;
        }

        internal static bool Call(object target, string name, params object[] args)
        {
            var m = Find(target.GetType(), name, args == null ? 0 : args.Length);
            if (m == null) return false;
            Invoke(target, m, args != null && args.Length == 0 ? null : args);
            return true;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(target, args);
                var routine = r as System.Collections.IEnumerator;
                var mb = target as MonoBehaviour;
                if (routine != null && mb != null && m.Name != "GetEnumerator") mb.StartCoroutine(routine);
                return r;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }
}
