/*
 * Fires when the game mode returned for GameType raises OnGameStart and the base conditions pass.
 * When no mode is found, nothing is attached and the trigger stays silent. Because UnbindEvents
 * repeats the lookup, GameType must stay unchanged between binding and unbinding.
 */
using System;

namespace GameSystem
{
    public class GameStartTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.GameStartTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if(mode != null)
                mode.OnGameStart += OnGameStartCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if (mode != null)
                mode.OnGameStart -= OnGameStartCallback;
        }

        void OnGameStartCallback(object sender, System.EventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
