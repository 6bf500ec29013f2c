/*
 * AIAction subtype with no behaviour beyond the inherited one.
 */
using GameSystem;
using UnityEngine;


namespace AISystem
{
    /// <summary>
    /// AI等待行为
    /// </summary>
    public class AIActionWait : AIAction
    {
        public AIActionWait()
        {

        }
    }
}
