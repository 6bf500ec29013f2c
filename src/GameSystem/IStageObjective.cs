/*
 * Contract for a stage objective with update and complete calls, plus events that carry
 * StageObjectiveEventArgs.
 */
using System;

namespace GameSystem
{
    public interface IStageObjective
    {
        void UpdateProgress();

        void CompleteProgress();

        event EventHandler<StageObjectiveEventArgs> OnObjectiveUpdate;
        event EventHandler<StageObjectiveEventArgs> OnObjectiveComplete;
    }
}
