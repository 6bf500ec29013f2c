/*
 * Event data carrying one ESkillConditionResult, fixed at construction through a private setter.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class SkillCheckConditionArgs : System.EventArgs
    {
        public SkillCheckConditionArgs(ESkillConditionResult result)
        {
            Result = result;
        }
        public ESkillConditionResult Result { get; private set; }
    }
}
