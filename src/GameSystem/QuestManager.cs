/*
 * Owns the player's quest collections, keyed by QuestType, and the cached daily purchase costs,
 * keyed by ENUM_DAILY_BUY. Init must run after ParentChara is set and the task config table is
 * loaded: it sorts every task_config into the Daily, Achievement or Other collection, then asks
 * the skill, evolve and shop systems to add their own quests. After that, the
 * "Storage_my_task_info_arr" notification syncs quest progress from the server. The daily-buy
 * notification refreshes the used counts of DailyCost objects already created by GetDailyCost.
 * Release tears down every collection, so a later GetQuests call starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

using WelriLix.Util.Notify;

namespace GameSystem
{
    public class QuestManager : IServerNotifyHandler
    {
        /// <summary>
        /// The character this manager belongs to. Init dereferences it, so it must be set first.
        /// </summary>
        private Character _parentChara;

        public QuestManager()
        {
        }

        #region Server.Communication

        public void RegisterServerEvents()
        {
            NotifyMgr.AddListener("Storage_my_task_info_arr", this.OnServerUpdateQuest);
            NotifyMgr.AddListener("Storage_my_character_daily_buy_info", this.OnServerUpdateDailyBuy);
        }

        public void UnRegisterServerEvents()
        {
            NotifyMgr.RemoveListener("Storage_my_task_info_arr", this.OnServerUpdateQuest);
            NotifyMgr.RemoveListener("Storage_my_character_daily_buy_info", this.OnServerUpdateDailyBuy);
        }
        #region Quest
        /// <summary>
        /// For each quest in the three collections, a linear search looks for its task_info by task
        /// id. The first match updates the quest, and a quest with no entry in the server array is
        /// reset.
        /// </summary>
        void OnServerUpdateQuest()
        {
            List<task_info> tArr = DataStorage.Instance.my_task_info_arr;

            // Only the Daily, Achievement and Other collections are synced here, and GetQuests
            // creates any of them that does not exist yet.
            QuestCollection tDailys = GetQuests(QuestType.Daily);
            QuestCollection tAchievements = GetQuests(QuestType.Achievement);
            QuestCollection tOther = GetQuests(QuestType.Other);

            foreach (Quest _q in tDailys.Quests)
            {
                bool isExsit = false;
                foreach (task_info tInfo in tArr)
                {
                    if (tInfo.task_id == _q.Id)
                    {
                        isExsit = true;
                        _q.UpdateByStorage(tInfo);
                        break;
                    }
                }
                // not exsit
                if (!isExsit)
                {
                    _q.Reset();
                }
            }

            foreach (Quest _q in tAchievements.Quests)
            {
                bool isExsit = false;
                foreach (task_info tInfo in tArr)
                {
                    if (tInfo.task_id == _q.Id)
                    {
                        isExsit = true;
                        _q.UpdateByStorage(tInfo);
                        break;
                    }
                }
                // not exsit
                if (!isExsit)
                {
                    _q.Reset();
                }
            }

            foreach (Quest _q in tOther.Quests)
            {
                bool isExsit = false;
                foreach (task_info tInfo in tArr)
                {
                    if (tInfo.task_id == _q.Id)
                    {
                        isExsit = true;
                        _q.UpdateByStorage(tInfo);
                        break;
                    }
                }
                // not exsit
                if (!isExsit)
                {
                    _q.Reset();
                }
            }
        }
        #endregion

        #region DailyCost
        /// <summary>
        /// Only DailyCost objects already cached by GetDailyCost are refreshed; a module that was
        /// never requested gets no entry.
        /// </summary>
        private void OnServerUpdateDailyBuy()
        {
            foreach (DailyCost tCost in this.DailyCosts.Values)
            {
                tCost.UpdateUsedCountByStorage();
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Resolves through PlayerManager.Instance rather than a field of this class.
        /// </summary>
        public static QuestManager Instance
        {
            get
            {
                return PlayerManager.Instance.QuestMgr;
            }
        }

        public Character ParentChara
        {
            get
            {
                return _parentChara;
            }
            set
            {
                _parentChara = value;
            }
        }

        private Dictionary<QuestType, QuestCollection> _quests;

        public Dictionary<QuestType, QuestCollection> Quests
        {
            get
            {
                if (this._quests == null)
                {
                    this._quests = new Dictionary<QuestType, QuestCollection>();
                }

                return this._quests;
            }
        }

        private Dictionary<ENUM_DAILY_BUY, DailyCost> _dailyCosts;

        /// <summary>
        /// This cache is filled only by GetDailyCost.
        /// </summary>
        private Dictionary<ENUM_DAILY_BUY, DailyCost> DailyCosts
        {
            get
            {
                if (this._dailyCosts == null)
                {
                    this._dailyCosts = new Dictionary<ENUM_DAILY_BUY, DailyCost>();
                }

                return this._dailyCosts;
            }
        }


        #region Quests

        /// <summary>
        /// Task type 2 maps to the Achievement collection and 1 to Daily. Any other value builds a
        /// new collection from the Other quests whose TaskType equals it: type 5 returns only the
        /// Other quests with TaskType 5. That new collection is not stored, so adding to it does
        /// not change Quests.
        /// </summary>
        public QuestCollection GetQuestsByTaskType(int type)
        {
            if (type == 2)
            {
                return GetQuests(QuestType.Achievement);
            }
            else if (type == 1)
            {
                return GetQuests(QuestType.Daily);
            }
            else
            {
                QuestCollection result = new QuestCollection();
                QuestCollection tOthers = GetQuests(QuestType.Other);

                for (int i = 0; i < tOthers.Quests.Count; i++)
                {
                    if (tOthers.Quests[i].TaskType == type)
                    {
                        result.AddQuest(tOthers.Quests[i]);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// QuestType.None yields null. Otherwise the collection is created on first request:
        /// Achievement, Daily, Skill, Rune and Evolve get their own subclasses, and any other type
        /// gets a plain QuestCollection. Later calls return the same object.
        /// </summary>
        public QuestCollection GetQuests(QuestType type)
        {
            if (type == QuestType.None)
            {
                return null;
            }
            if (!this.Quests.ContainsKey(type))
            {
                switch (type)
                {
                    case QuestType.Achievement:
                        {
                            this.Quests.Add(type, new AchievementQuests());
                            break;
                        }
                    case QuestType.Daily:
                        {
                            this.Quests.Add(type, new DailyQuests());
                            break;
                        }
                    case QuestType.Skill:
                        {
                            this.Quests.Add(type, new SkillQuests());
                            break;
                        }
                    case QuestType.Rune:
                        {
                            this.Quests.Add(type, new RuneQuests());
                            break;
                        }
                    case QuestType.Evolve:
                        {
                            this.Quests.Add(type, new EvolveQuests());
                            break;
                        }
                    default:
                        {
                            this.Quests.Add(type, new QuestCollection());
                            break;
                        }
                }
            }
            return this.Quests[type];
        }

        /// <summary>
        /// Returns null rather than throwing when the stored collection is not a T.
        /// </summary>
        public T GetQuests<T>(QuestType type) where T : QuestCollection
        {
            return this.GetQuests(type) as T;
        }


        /// <summary>
        /// Searches only the collections already created, in dictionary enumeration order, and
        /// returns the first quest with that id, or null if none has it.
        /// </summary>
        public Quest GetQuestById(int id)
        {
            Quest result = null;

            foreach (QuestCollection tCollection in Quests.Values)
            {
                result = tCollection.GetQuest(id);

                if (result != null)
                    break;
            }

            return result;
        }

        public void Init()
        {
            QuestCollection tDailys = GetQuests(QuestType.Daily);
            QuestCollection tAchievements = GetQuests(QuestType.Achievement);
            QuestCollection tOther = GetQuests(QuestType.Other);

            // All three are cleared here, so calling Init again does not add quests a second time.
            tDailys.Clear();
            tAchievements.Clear();
            tOther.Clear();

            // Config type 1 goes to Daily, 2 to Achievement and every other value to Other, the
            // same split GetQuestsByTaskType uses.
            foreach (task_config _config in PrototypeStorage.Instance.dict_task_config.Values)
            {
                if (_config.type == 1)
                {
                    tDailys.AddQuestByPrototype(_config);
                }
                else if (_config.type == 2)
                {
                    tAchievements.AddQuestByPrototype(_config);
                }
                else
                {
                    tOther.AddQuestByPrototype(_config);
                }
            }

            // Each collection is initialised only after all of its configs have been added.
            tDailys.Init();
            tAchievements.Init();
            tOther.Init();

            // These calls run after the core collections are ready and need ParentChara with its
            // skill and evolve managers.
            ParentChara.SkillMgr.InitQuest();
            ParentChara.EvolveMgr.InitQuest();
            ShopManager.Instance.InitQuest();
        }
        #endregion

        #region DailyCost

        /// <summary>
        /// Reads the count through EnumConditionHelper and does not touch the DailyCosts cache.
        /// </summary>
        public int GetDailyUsedCount(ENUM_DAILY_BUY type)
        {
            return EnumConditionHelper.getValueFromEnum((int)type);
        }

        /// <summary>
        /// Creates and caches a DailyCost the first time a type is requested, then refreshes it on
        /// every call. Costs are built first from the current BuyCount. The used-count refresh then
        /// changes BuyCount only if the server value differs, and that change rebuilds Costs for
        /// the new count. A fresh object starts at 0, so if the server reports 2, Costs are built
        /// for purchase 1 and then rebuilt for purchase 3.
        /// </summary>
        public DailyCost GetDailyCost(ENUM_DAILY_BUY type)
        {
            DailyCost tCost = null;

            if (!DailyCosts.ContainsKey(type))
            { // 这里不是Bug
                if (this.DailyCosts != null)
                {
                    this.DailyCosts.Remove(type);
                }
                tCost = new DailyCost(type);
                DailyCosts.Add(type, tCost);
            }

            tCost = DailyCosts[type];

            tCost.UpdateByStorage();
            tCost.UpdateUsedCountByStorage();

            return tCost;
        }
        #endregion


        /// <summary>
        /// 销毁所有的引用关系
        /// </summary>
        public void Release()
        {
            // Each collection releases its own references before the dictionary is emptied;
            // DailyCosts is left as it is.
            foreach (QuestCollection collection in Quests.Values)
            {
                collection.Release();
            }

            Quests.Clear();
        }

        /// <summary>
        /// 创建新的完成条件
        /// </summary>
        public static CommonObjective CreateObjective(ENUM_CONDITION condition, int value)
        {
            // Every condition gets a NormalCollectObjective; only ConditionEnum and CompleteValue
            // differ.
            CommonObjective tResult = null;

            tResult = new NormalCollectObjective();
            tResult.ConditionEnum = condition;
            tResult.CompleteValue = value;

            return tResult;
        }

        /// <summary>
        /// Builds the objective from the config's condition type and target count, then lets it
        /// read the rest of the config.
        /// </summary>
        public CommonObjective CreateObjective(task_config config)
        {
            CommonObjective tResult = CreateObjective((ENUM_CONDITION)(config.condition_type), config.condition_num);
            tResult.InitByPrototype(config);
            return tResult;
        }
    }
}
