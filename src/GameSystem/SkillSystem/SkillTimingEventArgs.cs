/*
 * Event data naming a SkillTiming together with a name string, both fixed at construction and
 * readable only through getters. The name is stored as passed, so it may be null.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class SkillTimingEventArgs : System.EventArgs
    {
        private SkillTiming _timing;

        public SkillTimingEventArgs(SkillTiming timing, string name)
        {
            _timing = timing;
            _timingName = name;
        }

        public SkillTiming Timing
        {
            get
            {
                return _timing;
            }
        }

        private string _timingName;

        public string TimingName
        {
            get
            {
                return _timingName;
            }
        }
    }
}
