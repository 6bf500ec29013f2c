/*
 * Drives the main activity panel: it lists the activities from UIFeatureActivity, picks one and
 * shows the layout that matches its type_enum. UpdateActivity loads the list and resolves which
 * activity to open, either a pending jump request in TD.val, the last selected id, or the first
 * entry. SelectActivity and SelectMode then hide every layout root and fill only the one for that
 * type: an image, a web view, a task list with a countdown, or the lucky-cat draw. OnUpdate reads
 * the shared currentActivity and HaveExpired fields every frame to keep the countdown text
 * current. DoTask, DoJumpUI and ShowBuyStatus respond to the panel's buttons.
 */
#region

using System;
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;

#endregion

namespace WelriLix.Business.UI
{
    public class UIBinderActivityMain : UIBinder
    {
        /// <summary>
        /// Activity now on screen; SelectActivity sets it. It stays null until the first successful
        /// selection, which is why OnUpdate checks it for null.
        /// </summary>
        private activity_config currentActivity;
        /// <summary>
        /// Keeps its value between UpdateActivity calls, so a refresh reopens the same activity; 0
        /// means nothing has been chosen yet.
        /// </summary>
        private int CurrentActivityId;
        /// <summary>
        /// List returned by UIFeatureActivity.GetActivities and bound to list object 1;
        /// SelectActivity searches it by id.
        /// </summary>
        private List<activity_config> ActivityList;
        /// <summary>
        /// Index in ActivityList of the selected activity, used to move the list focus onto that
        /// row.
        /// </summary>
        private int foucus;
        private List<luckcat_log_info> catloglist = new List<luckcat_log_info>();
        private string CatModeNewKey = "58";
        /// <summary>
        /// Set once the countdown reaches zero so OnUpdate stops recalculating; OnStart and
        /// SelectActivity clear it.
        /// </summary>
        private bool HaveExpired;
        private DateTime lastRefreshTime = DateTime.MinValue;
        private int CurrentCatListNumber = 1;
        /// <summary>
        /// Web view object returned by onUpdateWebView for type 1 activities, kept so that
        /// CloseWebView can destroy it when another type is shown.
        /// </summary>
        private GameObject webView;

        #region 生命周期

        public UIBinderActivityMain(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// Sets only the title (object 46) and resets the per-open state; the activity list is
        /// filled by UpdateActivity.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(46, DataParserHelper.getMessage(4314));
            CurrentCatListNumber = 1;
            HaveExpired = false;
        }

        /// <summary>
        /// Runs the base close handling, then asks UIHub to close this instance by its insID.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Rebuilds the activity list and selects an activity. The list is bound to object 1 before
        /// any selection, so the focus index set afterwards points into rows that already exist.
        /// </summary>
        public void UpdateActivity()
        {
            ActivityList = UIFeatureActivity.GetActivities();
            onUpdateLst(1, ActivityList);
            if (ActivityList.Count != 0)
            {
                // A pending jump target is read once and then removed, so reopening the panel
                // later falls back to the last or first activity instead of jumping again.
                if (TD.val.ContainsKey("Jump_ActivityID"))
                {
                    CurrentActivityId = (int) TD.val["Jump_ActivityID"];
                    TD.val.Remove("Jump_ActivityID");
                }
                // Example: with no jump and no earlier choice, ActivityList ids [12, 15] give
                // CurrentActivityId 12.
                if (CurrentActivityId == 0)
                {
                    CurrentActivityId = ActivityList[0].id;
                }
                SelectActivity(CurrentActivityId);
                // foucus was just set by SelectActivity. If the id is not in the list, foucus
                // keeps its earlier value.
                onUpdateLstFocus(1, foucus);
            }
            else
            {
                // With no activities, the layout roots are hidden and currentActivity is left as
                // it was.
                onUpdateState_ShowOrHide(2, false);
                onUpdateState_ShowOrHide(3, false);
                onUpdateState_ShowOrHide(6, false);
                onUpdateState_ShowOrHide(24, false);
                onUpdateState_ShowOrHide(31, false);
                onUpdateState_ShowOrHide(13, false);
            }
        }

