/*
 * Fires when a conversation announced on NotifyMgr's game_conversation channel belongs to a
 * character whose alignment differs from the bound character's, and the base conditions pass.
 */
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class EnemyTalkTrigger : GameEventTrigger
    {
        int _conversationId;

        public EnemyTalkTrigger(int convId)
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
            get { return GameEventTriggerType.EnemyTalkTrigger; }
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
                // ConversationId 0 matches any conversation. Otherwise the config id must match,
                // so ConversationId 12 ignores conversation 13 even when an enemy holds it.
                if (arg.conversation.Config.id == ConversationId || ConversationId == 0)
                {
                    // Any alignment other than the bound character's own qualifies, not just one
                    // particular opposing side.
                    if (Chara.ActorAlignment != arg.conversation.Chara.ActorAlignment)
                    {
                        TriggerEvent();
                    }
                }
            }
        }
    }
}
