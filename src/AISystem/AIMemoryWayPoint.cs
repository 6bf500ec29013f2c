/*
 * Way-point memory with no behaviour of its own; AIActionGoto looks it up by
 * AIMemoryType.WayPoint.
 */
using GameSystem;
using UnityEngine;
using GameSystem.SkillSystem;


namespace AISystem
{
    /// <summary>
    /// 路径点记忆
    /// </summary>
    public class AIMemoryWayPoint : AIMemory
    {
        public AIMemoryWayPoint()
        {

        }
    }
}
