// Stand-in for the Unity engine: UnityEvent and UnityAction (runtime listeners, and the persistent ones an asset names: a component's method).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // A listener saved with the asset: the method (by name) of one of its components, as a prefab's button calling it.
    [Serializable]
    internal class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal readonly List<Delegate> m_Calls = new List<Delegate>();
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        internal void Add(Delegate d) { if (d != null) m_Calls.Add(d); }

        internal void Raise(params object[] args)
        {
            foreach (var p in m_PersistentCalls.ToArray())
            {
                if (!Object.Alive(p.m_Target)) continue;
                var m = p.m_Target.GetType().GetMethod(p.m_MethodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                try
                {
                    // The method gets the event's arguments only when its parameter count matches,
                    // else none; a Unity saved call can instead pass a fixed argument stored with
                    // it.
                    m.Invoke(p.m_Target, m.GetParameters().Length == args.Length ? args : null);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
            foreach (var d in m_Calls.ToArray())
            {
                try
                {
                    d.DynamicInvoke(args);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }

        public void Invoke() { Raise(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }

        internal void Invoke(T0 arg0) { Raise(arg0); }
    }
}
