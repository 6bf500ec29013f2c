/*
 * AIAction subtype with no behaviour beyond the inherited one.
 */
using GameSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// AI注视目标
    /// </summary>
    public class AIActionLookAt : AIAction
    {
        public AIActionLookAt()
        {

        }
    }
}
