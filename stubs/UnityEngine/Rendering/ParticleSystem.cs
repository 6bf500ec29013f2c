// Stand-in for the Unity engine: ParticleSystem, inert headless (play state is kept, no particles).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5f;
        [SerializeField] bool m_Loop = true;
        [SerializeField] bool m_PlayOnAwake = true;
        [System.NonSerialized] bool m_Playing;

        public struct MainModule
        {
            internal ParticleSystem m_System;

            public bool loop
            {
                get { return m_System.m_Loop; }
                set { m_System.m_Loop = value; }
            }

            public float duration { get { return m_System.m_Duration; } }

            public bool playOnAwake
            {
                get { return m_System.m_PlayOnAwake; }
                set { m_System.m_PlayOnAwake = value; }
            }
        }

        public MainModule main { get { return new MainModule { m_System = this }; } }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        /// <summary>
        /// m_Playing starts false and never ends by time, so playOnAwake has no effect and
        /// non-looping systems never stop themselves, unlike Unity.
        /// </summary>
        public bool isStopped { get { return !m_Playing; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            m_Playing = true;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.m_Playing = true;
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            m_Playing = false;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = false;
        }

        public void Clear(bool withChildren) { }
    }
}
