/*
 * Fires when the game mode returned for GameType raises its boss-battle-begin event and the base
 * conditions pass.
 */
using UnityEngine;

namespace GameSystem
{
    public class BossFightStartTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.BossFightStartTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            // No handler is attached when the lookup returns null. UnbindEvents repeats the
            // lookup, so GameType must stay the same between binding and unbinding for the handler
            // to be removed from the same mode.
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if (mode != null)
                mode.OnBossBattleBegin += OnBossBattleBeginCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            var mode = GameRoot.Instance.GetGameMode(GameType);
            if (mode != null)
                mode.OnBossBattleBegin -= OnBossBattleBeginCallback;
        }

        void OnBossBattleBeginCallback(object sender, System.EventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
