/*
 * Fires when the bound character casts a skill of type CastSkill and the base conditions pass. The
 * match can be narrowed to one skill id, which is passed to the constructor and kept in ParamId.
 */
using GameSystem.SkillSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class CharacterCastSkillTrigger : GameEventTrigger
    {
        public CharacterCastSkillTrigger(int arg)
        {
            ParamId = arg;
        }

        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.CharacterCastSkillTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            Chara.OnCastSkill += OnCastSkillCallback;
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            Chara.OnCastSkill -= OnCastSkillCallback;
        }

        void OnCastSkillCallback(object sender, SkillCastEventArgs e)
        {
            if (CheckBaseCondition() && e.skill.SkillType == SkillType.CastSkill)
            {
                // ParamId 0 matches any such skill; otherwise the ids must be equal, so ParamId
                // 1203 fires only for skill 1203.
                if (ParamId == 0 || e.skill.Id == ParamId)
                    TriggerEvent();
            }
        }
    }
}
