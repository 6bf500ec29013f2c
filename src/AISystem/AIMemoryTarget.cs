/*
 * Target memory whose Remember replaces whatever was held, so through Remember the list holds only
 * the latest object.
 */
using GameSystem;
using UnityEngine;
using GameSystem.SkillSystem;


namespace AISystem
{
    /// <summary>
    /// 目标记忆
    /// </summary>
    public class AIMemoryTarget : AIMemory
    {
        public AIMemoryTarget()
        {

        }

        public override void Remember(object target)
        {
            Targets.Clear();
            Targets.Add(target);
        }
    }
}
