/*
 * Event data naming the Skill involved in a cast. The parameterless constructor leaves it null
 * until the settable skill property is assigned.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class SkillCastEventArgs : System.EventArgs
    {
        public SkillCastEventArgs()
        {
        }
        public SkillCastEventArgs(Skill skl)
        {
            this.skill = skl;
        }

        private Skill _skill;

        public Skill skill
        {
            get
            {
                return _skill;
            }
            set
            {
                _skill = value;
            }
        }
    }
}