        /// <summary>
        /// Linear search by id; the first match becomes current and its layout is built. If no
        /// entry matches, nothing changes and no layout is rebuilt.
        /// </summary>
        public void SelectActivity(int activityId)
        {
            for (int i = 0; i < ActivityList.Count; i++)
            {
                if (ActivityList[i].id == activityId)
                {
                    foucus = i;
                    currentActivity = ActivityList[i];
                    HaveExpired = false;
                    SelectMode();
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the layout for currentActivity, which must be non-null. Every type-specific root
        /// is hidden first, so only the branch that matches type_enum shows anything. A type_enum
        /// outside the listed values leaves all roots hidden.
        /// </summary>
        public void SelectMode()
        {
            onUpdateState_ShowOrHide(2, false);
            onUpdateState_ShowOrHide(3, false);
            onUpdateState_ShowOrHide(6, false);
            onUpdateState_ShowOrHide(24, false);
            onUpdateState_ShowOrHide(31, false);
            onUpdateState_ShowOrHide(39, false);
            onUpdateState_ShowOrHide(13, false);

            // Type 0 shows the plain image in object 3 and hides action button 5.
            if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType0)
            {
                onUpdateState_ShowOrHide(3, true);
                onUpdateState_ShowOrHide(5, false);
                CloseWebView(insID);
                // Any picurl containing "http" anywhere is loaded as a network image; any other
                // value is treated as a local image path. The same test is used for each image
                // type below.
                if (currentActivity.picurl.IndexOf("http") >= 0)
                {
                    onUpdateNetImg(4, currentActivity.picurl);
                }
                else
                {
                    onUpdateImg(4, currentActivity.picurl);
                }
            }
            else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType1)
            {
                // Type 1 shows root 2 and loads the activity url into a web view there; the
                // created object is kept for later destruction.
                onUpdateState_ShowOrHide(2, true);
                webView = onUpdateWebView(2, currentActivity.url);
            }
            else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType2)
            {
                // Type 2 shows the same image layout as type 0 and also shows button 5 with the
                // activity's func_button_name.
                CloseWebView(insID);
                onUpdateState_ShowOrHide(3, true);
                onUpdateState_ShowOrHide(5, true);
                if (currentActivity.picurl.IndexOf("http") >= 0)
                {
                    onUpdateNetImg(4, currentActivity.picurl);
                }
                else
                {
                    onUpdateImg(4, currentActivity.picurl);
                }
                onUpdateName(5, currentActivity.func_button_name);
            }
            else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType3)
            {
                // Type 3 is a task layout: image 7, description 47, action button 8, countdown 9
                // and 11, and task list 12. Types 4, 5 and 6 repeat this with their own object
                // ids.
                CloseWebView(insID);
                onUpdateState_ShowOrHide(6, true);
                if (currentActivity.picurl.IndexOf("http") >= 0)
                {
                    onUpdateNetImg(7, currentActivity.picurl);
                }
                else
                {
                    onUpdateImg(7, currentActivity.picurl);
                }
                onUpdateTxt(47, currentActivity.description);
                onUpdateName(8, currentActivity.func_button_name);
                // The action button shows only when its name is neither empty nor "0" and the
                // condition string passes DataGetHelper.CheckConditionString.
                onUpdateState_ShowOrHide(8,
                    (currentActivity.func_button_name != string.Empty) && (currentActivity.func_button_name != "0") &&
                    (DataGetHelper.CheckConditionString(currentActivity.func_button_condition) == true));
                // The countdown object shows for any nonzero use_count_down, but OnUpdate
                // refreshes the text only for modes 1 and 2.
                if (currentActivity.use_count_down != 0)
                {
                    onUpdateState_ShowOrHide(9, true);
                }
                else
                {
                    onUpdateState_ShowOrHide(9, false);
                }

                // Zero placeholder text: four "0" digits, each followed by a localized message,
                // shown until OnUpdate writes the remaining time.
                onUpdateTxt(11, "0" + DataParserHelper.getMessage(4185) + "0" + DataParserHelper.getMessage(4426) + "0" +
                                DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                onUpdateTxt(10, DataParserHelper.getMessage(4424));
                // The tasks are fetched by task_filter and bound to list 12; UpdateTaskListPos
                // then focuses the first task with a pending tip.
                List<Quest> tempTasks = UIFeatureActivity.GetTaskByTaskType(currentActivity.task_filter);
                onUpdateLst(12, tempTasks);
                UpdateTaskListPos(12, tempTasks);
            }
            else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType4)
            {
                // Type 4 uses root 24, image 25, description 48, button 26, countdown 27, 28 and
                // 29, and task list 30.
                CloseWebView(insID);
                onUpdateState_ShowOrHide(24, true);
                if (currentActivity.picurl.IndexOf("http") >= 0)
                {
                    onUpdateNetImg(25, currentActivity.picurl);
                }
                else
                {
                    onUpdateImg(25, currentActivity.picurl);
                }
                onUpdateTxt(48, currentActivity.description);
                onUpdateName(26, currentActivity.func_button_name);
                onUpdateState_ShowOrHide(26,
                    (currentActivity.func_button_name != string.Empty) && (currentActivity.func_button_name != "0") &&
                    (DataGetHelper.CheckConditionString(currentActivity.func_button_condition) == true));
                if (currentActivity.use_count_down != 0)
                {
                    onUpdateState_ShowOrHide(27, true);
                }
                else
                {
                    onUpdateState_ShowOrHide(27, false);
                }
                onUpdateTxt(29, "0" + DataParserHelper.getMessage(4185) + "0" + DataParserHelper.getMessage(4426) + "0" +
                                DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                onUpdateTxt(28, DataParserHelper.getMessage(4424));
                List<Quest> tempTasks = UIFeatureActivity.GetTaskByTaskType(currentActivity.task_filter);
                onUpdateLst(30, tempTasks);
                UpdateTaskListPos(30, tempTasks);
            }
            else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType5)
            {
                // Type 5 uses root 31, image 32, description 49, button 33, countdown 34, 35 and
                // 36, and task list 37.
                CloseWebView(insID);
                onUpdateState_ShowOrHide(31, true);
                if (currentActivity.picurl.IndexOf("http") >= 0)
                {
                    onUpdateNetImg(32, currentActivity.picurl);
                }
                else
                {
                    onUpdateImg(32, currentActivity.picurl);
                }
                onUpdateTxt(49, currentActivity.description);
                onUpdateName(33, currentActivity.func_button_name);
                onUpdateState_ShowOrHide(33,
                    (currentActivity.func_button_name != string.Empty) && (currentActivity.func_button_name != "0") &&
                    (DataGetHelper.CheckConditionString(currentActivity.func_button_condition) == true));
                if (currentActivity.use_count_down != 0)
                {
                    onUpdateState_ShowOrHide(34, true);
                }
                else
                {
                    onUpdateState_ShowOrHide(34, false);
                }
                onUpdateTxt(36, "0" + DataParserHelper.getMessage(4185) + "0" + DataParserHelper.getMessage(4426) + "0" +
                                DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                onUpdateTxt(35, DataParserHelper.getMessage(4424));
                List<Quest> tempTasks = UIFeatureActivity.GetTaskByTaskType(currentActivity.task_filter);
                onUpdateLst(37, tempTasks);
                UpdateTaskListPos(37, tempTasks);
            }
            else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType6)
            {
                // Type 6 uses root 39, image 40, description 50, button 41, countdown 42, 43 and
                // 44, and task list 45.
                CloseWebView(insID);
                onUpdateState_ShowOrHide(39, true);
                if (currentActivity.picurl.IndexOf("http") >= 0)
                {
                    onUpdateNetImg(40, currentActivity.picurl);
                }
                else
                {
                    onUpdateImg(40, currentActivity.picurl);
                }
                onUpdateTxt(50, currentActivity.description);
                onUpdateName(41, currentActivity.func_button_name);
                onUpdateState_ShowOrHide(41,
                    (currentActivity.func_button_name != string.Empty) && (currentActivity.func_button_name != "0") &&
                    (DataGetHelper.CheckConditionString(currentActivity.func_button_condition) == true));
                if (currentActivity.use_count_down != 0)
                {
                    onUpdateState_ShowOrHide(42, true);
                }
                else
                {
                    onUpdateState_ShowOrHide(42, false);
                }
                onUpdateTxt(44, "0" + DataParserHelper.getMessage(4185) + "0" + DataParserHelper.getMessage(4426) + "0" +
                                DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                onUpdateTxt(43, DataParserHelper.getMessage(4424));
                List<Quest> tempTasks = UIFeatureActivity.GetTaskByTaskType(currentActivity.task_filter);
                onUpdateLst(45, tempTasks);
                UpdateTaskListPos(45, tempTasks);
            }
            else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType7)
            {
                // Type 7 is the lucky-cat layout: image 14, fixed texts, the current diamond
                // balance in 20, the next task's cost, and the log roll in 19.
                CloseWebView(insID);
                onUpdateState_ShowOrHide(13, true);
                if (currentActivity.picurl.IndexOf("http") >= 0)
                {
                    onUpdateNetImg(14, currentActivity.picurl);
                }
                else
                {
                    onUpdateImg(14, currentActivity.picurl);
                }
                onUpdateTxt(17, DataParserHelper.getMessage(4418));
                onUpdateTxt(51, DataParserHelper.getMessage(10022));
                // The diamond balance is written only when this layout is built;
                // UpdateCompleteTask rebuilds the layout to refresh it.
                onUpdateTxt(20, CurrencyManager.Instance.GetCurrency(CurrencyType.Diamond).Stack.ToString());
                onUpdateTxt(18, currentActivity.description);
                onUpdateName(15, DataParserHelper.getMessage(4425));
                // Registers the "58" new-mark for this instance on object 52; OnEnd removes the
                // same registration.
                UIFeatureNew.instance.Add(CatModeNewKey, insID, 52);
                string taskTips = DataParserHelper.getMessage(4420);
                // With a pending task, its CompleteValue is shown as the cost in 22 and button 15
                // is enabled; with none, the cost fields are cleared and the button is disabled.
                Quest catModeTask = UIFeatureActivity.GetCurrentCatModeTaskCost();
                if (catModeTask != null)
                {
                    onUpdateState_ShowOrHide(23, true);
                    onUpdateTxt(16, taskTips);
                    onUpdateTxt(22, catModeTask.CompleteValue.ToString());
                    onUpdateState(15, UIStateType.Enable);
                }
                else
                {
                    onUpdateTxt(16, string.Empty);
                    onUpdateTxt(22, string.Empty);
                    onUpdateState_ShowOrHide(23, false);
                    onUpdateState(15, UIStateType.Disable);
                }
                // The log roll is filled last, from the stored lucky-cat log array.
                GetCatLogInfo();
            }
        }

