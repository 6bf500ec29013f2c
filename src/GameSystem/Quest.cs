/*
 * Models one quest: its display data, a begin-condition set, an objective set, costs and rewards.
 * InitByPrototype fills these from a task_config, and UpdateByStorage refreshes them from server
 * task_info. Init subscribes to the update event of every objective. Each update rebroadcasts
 * game_quest_update and, while Completed is true, fires OnQuestComplete and game_quest_complete.
 * Setting a non-empty CompleteTime marks the quest rewarded: it drops the OnQuestComplete
 * subscribers, unsubscribes from the objectives and broadcasts game_quest_rewarded. Init and
 * UnbindCallbacks must stay paired, because a second Init without an unbind would attach each
 * handler twice.
 */
using System;
using System.Collections.Generic;

using WelriLix.Util.Notify;

namespace GameSystem
{
    /// <summary>
    /// 基础任务
    /// </summary>
    public class Quest
    {
        private int _id;
        private int _preQuestId;
        private string _name;
        private UnityEngine.Sprite _icon;
        private string _description;
        private QuestType _type;
        private int _questPoint;
        private ObjectiveCollection _beginCondition;
        private ObjectiveCollection _objectives;
        protected CostCollection _costs;
        private RewardCollection _rewards;
        private ENUM_UI_PANEL _uiPanel;
        private int _taskType;
        private int _uiValue;
        private int _preShowTask;       //前置显示
        private bool _hasTimeLimit = false; //是否有时间限制触发

        /// <summary>
        /// Empty means the quest has not been turned in. Any other value marks it rewarded and also
        /// makes it count as completed.
        /// </summary>
        private string _completeTime = string.Empty;
        private string _limitTime = string.Empty;
        private string _taskIcon = string.Empty;
        private bool _HideAnim = false;
        private bool _MoveUpAnim = false;

        // 完成任务事件
        public event EventHandler<QuestEventArgs> OnQuestComplete;

        public bool HideAnim
        {
            get { return _HideAnim; }
            set { _HideAnim = value; }
        }

