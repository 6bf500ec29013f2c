/*
 * Event data that hands one SkillBehaviourResult to handlers, fixed at construction through a
 * private setter.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class BehaviourCheckResultArgs : System.EventArgs
    {
        public BehaviourCheckResultArgs(SkillBehaviourResult result)
        {
            Result = result;
        }
        public SkillBehaviourResult Result { get; private set; }
    }
}
