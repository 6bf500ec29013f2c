/*
 * Event data carrying one SkillResult, which can still be replaced after construction through a
 * public setter.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class SkillResultArgs : System.EventArgs
    {
        public SkillResultArgs(SkillResult result)
        {
            Result = result;
        }
        private SkillResult _result;

        public SkillResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }
    }
}
