using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Util.Timers
{
    /// <summary>
    /// Named timers in milliseconds. The first use of instance puts the watcher on a hidden
    /// object that lives across scenes, and its Update fires the callbacks that are due.
    /// A watcher that does not repeat is removed just before its callback runs, so the callback
    /// may remove it again or add a new one under the same key.
    /// </summary>
    public class TimeWatcher : MonoBehaviour
    {
        class Watcher
        {
            public float interval;
            public float start;
            public bool repeat;
            public bool ignoreTimeScale;
            public Action callback;
        }

        private static TimeWatcher _instance;

        public static TimeWatcher instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject go = new GameObject("TimeWatcher");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<TimeWatcher>();
                }
                return _instance;
            }
        }

        Dictionary<string, Watcher> watchers = new Dictionary<string, Watcher>();

        /// <summary>
        /// Adding under a key in use replaces that watcher.
        /// </summary>
        public void AddWatcher(string key, uint intervalMs, bool repeat, Action callback, bool ignoreTimeScale = false)
        {
            Watcher w = new Watcher();
            w.interval = intervalMs / 1000f;
            w.repeat = repeat;
            w.ignoreTimeScale = ignoreTimeScale;
            w.callback = callback;
            w.start = Now(ignoreTimeScale);
            watchers[key] = w;
        }

        public void RemoveWatcher(string key)
        {
            watchers.Remove(key);
        }

        public bool ContainKey(string key)
        {
            return watchers.ContainsKey(key);
        }

        static float Now(bool ignoreTimeScale)
        {
            return ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
        }

        void Update()
        {
            if (watchers.Count == 0)
            {
                return;
            }
            foreach (KeyValuePair<string, Watcher> pair in new List<KeyValuePair<string, Watcher>>(watchers))
            {
                Watcher w = pair.Value;
                Watcher cur;
                // A callback that ran earlier this frame may have removed or replaced this one.
                if (!watchers.TryGetValue(pair.Key, out cur) || cur != w)
                {
                    continue;
                }
                if (Now(w.ignoreTimeScale) - w.start < w.interval)
                {
                    continue;
                }
                if (w.repeat)
                {
                    w.start += w.interval;
                }
                else
                {
                    watchers.Remove(pair.Key);
                }
                if (w.callback != null)
                {
                    w.callback();
                }
            }
        }
    }
}
