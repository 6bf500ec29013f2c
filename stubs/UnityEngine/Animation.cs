// Stand-in for the Unity engine: the legacy Animation component and AnimationClip; clips play by time only.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1
    }

    public class AnimationClip : Object
    {
        [SerializeField] internal float m_Length = 1f;

        public float length { get { return m_Length; } }
    }

    public sealed class AnimationState
    {
        internal AnimationClip m_Clip;
        internal string m_Name;

        internal AnimationState() { }

        public float length { get { return m_Clip == null ? 0f : m_Clip.length; } }

        public WrapMode wrapMode { get; set; }

        public int layer { get; set; }

        public static implicit operator bool(AnimationState exists) { return exists != null; }
    }

    public class Animation : Behaviour
    {
        [SerializeField] AnimationClip m_Clip;
        [SerializeField] AnimationClip[] m_Clips = new AnimationClip[0];
        [SerializeField] WrapMode m_WrapMode;
        [SerializeField] AnimationCullingType m_CullingType;
        [System.NonSerialized] Dictionary<string, AnimationState> m_States;
        [System.NonSerialized] AnimationState m_Playing;
        [System.NonSerialized] float m_PlayStart;

        Dictionary<string, AnimationState> States
        {
            get
            {
                if (m_States != null) return m_States;
                m_States = new Dictionary<string, AnimationState>();
                foreach (var c in m_Clips)
                    if (c != null) m_States[c.name] = new AnimationState { m_Clip = c, m_Name = c.name };
                if (m_Clip != null && !m_States.ContainsKey(m_Clip.name)) m_States[m_Clip.name] = new AnimationState { m_Clip = m_Clip, m_Name = m_Clip.name };
                return m_States;
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                return States.TryGetValue(name, out s) ? s : null;
            }
        }

        public AnimationClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                m_States = null;
            }
        }

        public WrapMode wrapMode
        {
            get { return m_WrapMode; }
            set { m_WrapMode = value; }
        }

        public AnimationCullingType cullingType
        {
            get { return m_CullingType; }
            set { m_CullingType = value; }
        }

        public bool isPlaying
        {
            get
            {
                if (m_Playing == null) return false;
                var mode = m_Playing.wrapMode != WrapMode.Default ? m_Playing.wrapMode : m_WrapMode;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
                return Time.time - m_PlayStart < m_Playing.length;
            }
        }

        public bool Play()
        {
            if (m_Clip == null) return false;
            CrossFade(m_Clip.name);
            return m_Playing != null;
        }

        /// <summary>
        /// Switches to the clip at once with no blend, unlike Unity, which fades the clip in over
        /// 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string animation)
        {
            var s = this[animation];
            if (s == null) return;
            m_Playing = s;
            m_PlayStart = Time.time;
        }

        public void Stop() { m_Playing = null; }
    }
}
