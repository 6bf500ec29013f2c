/*
 * Fires when the singleplayer mode raises its boss-fight event and the base conditions pass. The
 * handler is attached straight to the GameModeSingleplay singleton, and only when GameType is
 * Singleplay, so for any other GameType, AnyGameMode included, this trigger never fires.
 */
namespace GameSystem
{
    public class BossFightChallengeTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.BossFightChallengeTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            if (GameType == GameModeType.Singleplay)
                GameModeSingleplay.Instance.OnFightBoss += OnFightBossCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            if (GameType == GameModeType.Singleplay)
                GameModeSingleplay.Instance.OnFightBoss -= OnFightBossCallback;
        }

        void OnFightBossCallback(object sender, System.EventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
