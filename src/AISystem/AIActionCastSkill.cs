/*
 * Action type for casting a skill. It holds a SkillId, while its DoAction runs only the base
 * behaviour, which marks the action running.
 */
using GameSystem;
using GameSystem.SkillSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// AI施法
    /// </summary>
    public class AIActionCastSkill : AIAction
    {
        private int _skillId = 0;
        
        public int SkillId
        {
            get
            {
                return _skillId;
            }
            set
            {
                _skillId = value;
            }
        }

        public override void DoAction()
        {
            base.DoAction();
        }
    }
}
