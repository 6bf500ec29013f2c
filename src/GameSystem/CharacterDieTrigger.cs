/*
 * Fires on each die event of the bound character when the base conditions hold at that moment.
 * Chara must be assigned before BindEvents, and the same character must still be assigned when
 * UnbindEvents detaches the handler.
 */
using GameSystem.SkillSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class CharacterDieTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.CharacterDieTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            Chara.OnCharacterDie += OnDieCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            Chara.OnCharacterDie -= OnDieCallback;
        }

        void OnDieCallback(object sender, CharacterEventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
