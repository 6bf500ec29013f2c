/*
 * Memory subtype with no added state. AIMemory.CreateInstance has no case that produces it.
 */
using GameSystem;
using UnityEngine;
using GameSystem.SkillSystem;


namespace AISystem
{
    /// <summary>
    /// 出生点记忆
    /// </summary>
    public class AIMemorySpawnPosition : AIMemory
    {
        public AIMemorySpawnPosition()
        {

        }
    }
}
