// Stand-in for the FMOD Studio API (1.x style, handles are classes): every lookup succeeds, buses, VCAs and
// event instances keep their levels and playback state, and no sound is made.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace FMOD.Studio
{
    public enum PLAYBACK_STATE
    {
        PLAYING,
        STOPPED
    }

    public enum STOP_MODE
    {
        ALLOWFADEOUT,
        IMMEDIATE
    }

    public class EventInstance
    {
        public readonly string path;
        PLAYBACK_STATE state = PLAYBACK_STATE.STOPPED;
        float volume = 1f;
        ATTRIBUTES_3D attributes;

        public EventInstance(string path)
        {
            this.path = path;
        }

        public RESULT start()
        {
            state = PLAYBACK_STATE.PLAYING;
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            // The mode is ignored: ALLOWFADEOUT also stops at once here, where FMOD first lets the
            // event fade out.
            state = PLAYBACK_STATE.STOPPED;
            return RESULT.OK;
        }

        public RESULT release()
        {
            // This stub frees nothing and the instance keeps its state, where FMOD destroys the
            // instance.
            return RESULT.OK;
        }

        public RESULT set3DAttributes(ATTRIBUTES_3D attributes)
        {
            this.attributes = attributes;
            return RESULT.OK;
        }

        public RESULT getPlaybackState(out PLAYBACK_STATE state)
        {
            state = this.state;
            return RESULT.OK;
        }

        public RESULT getVolume(out float volume)
        {
            volume = this.volume;
            return RESULT.OK;
        }

        public RESULT setVolume(float volume)
        {
            this.volume = volume;
            return RESULT.OK;
        }
    }

    public class EventDescription
    {
        /// <summary>With no sound data every event plays once and ends.</summary>
        public RESULT isOneshot(out bool oneshot)
        {
            oneshot = true;
            return RESULT.OK;
        }
    }

    public class Bus
    {
        float level = 1f;

        public RESULT getFaderLevel(out float level)
        {
            level = this.level;
            return RESULT.OK;
        }

        public RESULT setFaderLevel(float level)
        {
            this.level = level;
            return RESULT.OK;
        }
    }

    public class VCA
    {
        float level = 1f;

        public RESULT setFaderLevel(float level)
        {
            this.level = level;
            return RESULT.OK;
        }
    }

    public class System
    {
        readonly Dictionary<Guid, Bus> buses = new Dictionary<Guid, Bus>();
        readonly Dictionary<Guid, VCA> vcas = new Dictionary<Guid, VCA>();

        /// <summary>Every path is known; its id is derived from the path.</summary>
        public RESULT lookupID(string path, out Guid id)
        {
            id = new Guid(MD5.HashData(Encoding.UTF8.GetBytes(path)));
            return RESULT.OK;
        }

        public RESULT getBusByID(Guid id, out Bus bus)
        {
            // An unknown id gets a new bus at level 1 here, where FMOD returns an error for an id
            // that is not in a loaded bank.
            if (!buses.TryGetValue(id, out bus))
            {
                bus = new Bus();
                buses.Add(id, bus);
            }
            return RESULT.OK;
        }

        public RESULT getVCAByID(Guid id, out VCA vca)
        {
            if (!vcas.TryGetValue(id, out vca))
            {
                vca = new VCA();
                vcas.Add(id, vca);
            }
            return RESULT.OK;
        }
    }
}
