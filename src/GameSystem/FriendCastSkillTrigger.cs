/*
 * Fires when another character of the bound character's alignment casts a CastSkill-type skill.
 * The cast is learned from the global game_character_cast_skill notification, not from any
 * character's own event.
 */
using GameSystem.SkillSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class FriendCastSkillTrigger : GameEventTrigger
    {
        public FriendCastSkillTrigger(int arg)
        {
            ParamId = arg;
        }

        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.FriendCastSkillTrigger; }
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
            // The conditions are tested in order: base conditions, a non-null skill, a caster
            // other than the bound character (so its own casts never count), the same alignment,
            // and then the skill type.
            if (CheckBaseCondition() && skill != null && skill.Caster != Chara 
                && skill.Caster.ActorAlignment == Chara.ActorAlignment
                && skill.SkillType == SkillType.CastSkill)
            {
                // ParamId 0 accepts any such skill; otherwise only that skill id fires.
                if (ParamId == 0 || skill.Id == ParamId)
                    TriggerEvent();
            }
        }
    }
}
