/*
 * Fires on each OnKillCharacter event of the bound character when the base conditions pass. The
 * DamageEventArgs it carries are never inspected, so no event is filtered out. Chara must be set
 * before BindEvents and left unchanged until UnbindEvents.
 */
using UnityEngine;
using GameSystem.SkillSystem;
using AISystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class CharacterKillTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.CharacterKillTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            Chara.OnKillCharacter += OnKillCharacterCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            Chara.OnKillCharacter -= OnKillCharacterCallback;
        }

        void OnKillCharacterCallback(object sender, DamageEventArgs e)
        {
            if (CheckBaseCondition())
                TriggerEvent();
        }
    }
}