        /// <summary>
        /// Moves the focus of list ObjId to the first task that has a tip. task_filter 10, 11, 12
        /// and 13 map to tip keys "46", "47", "48" and "50". A row is checked only when the group
        /// key's tip value is above 0. Example: filter 11, task ids [701, 702], tip "47" = 1 and
        /// "47_702" = 1 give focus on index 1. Other filters leave the focus unchanged.
        /// </summary>
        public void UpdateTaskListPos(int ObjId, List<Quest> TaskList)
        {
            int go = 0;
            if (currentActivity.task_filter == 10)
            {
                go = UIFeatureTips.getTipsValue("46");
                if (go > 0)
                {
                    for (int i = 0; i < TaskList.Count; i++)
                    {
                        if (
                            UIFeatureTips.getTipsValue("46_" + TaskList[i].Id.ToString()) > 0)
                        {
                            onUpdateLstFocus(ObjId, i);
                            break;
                        }
                    }
                }
            }
            else if (currentActivity.task_filter == 11)
            {
                go = UIFeatureTips.getTipsValue("47");
                if (go > 0)
                {
                    for (int i = 0; i < TaskList.Count; i++)
                    {
                        if (
                            UIFeatureTips.getTipsValue("47_" + TaskList[i].Id.ToString()) > 0)
                        {
                            onUpdateLstFocus(ObjId, i);
                            break;
                        }
                    }
                }
            }
            else if (currentActivity.task_filter == 12)
            {
                go = UIFeatureTips.getTipsValue("48");
                if (go > 0)
                {
                    for (int i = 0; i < TaskList.Count; i++)
                    {
                        if (
                            UIFeatureTips.getTipsValue("48_" + TaskList[i].Id.ToString()) > 0)
                        {
                            onUpdateLstFocus(ObjId, i);
                            break;
                        }
                    }
                }
            }
            else if (currentActivity.task_filter == 13)
            {
                go = UIFeatureTips.getTipsValue("50");
                if (go > 0)
                {
                    for (int i = 0; i < TaskList.Count; i++)
                    {
                        if (
                            UIFeatureTips.getTipsValue("50_" + TaskList[i].Id.ToString()) >
                            0)
                        {
                            onUpdateLstFocus(ObjId, i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After a task completes, only the type 7 layout is rebuilt, so its balance, cost and
        /// button state show the new values; other types are left alone.
        /// </summary>
        public void UpdateCompleteTask()
        {
            if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType7)
            {
                SelectMode();
            }
        }

        /// <summary>
        /// Binds the stored lucky-cat log array to the rolling list 19; UIBinderItemActivityTxt
        /// draws each entry.
        /// </summary>
        public void GetCatLogInfo()
        {
            onUpdateLoopRoll(19, DataStorage.Instance.my_luckcat_log_info_arr);
        }

        /// <summary>
        /// ui_panel_arg 0 is passed as is, and a positive value is lowered by one before the jump.
        /// Example: ui_panel_arg 3 jumps with argument 2. A negative value does nothing.
        /// </summary>
        public void DoJumpUI()
        {
            if (currentActivity.ui_panel_arg == 0)
            {
                UIFeatureCommon.JumpTo((int) currentActivity.ui_panel, currentActivity.ui_panel_arg);
            }
            else if (currentActivity.ui_panel_arg > 0)
            {
                UIFeatureCommon.JumpTo((int) currentActivity.ui_panel, currentActivity.ui_panel_arg - 1);
            }
        }

        /// <summary>
        /// Spends diamonds on the current lucky-cat task. This needs remaining tries and a balance
        /// that covers the cost.
        /// </summary>
        public void DoTask()
        {
            // The remaining-tries check comes first; with no tries left, a tip message and the
            // fail sound are shown and the cost is not checked.
            if (UIFeatureActivity.GetLeftCatModeTaskTimes() > 0)
            {
                Quest task = UIFeatureActivity.GetCurrentCatModeTaskCost();
                // With tries left but no current task, nothing happens.
                if (task != null)
                {
                    // CompleteValue is compared with the diamond stack as the draw's cost.
                    // Example: a stack of 120 and a cost of 100 send the request; a stack of 80
                    // does not.
                    if (
                        CurrencyManager.Instance.GetCurrency(CurrencyType.Diamond).Stack >=
                        task.CompleteValue)
                    {
                        Protocol_activity.CompleteTask(task.Id, task.TaskType);
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TASK_REWARD);
                    }
                    else
                    {
                        // When the balance is too low, the shortfall is passed to
                        // UIFeatureCommon.CheckCostMoneyEnough with currency id 2 and the fail
                        // sound plays.
                        UIFeatureCommon.CheckCostMoneyEnough(2, task.CompleteValue);
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    }
                }
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4430));
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// Reacts to a purchase result only when the current activity's task_filter is 10; for
        /// other filters this method does nothing.
        /// </summary>
        public void ShowBuyStatus(int errorCode)
        {
            // The visibility of button 33 is set again with the same name and condition test used
            // when the layout is built.
            if (currentActivity.task_filter == 10)
            {
                onUpdateState_ShowOrHide(33,
                    (currentActivity.func_button_name != string.Empty) && (currentActivity.func_button_name != "0") &&
                    (DataGetHelper.CheckConditionString(currentActivity.func_button_condition) == true));
                // errorCode 0 is treated as success, and any other value gets the failure message;
                // both dialogs have a single confirm button.
                if (errorCode == 0)
                {
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4410),
                        new Dictionary<UIEnum_CheckDlgBtnType, string>
                        {
                            {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}
                        }, null);
                }
                else
                {
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4431),
                        new Dictionary<UIEnum_CheckDlgBtnType, string>
                        {
                            {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}
                        }, null);
                }
            }
        }

