/*
 * Fires when the game mode returned for GameType raises OnBossAwardEnd and the base conditions
 * pass, so completion is signalled at the end of the boss award step.
 */
using System;

namespace GameSystem
{
    public class LevelCompleteTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.LevelCompleteTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            // A missing mode means nothing is attached. Unbinding looks the mode up again, so it
            // depends on GameType being unchanged since binding.
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if (mode != null)
                mode.OnBossAwardEnd += OnLevelCompleteCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if (mode != null)
                mode.OnBossAwardEnd -= OnLevelCompleteCallback;
        }

        void OnLevelCompleteCallback(object sender, EventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
