/*
 * Movement action. Its DoAction marks the action running and, when a parent character exists,
 * fetches that character's way-point memory from its AI manager.
 */
using GameSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// AI移动
    /// </summary>
    public class AIActionGoto : AIAction
    {
        public AIActionGoto()
        {

        }

        public override void DoAction()
        {
            base.DoAction();
            
            if (ParentChara != null)
            {
                AIMemoryWayPoint memoryWayPoint =
                    ParentChara.AIMgr.GetMemory<AIMemoryWayPoint>(AIMemoryType.WayPoint);
            }
        }
    }
}
