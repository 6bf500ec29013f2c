/*
 * A utility action that reads the character's position and sight-range stat when it acts; by
 * default it accepts no scorer types, and creates an empty list on first access.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;

namespace AISystem
{
    /// <summary>
    /// AI行为寻找敌人
    /// </summary>
    public class UAIActionLookForEnemies : UAIAction
    {
        public override List<UAIScorerType> AvailableScorerTypes
        {
            get
            {
                if (_availableScorerTypes == null)
                {
                    _availableScorerTypes = new List<UAIScorerType>();
                }
                return _availableScorerTypes;
            }
        }

        public override void Act(UAIControllerInst controller)
        {
            Vector3 selfPos = controller.Chara.OwnerActor.transform.position;
            // The stat may be missing, so it is checked for null before use.
            ActorAttribute stat = controller.Chara.Stats.GetStat<ActorAttribute>(ActorStatType.SightRange);
            if (stat != null)
            {

            }
        }
    }
}