        public bool MoveUpAnim
        {
            get { return _MoveUpAnim; }
            set { _MoveUpAnim = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public int PreQuestId
        {
            get { return _preQuestId; }
            set { _preQuestId = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int QuestPoint
        {
            get { return _questPoint; }
            set { _questPoint = value; }
        }
        public int TaskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }
        public int PreShowTask
        {
            get { return _preShowTask; }
            set { _preShowTask = value; }
        }
        public bool HasTimeLimit
        {
            get { return _hasTimeLimit; }
            set { _hasTimeLimit = value; }
        }
        public string limitTime
        {
            get { return _limitTime; }
            set { _limitTime = value; }
        }

        public string TaskIcon
        {
            get { return _taskIcon; }
            set { _taskIcon = value; }
        }

        /// <summary>
        /// Lazily takes the icon of the item matching the id of the first reward. If there is no
        /// first reward or no such item, the icon stays null and the lookup is retried on the next
        /// read.
        /// </summary>
        public UnityEngine.Sprite Icon
        {
            get {
                if(_icon == null)
                {
                    CommonReward r = Rewards.GetReward(0);
                    if(r != null)
                    {
                        GameSystem.ItemSystem.Item item = GameSystem.ItemSystem.ItemManager.Instance.CreateItem(r.RewardId);
                        if(item != null)
                        {
                            _icon = item.Icon;
                        }
                    }
                }
                return _icon; 
            }
            set { _icon = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public QuestType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public ObjectiveCollection BeginCondition
        {
            get
            {
                if (_beginCondition == null)
                {
                    _beginCondition = new ObjectiveCollection();
                }
                return _beginCondition;
            }
        }
        public ObjectiveCollection Objectives
        {
            get
            {
                if (_objectives == null)
                {
                    _objectives = new ObjectiveCollection();
                    // ParentQuest is set only when this getter creates the collection, which lets
                    // objectives reach back to this quest.
                    _objectives.ParentQuest = this;
                }
                return _objectives;
            }
        }
        public CostCollection Costs
        {
            get
            {
                if (_costs == null)
                {
                    _costs = new CostCollection();
                }
                return _costs;
            }
            set
            {
                _costs = value;
            }
        }
        public RewardCollection Rewards
        {
            get
            {
                if (_rewards == null)
                {
                    _rewards = new RewardCollection();
                }
                return _rewards;
            }
        }
        public ENUM_UI_PANEL RelatedUI
        {
            get { return _uiPanel; }
            set { _uiPanel = value; }
        }
        public int RelatedUIValue
        {
            get { return _uiValue; }
            set { _uiValue = value; }
        }
        /// <summary>
        /// True once the quest is turned in, even if the objectives would no longer report
        /// completion, or whenever the objective set reports completed.
        /// </summary>
        public virtual bool Completed
        {
            get { return CompleteTime != string.Empty || Objectives.Completed; }
        }
        /// <summary>
        /// Sums the Progress of every objective, so objectives at 3 and 1 give 4. It is read
        /// against CompleteValue, which sums the objectives' CompleteValue the same way.
        /// </summary>
        public int Progress
        {
            get
            {
                int val = 0;
                foreach (CommonObjective objective in Objectives.Objectives)
                {
                    val += objective.Progress;
                }

                return val;
            }
        }
        public int CompleteValue
        {
            get
            {
                int val = 0;
                foreach (CommonObjective objective in Objectives.Objectives)
                {
                    val += objective.CompleteValue;
                }

                return val;
            }
        }
        public bool Rewarded
        {
            get { return CompleteTime != string.Empty; }
        }

        public virtual bool CheckCosts()
        {
            return Costs.Check();
        }
        public string CompleteTime
        {
            get { return _completeTime; }
            // Does nothing when the value is unchanged. A change to a non-empty value removes
            // OnQuestComplete subscribers and objective handlers before broadcasting
            // game_quest_rewarded, so a rewarded quest stops reacting to objective updates. Every
            // change, including one back to empty, then broadcasts game_quest_update.
            set
            {
                if(_completeTime != value)
                {
                    _completeTime = value;
                    if(_completeTime != string.Empty)
                    {
                        ClearCallbacks();
                        UnbindCallbacks();
                        TriggerQuestRewarded();
                    }
                    TriggerQuestUpdateCallback();
                }
            }
        }
        /// <summary>
        /// Calls Objectives.Init and then subscribes to each objective currently in the set.
        /// Objectives added afterwards are not subscribed until Init runs again.
        /// </summary>
        public virtual void Init()
        {
            Objectives.Init();
            foreach (CommonObjective objective in Objectives.Objectives)
            {
                objective.OnObjectiveUpdate += OnObjectiveUpdateCallback;
            }
        }
        public virtual void UnbindCallbacks()
        {
            foreach (CommonObjective objective in Objectives.Objectives)
            {
                objective.OnObjectiveUpdate -= OnObjectiveUpdateCallback;
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        public virtual void Reset()
        {
            // Unbinding first keeps the following Init from attaching a second handler to each
            // objective. Clearing CompleteTime broadcasts game_quest_update if the quest had been
            // turned in.
            UnbindCallbacks();
            CompleteTime = string.Empty;
            Init();
        }
        /// <summary>
        /// 释放内存
        /// </summary>
        public virtual void Release()
        {
            // Subscribers and objective handlers are removed before the objectives are released
            // and emptied.
            ClearCallbacks();
            UnbindCallbacks();
            Objectives.Release();
            Objectives.Clear();
        }
        /// <summary>
        /// 清理回调
        /// </summary>
        public virtual void ClearCallbacks()
        {
            OnQuestComplete = null;
        }
        public virtual void InitByPrototype(task_config config)
        {
            Id = config.id;
            Name = config.name;
            TaskType = config.type;
            Type = (QuestType)config.type;
            PreQuestId = config.pre_condition_task_id;
            Description = config.task_desc;
            QuestPoint = config.point;
            RelatedUI = (ENUM_UI_PANEL)(config.ui_layer);
            RelatedUIValue = config.ui_layer_arg;
            // Any non-zero has_time_limit counts as true.
            HasTimeLimit = !(config.has_time_limit == 0);
            limitTime = config.limit_time;
            TaskIcon = config.icon;
            PreShowTask = config.pre_task_id;

            // Setup begin condition
            BeginCondition.Clear();
            CommonObjective objective = null;
            if(config.level > 0)
            {
                // config.level packs the rebirth count in the thousands and the level below them.
                // For example, 2045 gives rebirth 2 and level 45, while 45 gives level 45 and no
                // rebirth condition.
                int reborn = config.level / 1000;
                int level = config.level % 1000;
                objective = QuestManager.CreateObjective(ENUM_CONDITION.ENUM_CONDITION_LEVEL, level);
                BeginCondition.AddObjective(objective);
                if(reborn > 0)
                {
                    objective = QuestManager.CreateObjective(ENUM_CONDITION.ENUM_CONDITION_REBORN, reborn);
                    BeginCondition.AddObjective(objective);
                }
                // Begin conditions are initialised and linked to this quest only when a level
                // requirement exists; otherwise the set stays empty.
                BeginCondition.Init();
                BeginCondition.ParentQuest = this;
            }
            // Setup objective
            Objectives.Clear();
            // The config-driven objective is added first, so it sits at index 0, which
            // UpdateByStorage relies on.
            objective = QuestManager.Instance.CreateObjective(config);
            Objectives.AddObjective(objective);
            // Setup pre-quest objective
            if(PreQuestId > 0)
            {
                // A positive pre_condition_task_id adds a second objective that ties completion to
                // the quest with that Id.
                QuestCompleteObjective preQuestObjective = new QuestCompleteObjective();
                preQuestObjective.TargetQuestId = PreQuestId;
                Objectives.AddObjective(preQuestObjective);
            }
            // Setup rewards
            Rewards.Clear();
            Rewards.Description = config.award_desc;
            // The single item_id/item_num reward goes ahead of the parsed award list, making it
            // reward 0, which Icon reads.
            Rewards.AddReward(config.item_id, config.item_num);
            List<id_and_num> idAndNums = DataParserHelper.getIdAndNumsFromString(config.award);
            for (int i = 0; i < idAndNums.Count; ++i)
            {
                Rewards.AddReward(idAndNums[i].id, idAndNums[i].num);
            }
        }
        public virtual void UpdateByStorage(task_info info)
        {
            // Only the first objective receives server progress; other objectives, such as the
            // pre-quest one, are not touched here.
            CommonObjective obj = Objectives.GetObjective(0);
            if(obj != null)
            {
                obj.UpdateByStorage(info);
            }
            // Assigned last, so the objective is updated before a non-empty commit time
            // unsubscribes and broadcasts the rewarded event.
            CompleteTime = info.commit_time;
        }
        public virtual void TriggerQuestUpdateCallback()
        {
            NotifyMgr.Broadcast<Quest>("game_quest_update", this);
        }
        /// <summary>
        /// Direct subscribers are notified before the global broadcast. Subclasses append their own
        /// broadcasts after calling this.
        /// </summary>
        public virtual void TriggerQuestComplete()
        {
            if (OnQuestComplete != null)
            {
                OnQuestComplete(this, new QuestEventArgs(this));
            }

            NotifyMgr.Broadcast<Quest>("game_quest_complete", this);
        }
        public virtual void TriggerQuestRewarded()
        {
            NotifyMgr.Broadcast<Quest>("game_quest_rewarded", this);
        }
        /// <summary>
        /// The update broadcast goes out on every objective change. The completion events fire on
        /// each change while Completed is true, not just the first time.
        /// </summary>
        private void OnObjectiveUpdateCallback(object sender, ObjectiveEventArgs args)
        {
            TriggerQuestUpdateCallback();
            if (Completed)
            {
                TriggerQuestComplete();
            }
        }
    }
}
