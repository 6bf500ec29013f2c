/*
 * Fires this trigger when the bound character's AI reports seeing an enemy and the base conditions
 * pass. Only an AI that is an AI_Normal is subscribed to, so a character with any other AI type
 * never fires it.
 */
using UnityEngine;
using GameSystem.SkillSystem;
using AISystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class BattleStartTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.BattleStartTrigger; }
        }

        public override void BindEvents()
        {
            // With no character there is nothing to subscribe to, so base binding is skipped as
            // well.
            if (Chara == null)
                return;

            base.BindEvents();
            var ai = Chara.AI as AI_Normal;
            if (ai != null)
                ai.OnSeeEnemy += OnEnterBattleCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            var ai = Chara != null ? Chara.AI as AI_Normal : null;
            if (ai != null)
                ai.OnSeeEnemy -= OnEnterBattleCallback;
        }

        void OnEnterBattleCallback(object sender, System.EventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
