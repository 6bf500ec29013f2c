// Stand-in for the Unity engine: Component and Behaviour, the parts attached to a GameObject.
using UnityEngine.Headless;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_OnEnableCalled;
        internal bool m_Started;

        internal virtual void EngineAwake() { }
        internal virtual void EngineEnable() { }
        internal virtual void EngineDisable() { }
        internal virtual void EngineDestroy() { }

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.m_Transform; } }

        /// <summary>
        /// A component with no GameObject keeps its own name here; in Unity every component is on a
        /// GameObject and shares its name.
        /// </summary>
        internal override string GetName() { return ReferenceEquals(m_GameObject, null) ? base.GetName() : m_GameObject.name; }

        internal override void SetName(string value)
        {
            if (ReferenceEquals(m_GameObject, null)) base.SetName(value);
            else m_GameObject.name = value;
        }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!ReferenceEquals(m_GameObject, null)) Runtime.RefreshComponent(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && Alive(m_GameObject) && m_GameObject.activeInHierarchy && m_OnEnableCalled; }
        }
    }
}
