// Stand-in for the FMOD for Unity integration: banks load at once, instances come from the Studio stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FMODUnity
{
    public static class RuntimeManager
    {
        static FMOD.Studio.System studioSystem;
        static readonly Dictionary<Guid, string> paths = new Dictionary<Guid, string>();

        public static FMOD.Studio.System StudioSystem
        {
            get
            {
                if (studioSystem == null)
                {
                    studioSystem = new FMOD.Studio.System();
                }
                return studioSystem;
            }
        }

        /// <summary>
        /// This stub loads no bank, unlike FMOD for Unity, which loads the named bank;
        /// AnyBankLoading returns false at once and PlayOneShot plays nothing.
        /// </summary>
        public static void LoadBank(string bankName, bool loadSamples)
        {
        }

        public static bool AnyBankLoading()
        {
            return false;
        }

        public static Guid PathToGUID(string path)
        {
            Guid id;
            StudioSystem.lookupID(path, out id);
            paths[id] = path;
            return id;
        }

        public static FMOD.Studio.EventInstance CreateInstance(string path)
        {
            return new FMOD.Studio.EventInstance(path);
        }

        public static FMOD.Studio.EventInstance CreateInstance(Guid id)
        {
            return new FMOD.Studio.EventInstance(paths[id]);
        }

        public static FMOD.Studio.EventDescription GetEventDescription(string path)
        {
            return new FMOD.Studio.EventDescription();
        }

        public static void PlayOneShot(string path, Vector3 position)
        {
        }
    }

    public static class RuntimeUtils
    {
        public static FMOD.ATTRIBUTES_3D To3DAttributes(Vector3 position)
        {
            FMOD.ATTRIBUTES_3D attributes = new FMOD.ATTRIBUTES_3D();
            attributes.position = position;
            return attributes;
        }
    }

    public class StudioEventEmitter : MonoBehaviour
    {
        public string Event;

        public void Play()
        {
            RuntimeManager.CreateInstance(Event).start();
        }
    }

    public class StudioListener : MonoBehaviour
    {
    }
}
