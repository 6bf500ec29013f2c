/*
 * Evolve-type quest that also sends a parameterless game_evolve_quest_update after the base
 * broadcasts, on both quest updates and completion.
 */
using System;

using WelriLix.Util.Notify;

namespace GameSystem
{
    public class QuestEvolve : Quest
    {
        public QuestEvolve()
            :base()
        {
            Type = QuestType.Evolve;
        }

        public override void TriggerQuestUpdateCallback()
        {
            base.TriggerQuestUpdateCallback();
            NotifyMgr.Broadcast("game_evolve_quest_update");
        }

        public override void TriggerQuestComplete()
        {
            base.TriggerQuestComplete();
            NotifyMgr.Broadcast("game_evolve_quest_update");
        }
    }
}
