/*
 * Static helpers for the activity and task screens. An activity is active when TimeManager.Now
 * falls inside its window: either fixed start and expiry strings, or count_down minutes from the
 * current character's creation time. Active activities are then ordered by start time. The task
 * helpers fetch quests of one task type (9, 10 and 14 are used here) from QuestManager on every
 * call, and filter them by reward state, time limit and prerequisite quest.
 */
using System;
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Module.UI.HUDText;
using WelriLix.Util;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public static class UIFeatureActivity
    {
        #region 活动
        /// <summary>
        /// 获取玩家可进入活动的界面
        /// </summary>
        /// <returns></returns>
        public static List<activity_config> GetActivities()
        {
            List<activity_config> acitivites = new List<activity_config>();
            foreach (var act in PrototypeStorage.Instance.dict_activity_config.Values)
            {
                // use_count_down 0 or 2 uses the fixed window and 1 uses the character-relative
                // one; activities with any other value are never listed.
                if (act.use_count_down == 0 || act.use_count_down == 2)
                {
                    DateTime activityStartTime = new DateTime();
                    // When a string fails to parse, TryParse leaves DateTime.MinValue. A bad start
                    // therefore counts as already begun, and a bad expiry as already over.
                    DateTime.TryParse(act.starttime, out activityStartTime);

                    DateTime activityExpireTime = new DateTime();
                    DateTime.TryParse(act.expiretime, out activityExpireTime);
                    
                    // Now must be strictly after the start and no later than the expiry.
                    if (activityStartTime.CompareTo(TimeManager.Now) < 0 && activityExpireTime.CompareTo(TimeManager.Now) >= 0)
                    {
                        acitivites.Add(act);
                    }
                }
                else if (act.use_count_down == 1)
                {
                    //角色创建时间
                    DateTime characterCreateTime = new DateTime();
                    // Example: a character created at 10:00 with count_down 1440 sees the activity
                    // until 10:00 the next day.
                    DateTime.TryParse(DataStorage.Instance.my_character_info.create_time, out characterCreateTime);

                    //活动过期时间
                    var expireTime = characterCreateTime.AddMinutes(act.count_down);

                    if (characterCreateTime.CompareTo(TimeManager.Now) < 0 && expireTime.CompareTo(TimeManager.Now) >= 0)
                    {
                        acitivites.Add(act);
                    }                    
                }

            }

            // The list is sorted in place, and the same list is returned.
            acitivites = SortActivityListByActivityStartTime(acitivites);

            return acitivites;
        }

        /// <summary>
        /// Uses the same window rules as GetActivities for one id and stops at the first config
        /// with that id; returns false when no config has it.
        /// </summary>
        public static bool CheckActivityIsActive(int activityId)
        {   
            bool isActive = false;

            foreach (var act in PrototypeStorage.Instance.dict_activity_config.Values)
            {
                if(act.id == activityId)
                {                 
                    if (act.use_count_down == 0 || act.use_count_down == 2)
                    {
                        DateTime activityStartTime = new DateTime();
                        DateTime.TryParse(act.starttime, out activityStartTime);

                        DateTime activityExpireTime = new DateTime();
                        DateTime.TryParse(act.expiretime, out activityExpireTime);
                    
                        if (activityStartTime.CompareTo(TimeManager.Now) < 0 && activityExpireTime.CompareTo(TimeManager.Now) >= 0)
                        {
                            isActive = true;
                        }
                    }
                    else if (act.use_count_down == 1)
                    {
                        //角色创建时间
                        DateTime characterCreateTime = new DateTime();
                        DateTime.TryParse(DataStorage.Instance.my_character_info.create_time, out characterCreateTime);

                        //活动过期时间
                        var expireTime = characterCreateTime.AddMinutes(act.count_down);

                        if (characterCreateTime.CompareTo(TimeManager.Now) < 0 && expireTime.CompareTo(TimeManager.Now) >= 0)
                        {
                            isActive = true;
                        }

                    }
                    break;                    
                }
            }
            return isActive;
        }

        /// <summary>
        /// A pairwise swap sort that puts later start times first and changes the passed list
        /// itself. A pair is compared only when both start strings are non-empty; otherwise it is
        /// left as is.
        /// </summary>
        public static List<activity_config> SortActivityListByActivityStartTime(List<activity_config> activitiesList)
        {
            for (int i = 0; i < activitiesList.Count - 1; i++)
            {
                for (int j = i + 1; j < activitiesList.Count; j++)
                {
                    if(activitiesList[i].starttime != string.Empty && activitiesList[i].starttime != null &&
                        activitiesList[j].starttime != string.Empty && activitiesList[j].starttime != null)
                    {
                        //活动 i 的开始时间
                        DateTime preActivityStartTime = new DateTime();
                        DateTime.TryParse(activitiesList[i].starttime, out preActivityStartTime);
                        //活动 j 的开始时间
                        DateTime aftActivityStartTime = new DateTime();
                        DateTime.TryParse(activitiesList[j].starttime, out aftActivityStartTime);

                        // Example: if i starts on day 1 and j on day 3, they swap, so day 3 comes
                        // first.
                        if(DateTime.Compare(aftActivityStartTime, preActivityStartTime) > 0)
                        {
                            var tmpActivity = activitiesList[i];
                            activitiesList[i] = activitiesList[j];
                            activitiesList[j] = tmpActivity;
                        }
                    }
                }
            }
            return activitiesList;
        }

        /// <summary>
        /// 根据taskType的ID查询到对应类型任务列表
        /// </summary>
        /// <param name="TaskTypeId"></param>
        public static List<Quest> GetTaskByTaskType(int TaskTypeId)
        {
            List<Quest> taskByType = new List<Quest>();
            QuestCollection quests = new QuestCollection();
            quests = QuestManager.Instance.GetQuestsByTaskType(TaskTypeId);
            for (int m = 0; m < quests.Quests.Count; m++)
            {
                taskByType.Add(quests.Quests[m]);
            }   
            return taskByType;
        }
        /// <summary>
        /// 根据taskType的ID查询到对应类型首个任务
        /// </summary>
        /// <param name="TaskTypeId"></param>
        /// <returns></returns>
        public static List<Quest> GetFirstTaskByTaskType(int TaskTypeId)
        {
            List<Quest> firstTaskByType = new List<Quest>();
            QuestCollection quests = new QuestCollection();
            quests = QuestManager.Instance.GetQuestsByTaskType(TaskTypeId);
            int i = 0;
            while (i < quests.Quests.Count)
            {
                firstTaskByType.Add(quests.Quests[i]);
                break;
            }
            return firstTaskByType;
        }
        /// <summary>
        /// 根据taskType的ID获取除首个任务之外的任务列表
        /// </summary>
        /// <param name="TaskTypeId"></param>
        /// <returns></returns>
        public static List<Quest> GetLeftTaskByTaskType(int TaskTypeId)
        {
            List<Quest> leftQuests = new List<Quest>();
            QuestCollection quests = new QuestCollection();
            quests = QuestManager.Instance.GetQuestsByTaskType(TaskTypeId);
            for (int n = 1; n < quests.Quests.Count; n++)
            {
                leftQuests.Add(quests.Quests[n]);
            }
            return leftQuests;                    
        }        
        /// <summary>
        /// 根据id获取限时每日任务
        /// </summary>
        /// <param name="TaskId"></param>
        /// <returns></returns>
        public static Quest GetLeftTaskByTaskId(int TaskId)
        {
            Quest tempQuest = new Quest();
            List<Quest> dayTask = GetTaskByTaskType(9);
            for(int n = 0;n < dayTask.Count;n++)
            {
                if(dayTask[n].Id == TaskId)
                {
                    tempQuest = dayTask[n];
                    return tempQuest;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取TaskType为9的除领取奖励过的任务列表
        /// </summary>
        /// <returns></returns>
        public static List<Quest> GetLeftTask()
        {
            List<Quest> tempDayTask = new List<Quest>();
            List<Quest> dayTask = GetTaskByTaskType(9);
            for(int i = 0;i < dayTask.Count;i++)
            {
                if (dayTask[i].HasTimeLimit)
                {
                    DateTime limitTime = default(DateTime);
                    // A limitTime that fails to parse becomes DateTime.MinValue, which is always
                    // in the past, so the quest is dropped.
                    DateTime.TryParse(dayTask[i].limitTime, out limitTime);
                    if (limitTime.CompareTo(TimeManager.Now) > 0 && dayTask[i].Rewarded == false)
                    {
                        if (dayTask[i].PreQuestId != 0)
                        {
                            // The prerequisite is looked up only among type-9 quests.
                            if (CheckLeftTaskPreTaskFinishedStatus(dayTask[i].PreQuestId))
                            {
                                tempDayTask.Add(dayTask[i]);
                            }
                        }
                        else
                        {
                            tempDayTask.Add(dayTask[i]);
                        }
                    }
                }
                else
                {
                    if (dayTask[i].Rewarded == false)
                    {
                        if (dayTask[i].PreQuestId != 0)
                        {
                            if (CheckLeftTaskPreTaskFinishedStatus(dayTask[i].PreQuestId))
                            {
                                tempDayTask.Add(dayTask[i]);
                            }
                        }
                        else
                        {
                            tempDayTask.Add(dayTask[i]);
                        }
                    }
                }
            }
            return tempDayTask;
        }
        /// <summary>
        /// 根据每日任务ID判断前置任务是否已经领取奖励
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public static bool CheckLeftTaskPreTaskFinishedStatus(int taskId)
        {
            bool preTaskRewarded = false;
            List<Quest> dayTask = GetTaskByTaskType(9);
            for(int i = 0;i < dayTask.Count;i++)
            {
                if(dayTask[i].Id == taskId && dayTask[i].Rewarded)
                {
                    preTaskRewarded = true;
                    break;
                }
            }
            return preTaskRewarded;
        }
        /// <summary>
        /// 根据每日任务新手助力taskId判断其前置任务的完成状态
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public static bool CheckNewBieHelpTaskPreTaskCompleteStatus(int taskId)
        {
            bool preTaskRewarded = false;
            List<Quest> newbieHelpTask = GetTaskByTaskType(10);
            for (int i = 0; i < newbieHelpTask.Count; i++)
            {
                if (newbieHelpTask[i].Id == taskId && newbieHelpTask[i].Rewarded)
                {
                    preTaskRewarded = true;
                    break;
                }
            }
            return preTaskRewarded;
        }
        /// <summary>
        /// 获取猫耳娘任务数量
        /// </summary>
        /// <returns></returns>
        public static int GetLeftCatModeTaskTimes()
        {
            int catModetimes = 0;
            List<Quest> catModeTask = GetTaskByTaskType(14);
            for (int i = 0; i < catModeTask.Count; i++)
            {
                if (!catModeTask[i].Rewarded)
                {
                    catModetimes += 1;
                }
            }
            return catModetimes;
        }
        /// <summary>
        /// Returns, in list order, the first unrewarded type-14 quest that has no prerequisite or
        /// whose prerequisite (also a type-14 quest) is rewarded; returns null when none qualifies.
        /// </summary>
        public static Quest GetCurrentCatModeTaskCost()
        {
            Quest curCatModeTask = new Quest();
            List<Quest> catModeTask = GetTaskByTaskType(14);
            for (int i = 0; i < catModeTask.Count; i++)
            {
                if (!catModeTask[i].Rewarded)
                {
                    if(catModeTask[i].PreQuestId != 0)
                    {
                        for (int j = 0; j < catModeTask.Count;j++ )
                        {
                            if (catModeTask[j].Id == catModeTask[i].PreQuestId && catModeTask[j].Rewarded)
                            {
                                curCatModeTask = catModeTask[i];
                                return curCatModeTask;
                            }
                        }
                    }
                    else
                    {
                        curCatModeTask = catModeTask[i];
                        return curCatModeTask;
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
