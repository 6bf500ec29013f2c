/*
 * Daily quest collection whose Init and AddQuestByPrototype overrides pass straight to the base
 * QuestCollection and add nothing of their own.
 */
using UnityEngine;

using WelriLix.Util.Notify;

namespace GameSystem
{
    /// <summary>
    /// 日常任务集
    /// </summary>
    public class DailyQuests : QuestCollection
    {
        public override void Init()
        {
            base.Init();
        }
        public override void AddQuestByPrototype(task_config config)
        {
            base.AddQuestByPrototype(config);
        }
    }
}
