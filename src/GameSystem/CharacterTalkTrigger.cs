/*
 * Fires when a conversation broadcast on NotifyMgr's game_conversation channel belongs to the
 * bound character itself. The listener is global, so every instance receives every conversation
 * and filters it here, after the base conditions pass.
 */
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class CharacterTalkTrigger : GameEventTrigger
    {
        int _conversationId;

        public CharacterTalkTrigger(int convId)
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
            get { return GameEventTriggerType.CharacterTalkTrigger; }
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
                // ConversationId 0 accepts any conversation; a nonzero id must equal the
                // conversation's config id.
                if (arg.conversation.Config.id == ConversationId || ConversationId == 0)
                {
                    // This is a reference comparison, so only this exact character counts and an
                    // ally of the same alignment does not.
                    if (Chara == arg.conversation.Chara)
                    {
                        TriggerEvent();
                    }
                }
            }
        }
    }
}
