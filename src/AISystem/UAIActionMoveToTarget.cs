/*
 * A utility action for moving to a target that accepts only the HasEnemiesInRange scorer.
 */
using System.Collections.Generic;

namespace AISystem
{
    /// <summary>
    /// AI行为移动到目标
    /// </summary>
    public class UAIActionMoveToTarget : UAIAction
    {
        /// <summary>
        /// Builds a new one-item list on every read, so any change a caller makes to the returned
        /// list is lost on the next read.
        /// </summary>
        public override List<UAIScorerType> AvailableScorerTypes
        {
            get
            {
                _availableScorerTypes = new List<UAIScorerType>();
                _availableScorerTypes.Add(UAIScorerType.HasEnemiesInRange);
                return _availableScorerTypes;
            }
        }

        public override void Act(UAIControllerInst controller)
        {

        }
    }
}
