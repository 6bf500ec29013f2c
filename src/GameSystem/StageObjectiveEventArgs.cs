/*
 * Event data wrapping one StageObjective, fixed at construction because the setter is private.
 */
using System;
using UnityEngine;

namespace GameSystem {
    public class StageObjectiveEventArgs : EventArgs {
        private StageObjective _stageObjective;

        public StageObjectiveEventArgs(StageObjective objective) {
            this.Objective = objective;
        }

        public StageObjective Objective
        {
            get { return _stageObjective; }
            private set { _stageObjective = value; }
        }
    }
}
