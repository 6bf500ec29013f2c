using GameSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// The auto-battle AI of monsters and of the player in a stage: AI_Normal, dropping a target
    /// that went back to its pool.
    /// </summary>
    public class AI_MonsterNormal : AI_Normal
    {
        public AI_MonsterNormal()
        {
        }

        /// <summary>
        /// Runs each frame before any update, also while a skill is being cast: a killed target is
        /// recycled a few frames after its death, before the cast ends, and the pool may hand it
        /// out again alive and without an actor (a screen's boss) while it is still the target.
        /// </summary>
        public override bool CanUpdate()
        {
            if (Target != null && Target.Recycled)
            {
                Target = null;
            }
            return base.CanUpdate();
        }
    }
}
