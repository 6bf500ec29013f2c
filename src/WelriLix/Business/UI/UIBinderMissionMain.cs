/*
 * Runs the mission panel, which has a daily tab, an achievement tab and a daily activity bar with
 * four reward tiers. SelectTab rebuilds all three quest lists from QuestManager on every call. It
 * then shows only the list of the chosen tab, and UpdateMission repeats this for the current tab.
 * InitActivityMission sets each tier's state, the claim button and the progress bar. It plays a
 * particle for the tier last claimed through GetActivityAward, passed in lastProgressIndex. The
 * daily and achievement lists are ordered with lastComplete, the id of a just-finished quest that
 * gets its own animation flags. OnStart registers four new-markers that OnEnd removes with the
 * same arguments.
 */
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.Effect;
using WelriLix.Module.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace WelriLix.Business.UI
{
    public class UIBinderMissionMain : UIBinder
    {
        /// <summary>
        /// Backing value of CanGetActivityPointAward; change it through the property so the claim
        /// button state follows.
        /// </summary>
        private bool _CanGetActivityPointAward = false;
        /// <summary>
        /// Highest progress read from the first four task-point quests, capped at 100 before
        /// display.
        /// </summary>
        private int _activityPoint = 0;
        /// <summary>
        /// Last tab chosen, so UpdateMission can rebuild the same tab.
        /// </summary>
        private int _TabIndex;
        private List<Quest> _DailayMission = new List<Quest>();
        private List<Quest> _AchievementMission = new List<Quest>();
        /// <summary>
        /// Daily quests whose first objective counts task points; list order sets which tier each
        /// one drives.
        /// </summary>
        private List<Quest> _DailyActivityMission = new List<Quest>();
        /// <summary>
        /// Keys handed to UIFeatureNew; they must match between the Add calls in OnStart and the
        /// Remove calls in OnEnd.
        /// </summary>
        private string _DailyMissionNew = "6";
        private string _AchievementMissionNew = "7";
        /// <summary>
        /// Id of a quest to place first with HideAnim set when the lists are rebuilt; values of 0
        /// or below match nothing.
        /// </summary>
        public int lastComplete = -1;
        /// <summary>
        /// Tier index whose particle plays on the next InitActivityMission, then reset to -1; the
        /// other setters use the same pattern.
        /// </summary>
        public int lastProgressIndex = -1;
        /// <summary>
        /// Hides all four state slots of the first tier, then shows the ones for the given value.
        /// InitActivityMission uses 0 for not yet claimable, 1 for completed and unclaimed, and 2
        /// for rewarded. Any other value leaves all four hidden.
        /// </summary>
        private int ActivityStatus25
        {
            set
            {
                onUpdateState(24, UIStateType.Hide);
                onUpdateState(8, UIStateType.Hide);
                onUpdateState(20, UIStateType.Hide);
                onUpdateState(28, UIStateType.Hide);
                switch (value)
                {
                    case 0:
                        onUpdateState(24, UIStateType.Show);
                        onUpdateState(28, UIStateType.Show);
                        break;
                    case 1:
                        onUpdateState(20, UIStateType.Show);
                        break;
                    case 2:
                        onUpdateState(8, UIStateType.Show);
                        onUpdateState(28, UIStateType.Show);
                        break;
                }
            }
        }
        private int ActivityStatus50
        {
            set
            {
                onUpdateState(25, UIStateType.Hide);
                onUpdateState(9, UIStateType.Hide);
                onUpdateState(21, UIStateType.Hide);
                onUpdateState(29, UIStateType.Hide);
                switch (value)
                {
                    case 0:
                        onUpdateState(25, UIStateType.Show);
                        onUpdateState(29, UIStateType.Show);
                        break;
                    case 1:
                        onUpdateState(21, UIStateType.Show);
                        break;
                    case 2:
                        onUpdateState(9, UIStateType.Show);
                        onUpdateState(29, UIStateType.Show);
                        break;
                }
            }
        }
        private int ActivityStatus75
        {
            set
            {
                onUpdateState(26, UIStateType.Hide);
                onUpdateState(10, UIStateType.Hide);
                onUpdateState(22, UIStateType.Hide);
                onUpdateState(30, UIStateType.Hide);
                switch (value)
                {
                    case 0:
                        onUpdateState(26, UIStateType.Show);
                        onUpdateState(30, UIStateType.Show);
                        break;
                    case 1:
                        onUpdateState(22, UIStateType.Show);
                        break;
                    case 2:
                        onUpdateState(10, UIStateType.Show);
                        onUpdateState(30, UIStateType.Show);
                        break;
                }
            }
        }
        private int ActivityStatus100
        {
            set
            {
                onUpdateState(27, UIStateType.Hide);
                onUpdateState(11, UIStateType.Hide);
                onUpdateState(23, UIStateType.Hide);
                onUpdateState(31, UIStateType.Hide);
                switch (value)
                {
                    case 0:
                        onUpdateState(27, UIStateType.Show);
                        onUpdateState(31, UIStateType.Show);
                        break;
                    case 1:
                        onUpdateState(23, UIStateType.Show);
                        break;
                    case 2:
                        onUpdateState(11, UIStateType.Show);
                        onUpdateState(31, UIStateType.Show);
                        break;
                }
            }
        }
        /// <summary>
        /// 是否可以领取任务点奖励
        /// </summary>
        private bool CanGetActivityPointAward
        {
            get { return _CanGetActivityPointAward; }
            // Enables slot 16 when a tier can be claimed and disables it otherwise, so the button
            // follows every assignment.
            set { _CanGetActivityPointAward = value;
                if (_CanGetActivityPointAward)
                {
                    onUpdateState(16, UIStateType.Enable);
                }
                else
                {
                    onUpdateState(16, UIStateType.Disable);
                }
            }
        }
        public UIBinderMissionMain(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(16, DataParserHelper.getMessage(4192));
            // Each key is registered on two objects with different flags; OnEnd must remove the
            // same four combinations.
            UIFeatureNew.instance.Add(_DailyMissionNew, insID, 12, false);
            UIFeatureNew.instance.Add(_DailyMissionNew, insID, 13, true);
            UIFeatureNew.instance.Add(_AchievementMissionNew, insID, 14, false);
            UIFeatureNew.instance.Add(_AchievementMissionNew, insID, 15, true);
            List<string> list = new List<string>();
            list.Add(DataParserHelper.getMessage(4147));
            list.Add(DataParserHelper.getMessage(4148));
            onUpdateGroupNames(3, list);
            onUpdateTxt(17, DataParserHelper.getMessage(4147));
            onUpdateTxt(18, DataParserHelper.getMessage(4148));
            // Starts on group index 0 with both lists focused at their first entry.
            onUpdateGroupIdx(3, 0);
            onUpdateLstFocus(6, 0);
            onUpdateLstFocus(7, 0);
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        public void InitActivityMission()
        {
            //初始化 日常活跃
            QuestCollection Dailyquests = QuestManager.Instance.GetQuests(QuestType.Daily);
            // The list, button and tiers are reset before the scan, so each tier ends at 0 unless
            // the loop below sets it.
            _DailyActivityMission.Clear();
            CanGetActivityPointAward = false;
            ActivityStatus25 = 0;
            ActivityStatus50 = 0;
            ActivityStatus75 = 0;
            ActivityStatus100 = 0;
            for (int i = 0; i < Dailyquests.Quests.Count; i++)
            {
                List<CommonObjective> objectives = new List<CommonObjective>();
                //存放任务目标列表
                objectives = Dailyquests.Quests[i].Objectives.Objectives;
                // Only quests whose first objective counts task points feed the activity bar; a
                // quest with no objectives is skipped.
                if (objectives.Count > 0 && objectives[0].ConditionEnum == ENUM_CONDITION.ENUM_CONDITION_TASK_POINT_COUNT)
                {
                    _DailyActivityMission.Add(Dailyquests.Quests[i]);
                }
            }
            // At most four quests are read, matching the four tiers; any further ones are ignored
            // here.
            for (int i = 0; i < _DailyActivityMission.Count && i < 4; i++)
            {
                if (_DailyActivityMission[i].Objectives.Objectives.Count > 0)
                {
                    if (_activityPoint < _DailyActivityMission[i].Objectives.Objectives[0].Progress)
                    {
                        _activityPoint = _DailyActivityMission[i].Objectives.Objectives[0].Progress;
                    }
                    // A tier can be set to 1 here and then to 2 below; a rewarded quest still ends
                    // at 2.
                    if (_DailyActivityMission[i].Completed == true && _DailyActivityMission[i].Rewarded == false)
                    {
                        CanGetActivityPointAward = true;
                        if (i == 0)
                        {
                            ActivityStatus25 = 1;
                        }
                        else if (i == 1)
                        {
                            ActivityStatus50 = 1;
                        }
                        else if (i == 2)
                        {
                            ActivityStatus75 = 1;
                        }
                        if (i == 3)
                        {
                            ActivityStatus100 = 1;
                        }
                    }
                }
                if(_DailyActivityMission[i].Rewarded == true)
                {
                    if (i == 0)
                    {
                        ActivityStatus25 = 2;
                    }
                    else if (i == 1)
                    {
                        ActivityStatus50 = 2;
                    }
                    else if (i == 2)
                    {
                        ActivityStatus75 = 2;
                    }
                    if (i == 3)
                    {
                        ActivityStatus100 = 2;
                    }
                }
            }

            // The tier just claimed plays its particle on object 32 plus its index; any other
            // value plays nothing.
            switch(lastProgressIndex)
            {
                case 0:
                    UIHub.instance.GetHolder(insID).GetObj(32).GetComponent<Efx_Particle>().Play();
                    break;
                case 1:
                    UIHub.instance.GetHolder(insID).GetObj(33).GetComponent<Efx_Particle>().Play();
                    break;
                case 2:
                    UIHub.instance.GetHolder(insID).GetObj(34).GetComponent<Efx_Particle>().Play();
                    break;
                case 3:
                    UIHub.instance.GetHolder(insID).GetObj(35).GetComponent<Efx_Particle>().Play();
                    break;
            }
            lastProgressIndex = -1;
            // Capped so the text never passes "100/100"; for example, 60 shows "60/100" and fills
            // the bar to 60 of 100.
            if (_activityPoint > 100)
            {
                _activityPoint = 100;
            }
            onUpdateTxt(19, DataParserHelper.getMessage(4187));
            onUpdateTxt(1, _activityPoint.ToString()+"/100");
            onUpdateProgress(2, _activityPoint/100f*100, 100f);
        }
        /// <summary>
        /// Builds the daily tab from daily quests, leaving out guild-pray and task-point quests.
        /// Three passes over the same list put completed-but-unrewarded quests first, then
        /// unfinished ones, then rewarded ones.
        /// </summary>
        public void InitDailyMission()
        {
            QuestCollection Dailyquests = QuestManager.Instance.GetQuests(QuestType.Daily);
            List<Quest> Dailytemp = new List<Quest>();
            for (int i = 0; i < Dailyquests.Quests.Count; i++)
            {
                List<CommonObjective> objectives = new List<CommonObjective>();
                objectives = Dailyquests.Quests[i].Objectives.Objectives;
                if (objectives.Count > 0 && objectives[0].ConditionEnum != ENUM_CONDITION.ENUM_CONDITION_GUILD_PRAY_PROGRESS &&
                    objectives[0].ConditionEnum != ENUM_CONDITION.ENUM_CONDITION_TASK_POINT_COUNT)
                {
                    Dailytemp.Add(Dailyquests.Quests[i]);
                }
            }
            _DailayMission.Clear();
            // Becomes true once the lastComplete quest is placed. In the first pass, only quests
            // after it get MoveUpAnim, and in the later passes every quest gets the final value.
            bool anim = false;
            if (Dailytemp.Count > 0)
            {
                for (int i = 0; i < Dailytemp.Count; i++)
                {
                    // The just-finished quest is shown as a new Quest built from its task config
                    // with HideAnim set, not as the live quest object.
                    if (lastComplete > 0 && lastComplete == Dailytemp[i].Id)
                    {
                        // The lookup expects the quest id to exist in dict_task_config.
                        task_config task = PrototypeStorage.Instance.dict_task_config[Dailytemp[i].Id];
                        Quest temp = new Quest();
                        temp.InitByPrototype(task);
                        temp.HideAnim = true;
                        _DailayMission.Add(temp);
                        anim = true;
                        continue;
                    }
                    if (Dailytemp[i].Completed == true && Dailytemp[i].Rewarded == false)
                    {
                        Dailytemp[i].MoveUpAnim = anim;
                        _DailayMission.Add(Dailytemp[i]);
                    }
                }
                for (int i = 0; i < Dailytemp.Count; i++)
                {
                    if (Dailytemp[i].Completed == false)
                    {
                        Dailytemp[i].MoveUpAnim = anim;
                        _DailayMission.Add(Dailytemp[i]);
                    }
                }
                for (int i = 0; i < Dailytemp.Count; i++)
                {
                    if (Dailytemp[i].Completed == true && Dailytemp[i].Rewarded == true)
                    {
                        Dailytemp[i].MoveUpAnim = anim;
                        _DailayMission.Add(Dailytemp[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the achievement tab. The just-finished quest and claimable quests come first,
        /// then unfinished quests whose begin condition is met. Rewarded achievements show only
        /// when they match lastComplete.
        /// </summary>
        public void InitAchievementMission()
        {
            QuestCollection Achievementquests = QuestManager.Instance.GetQuests(QuestType.Achievement);
            List<Quest> Achievementtemp = new List<Quest>();
            for (int i = 0; i < Achievementquests.Quests.Count; i++)
            {
                Achievementtemp.Add(Achievementquests.Quests[i]);
            }
            _AchievementMission.Clear();
            bool anim = false;
            for (int i = 0; i < Achievementtemp.Count; i++)
            {
                // HideAnim is cleared on every achievement, so only the lastComplete match keeps
                // it after this rebuild.
                Achievementtemp[i].HideAnim = false;
                if (lastComplete > 0 && lastComplete == Achievementtemp[i].Id)
                {
                    Achievementtemp[i].HideAnim = true;
                    Achievementtemp[i].MoveUpAnim = anim;
                    _AchievementMission.Add(Achievementtemp[i]);
                    anim = true;
                    continue;
                }
                if (Achievementtemp[i].Completed == true && Achievementtemp[i].Rewarded == false)
                {
                    Achievementtemp[i].MoveUpAnim = anim;
                    _AchievementMission.Add(Achievementtemp[i]);
                }
            }

            for (int i = 0; i < Achievementtemp.Count; i++)
            {
                // An unfinished quest with a PreShowTask shows only when the quest with that id is
                // in this list and already rewarded. A PreShowTask of 0 means no such gate.
                if (Achievementtemp[i].Completed == false && Achievementtemp[i].BeginCondition.Completed == true)
                {
                    if (Achievementtemp[i].PreShowTask == 0)
                    {
                        Achievementtemp[i].MoveUpAnim = anim;
                        _AchievementMission.Add(Achievementtemp[i]);
                    }
                    else
                    {
                        for (int j = 0; j < Achievementtemp.Count; j++)
                        {
                            if (Achievementtemp[i].PreShowTask == Achievementtemp[j].Id && Achievementtemp[j].Rewarded == true)
                            {
                                Achievementtemp[i].MoveUpAnim = anim;
                                _AchievementMission.Add(Achievementtemp[i]);
                                break;
                            }
                        }
                    }
                }
            }
        }
        public void UpdateMission()
        {
            SelectTab(_TabIndex);
        }
        public void SelectTab(int idx)
        {
            Debug.Log("SelectTab lastComplete" + lastComplete);
            // All three lists are rebuilt even when only one is shown, so the activity bar and
            // both tabs stay current.
            InitActivityMission();
            InitDailyMission();
            InitAchievementMission();
            _TabIndex = idx;
            // Both panels are hidden first; an idx other than 0 or 1 leaves both hidden and pushes
            // no list.
            onUpdateState(4, UIStateType.Hide);
            onUpdateState(5, UIStateType.Hide);
            switch (idx)
            {
                case 0:
                    onUpdateState(4, UIStateType.Show);
                    onUpdateLst(6, _DailayMission);
                    break;
                case 1:
                    onUpdateState(5, UIStateType.Show);
                    onUpdateLst(7, _AchievementMission);
                    break;
            }
        }
        public void GetActivityAward()
        {
            bool haveAward = false;
            int index = -1;
            // Claims the lowest-indexed completed and unrewarded activity quest, so tiers are
            // claimed in order.
            for (int i = 0; i < _DailyActivityMission.Count; i++)
            {
                if (_DailyActivityMission[i].Completed == true && _DailyActivityMission[i].Rewarded == false)
                {
                    haveAward = true;
                    index = i;
                    break;
                }
            }
            if (haveAward == true)
            {
                Protocol_activity.CompleteTask(_DailyActivityMission[index].Id, _DailyActivityMission[index].TaskType);
                // Remembered so the next InitActivityMission, run from UpdateMission or SelectTab,
                // plays that tier's particle.
                lastProgressIndex = index;
            }
            else
            {
                // Index 3 is the last tier; with fewer than four task-point quests the
                // not-yet-reached message is shown.
                if (_DailyActivityMission.Count > 3 && _DailyActivityMission[3].Rewarded == true)
                {
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4188), 400);
                }
                else
                {
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4189), 400);
                }
            }
        }
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_DailyMissionNew, insID, 12, false);
            UIFeatureNew.instance.Remove(_DailyMissionNew, insID, 13, true);
            UIFeatureNew.instance.Remove(_AchievementMissionNew, insID, 14, false);
            UIFeatureNew.instance.Remove(_AchievementMissionNew, insID, 15, true);
        }
    }
}
