/*
 * Listens on NotifyMgr's game_character_cast_skill channel, which carries the Skill itself. Fires
 * when a character whose alignment differs from the bound character's casts a CastSkill-type
 * skill.
 */
using GameSystem.SkillSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class EnemyCastSkillTrigger : GameEventTrigger
    {
        public EnemyCastSkillTrigger(int arg)
        {
            ParamId = arg;
        }

        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.EnemyCastSkillTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            NotifyMgr.AddListener<Skill>("game_character_cast_skill", OnCharacterCastSkillCallback);
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            NotifyMgr.RemoveListener<Skill>("game_character_cast_skill", OnCharacterCastSkillCallback);
        }

        void OnCharacterCastSkillCallback(Skill skill)
        {
            // The null test comes first, so a null skill never reaches Caster. Any alignment other
            // than the bound character's own qualifies.
            if (skill != null && skill.Caster.ActorAlignment != Chara.ActorAlignment && skill.SkillType == SkillType.CastSkill)
            {
                // ParamId 0 accepts any such skill; otherwise only that skill id fires.
                if(ParamId == 0 || skill.Id == ParamId)
                    TriggerEvent();
            }
        }
    }
}
