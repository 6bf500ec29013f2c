/*
 * Event data carrying one SkillBehaviour, set at construction and exposed only through a getter,
 * so handlers can read it but not replace it.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class SkillBehaviourArgs : System.EventArgs
    {
        private SkillBehaviour _skillBehaviour;

        public SkillBehaviourArgs(SkillBehaviour beh)
        {
            _skillBehaviour = beh;
        }

        public SkillBehaviour skillBehaviour
        {
            get
            {
                return _skillBehaviour;
            }
        }
    }
}
