/*
 * Holds a list of quests and forwards Init and Release to each one. It creates quests from
 * task_config and routes server task_info to the quest with the matching Id. Release leaves the
 * quests in the list, while Clear releases them and then empties it.
 */
using System.Collections.Generic;

using UnityEngine;

using WelriLix.Util.Notify;

namespace GameSystem
{
    /// <summary>
    /// 基本任务集
    /// </summary>
    public class QuestCollection
    {
        private List<Quest> _quests;

        public QuestCollection() { }

        public List<Quest> Quests
        {
            get
            {
                if(_quests == null)
                {
                    _quests = new List<Quest>();
                }
                return _quests;
            }
        }
        /// <summary>
        /// An empty collection counts as completed, since the loop finds no unfinished quest.
        /// </summary>
        public bool Completed
        {
            get
            {
                for (int i = 0; i < Quests.Count; ++i)
                {
                    if(! Quests[i].Completed)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        public virtual void Init()
        {
            for (int i = 0; i < Quests.Count; ++i)
            {
                Quests[i].Init();
            }
        }
        public virtual void Release()
        {
            for (int i = 0; i < Quests.Count; ++i)
            {
                Quests[i].Release();
            }
        }
        public virtual void AddQuestByPrototype(task_config config)
        {
            Quest q = new Quest();
            q.InitByPrototype(config);
            Quests.Add(q);
        }
        /// <summary>
        /// A linear scan that returns the first quest with the given Id, or null. If ids are
        /// duplicated, later quests with that id are never found.
        /// </summary>
        public Quest GetQuest(int id)
        {
            for (int i = 0; i < Quests.Count; ++i)
            {
                if(Quests[i].Id == id)
                {
                    return Quests[i];
                }
            }

            return null;
        }
        /// <summary>
        /// Storage updates for task ids not in this collection are ignored.
        /// </summary>
        public virtual void UpdateQuestByStorage(task_info info)
        {
            Quest quest = GetQuest(info.task_id);
            if (quest != null)
            {
                quest.UpdateByStorage(info);
            }
        }

        public void AddQuest(Quest q)
        {
            Quests.Add(q);
        }

        public void Clear()
        {
            foreach(var quest in Quests)
            {
                quest.Release();
            }
            Quests.Clear();
        }
    }
}
