/*
 * AIAction subtype that adds nothing to the inherited behaviour.
 */
using GameSystem;
using UnityEngine;


namespace AISystem
{
    public class AIActionActiveController : AIAction
    {
        public AIActionActiveController()
        {

        }
    }
}
