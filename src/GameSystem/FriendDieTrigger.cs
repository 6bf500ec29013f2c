/*
 * Fires when NotifyMgr broadcasts game_character_die for another character of the same alignment
 * as the bound one, while the base conditions pass.
 */
using GameSystem.SkillSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class FriendDieTrigger : GameEventTrigger
    {
        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.FriendDieTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            NotifyMgr.AddListener<CharacterEventArgs>("game_character_die", OnFriendDieCallback);
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            NotifyMgr.RemoveListener<CharacterEventArgs>("game_character_die", OnFriendDieCallback);
        }

        void OnFriendDieCallback(CharacterEventArgs arg)
        {
            // The reference test excludes the bound character's own death, so only the deaths of
            // other characters on its side count; its own death reaches CharacterDieTrigger
            // instead.
            if (CheckBaseCondition() && arg.Chara != Chara 
                && arg.Chara.ActorAlignment == Chara.ActorAlignment)
                TriggerEvent();
        }
    }
}
