/*
 * Fires when the game mode returned for GameType raises OnLevelStartCutscene and the base
 * conditions pass.
 */
using System;

namespace GameSystem
{
    public class LevelCutSceneTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.GameStartTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            // Binding attaches nothing when GetGameMode returns null. UnbindEvents repeats the
            // lookup, so GameType must stay the same between the two calls for the handler to be
            // removed.
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if (mode != null)
                mode.OnLevelStartCutscene += OnLevelStartCutsceneCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if (mode != null)
                mode.OnLevelStartCutscene -= OnLevelStartCutsceneCallback;
        }

        void OnLevelStartCutsceneCallback(object sender, EventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
