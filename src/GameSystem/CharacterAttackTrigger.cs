/*
 * Fires when the bound character casts a skill whose alignment is Hostile and the base conditions
 * pass; skills of any other alignment are ignored. Chara must be set before BindEvents, because
 * the handler is attached directly to its cast-skill event.
 */
using GameSystem.SkillSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class CharacterAttackTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.CharacterAttackTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            Chara.OnCastSkill += OnAttackCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            Chara.OnCastSkill -= OnAttackCallback;
        }

        void OnAttackCallback(object sender, SkillCastEventArgs e)
        {
            if (CheckBaseCondition() && e.skill.SkillAlignment == SkillAlignment.Hostile)
                TriggerEvent();
        }
    }
}
