/*
 * Adds an objective type to CommonObjective and overrides its progress, init and callback hooks
 * with empty bodies, so kill subclasses track progress through their own event handlers.
 */
using UnityEngine;
namespace GameSystem
{
    public class StageObjective : CommonObjective
    {
        private EStageObjectiveType _objectiveType;

        public EStageObjectiveType ObjectiveType
        {
            get
            {
                return _objectiveType;
            }
            set
            {
                _objectiveType = value;
            }

        }

        /// <summary>
        /// Empty here, so progress changes only where a subclass overrides it.
        /// </summary>
        public override void UpdateProgress()
        {
            return;
        }

        public override void CompleteProgress()
        {
            base.CompleteProgress();
            return;
        }

        public override void Init()
        {
            return;
        }

        protected override void BindCallbacks()
        {
            return;
        }

        protected override void UnbindCallbacks()
        {
            return;
        }


    }
}
