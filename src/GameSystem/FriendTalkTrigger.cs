/*
 * Fires when a conversation arrives on NotifyMgr's game_conversation channel, its character shares
 * the bound character's alignment, and the base conditions pass.
 */
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class FriendTalkTrigger : GameEventTrigger
    {
        int _conversationId;

        public FriendTalkTrigger(int convId)
        {
            ConversationId = convId;
        }

        public int ConversationId
        {
            get { return _conversationId; }
            set { _conversationId = value; }
        }

        public override GameEventTriggerType TriggerType
        {
            get { return GameEventTriggerType.FriendTalkTrigger; }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            NotifyMgr.AddListener<ConversationEventArg>("game_conversation", OnConversation);
        }

        public override void UnbindEvents()
        {
            base.UnbindEvents();
            NotifyMgr.RemoveListener<ConversationEventArg>("game_conversation", OnConversation);
        }

        void OnConversation(ConversationEventArg arg)
        {
            if (CheckBaseCondition())
            {
                // ConversationId 0 accepts every conversation; otherwise only the conversation
                // with that config id passes.
                if (arg.conversation.Config.id == ConversationId || ConversationId == 0)
                {
                    // There is no reference test here, so alignment equality also matches the
                    // bound character itself, and its own conversations fire this trigger too.
                    if (Chara.ActorAlignment == arg.conversation.Chara.ActorAlignment)
                    {
                        TriggerEvent();
                    }
                }
            }
        }
    }
}