        #endregion

        /// <summary>
        /// Counts down each frame for types 3 to 6. Mode 1 measures from character creation plus
        /// count_down minutes; mode 2 uses the activity's expiretime. Once expired, HaveExpired
        /// stops further updates, and OnStart or selecting an activity resets it.
        /// </summary>
        public override void OnUpdate()
        {
            base.OnUpdate();
            // Mode 1 measures from character creation. Example: create_time 10:00 and count_down
            // 90 give a target of 11:30, so at 11:00 the text shows 1800 seconds formatted by
            // GetTimeChString.
            if ((currentActivity != null) && (currentActivity.use_count_down == 1) && (HaveExpired == false))
            {
                if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType3)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    // If create_time does not parse, TryParse leaves DateTime.MinValue, so the
                    // target is far in the past and the countdown ends on the first frame.
                    DateTime.TryParse(DataStorage.Instance.my_character_info.create_time, out tempDateTime1);
                    DateTime tempDateTime2 = tempDateTime1.AddMinutes(currentActivity.count_down);
                    // Once the target is not after now, HaveExpired is set without writing the
                    // text, so the last value written stays on screen.
                    if (tempDateTime2.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime2.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(11, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(11, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
                else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType4)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    DateTime.TryParse(DataStorage.Instance.my_character_info.create_time, out tempDateTime1);
                    DateTime tempDateTime2 = tempDateTime1.AddMinutes(currentActivity.count_down);
                    if (tempDateTime2.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime2.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(29, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(29, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
                else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType5)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    DateTime.TryParse(DataStorage.Instance.my_character_info.create_time, out tempDateTime1);
                    DateTime tempDateTime2 = tempDateTime1.AddMinutes(currentActivity.count_down);
                    if (tempDateTime2.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime2.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(36, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(36, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
                else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType6)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    DateTime.TryParse(DataStorage.Instance.my_character_info.create_time, out tempDateTime1);
                    DateTime tempDateTime2 = tempDateTime1.AddMinutes(currentActivity.count_down);
                    if (tempDateTime2.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime2.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(44, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(44, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
            }
            else if ((currentActivity != null) && (currentActivity.use_count_down == 2) && (HaveExpired == false))
            {
                if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType3)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    // Mode 2 counts down to the activity's own expiretime. An unparsable value
                    // gives DateTime.MinValue and ends the countdown at once.
                    DateTime.TryParse(currentActivity.expiretime, out tempDateTime1);
                    if (tempDateTime1.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime1.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(11, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(11, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
                else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType4)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    DateTime.TryParse(currentActivity.expiretime, out tempDateTime1);
                    if (tempDateTime1.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime1.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(29, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(29, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
                else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType5)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    DateTime.TryParse(currentActivity.expiretime, out tempDateTime1);
                    if (tempDateTime1.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime1.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(36, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(36, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
                else if (currentActivity.type_enum == (int) ActivityUIType.ActivityUIType6)
                {
                    DateTime tempDateTime1 = DateTime.MinValue;
                    DateTime.TryParse(currentActivity.expiretime, out tempDateTime1);
                    if (tempDateTime1.CompareTo(TimeManager.Now) > 0)
                    {
                        TimeSpan ts = tempDateTime1.Subtract(TimeManager.Now);
                        if ((ts.TotalSeconds > 0))
                        {
                            onUpdateTxt(44, UIFeatureCommon.GetTimeChString((int) ts.TotalSeconds));
                        }
                        else
                        {
                            HaveExpired = true;
                            onUpdateTxt(44, "0" + DataParserHelper.getMessage(4185) + "0" +
                                            DataParserHelper.getMessage(4426) + "0" +
                                            DataParserHelper.getMessage(4427) + "0" + DataParserHelper.getMessage(4428));
                        }
                    }
                    else
                    {
                        HaveExpired = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the one-shot startup mail flag in TD.val if present, and removes the "58"
        /// new-mark registered by the type 7 layout.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            if (TD.val.ContainsKey("StartUpHaveSystemMailToShow"))
            {
                TD.val.Remove("StartUpHaveSystemMailToShow");
            }
            UIFeatureNew.instance.Remove(CatModeNewKey, insID, 52);
        }

        /// <summary>
        /// Destroys the current web view object if there is one. The field is not cleared, so a
        /// later call tests the same reference again.
        /// </summary>
        private void CloseWebView(int insID)
        {
            if (webView != null)
            {
                UnityEngine.Object.Destroy(webView);
            }
        }
    }
}
