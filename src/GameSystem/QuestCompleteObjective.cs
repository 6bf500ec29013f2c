/*
 * Tracks whether the quest with TargetQuestId has been rewarded. It sets Progress to 1 either by
 * polling QuestManager in UpdateProgress or when a "game_quest_rewarded" notification arrives for
 * that id.
 */
using WelriLix.Util.Notify;
using System;

namespace GameSystem
{
    public class QuestCompleteObjective : CommonObjective
    {
        private int _targetQuestId;

        public int TargetQuestId
        {
            get
            {
                return this._targetQuestId;
            }
            set
            {
                this._targetQuestId = value;
            }
        }

        public override void UpdateProgress()
        {
            Quest quest = QuestManager.Instance.GetQuestById(TargetQuestId);
            // A missing quest, or one not yet rewarded, leaves Progress untouched, so it is never
            // lowered here.
            if (quest != null && quest.Rewarded)
            {
                Progress = 1;
            }
        }

        protected override void BindCallbacks()
        {
            NotifyMgr.AddListener<Quest>("game_quest_rewarded", OnQuestRewardedCallback);
        }

        protected override void UnbindCallbacks()
        {
            NotifyMgr.RemoveListener<Quest>("game_quest_rewarded", OnQuestRewardedCallback);
        }

        private void OnQuestRewardedCallback(Quest quest)
        {
            // Reward notifications for any other quest are ignored.
            if (quest.Id != TargetQuestId)
            {
                return;
            }

            Progress = 1;
        }
    }
}
