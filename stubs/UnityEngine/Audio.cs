// Stand-in for the Unity engine: audio types, inert headless (volumes and clips are kept, nothing sounds).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] float m_Volume = 1f;
        [System.NonSerialized] bool m_Playing;

        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }

        /// <summary>
        /// No clip ends here: only Stop clears the flag behind isPlaying, unlike Unity.
        /// </summary>
        public void Play() { m_Playing = true; }

        public void Stop() { m_Playing = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            m_Values[name] = value;
            return true;
        }
    }
}
