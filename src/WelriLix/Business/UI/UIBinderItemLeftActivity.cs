/*
 * Draws one quest row in a side list and drives its button. UpdateTask refreshes the row only for
 * the quest it was started with. The HaveComPleted setter switches object 7 and the action button
 * that matches the quest's first objective. OnUpdate counts down quests with the interval
 * condition and marks them complete when the time is up. ClickActivityButton either claims a
 * completed quest or jumps to its related panel, storing the quest in TD.obj for that panel.
 */
#region

using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

#endregion

namespace WelriLix.Business.UI
{
    public class UIBinderItemLeftActivity : UIBinder
    {
        /// <summary>
        /// Backing field; set it through HaveComPleted so the row's objects change with it.
        /// </summary>
        private bool _HaveComPleted = false;
        private Quest task;
        /// <summary>
        /// True only for quests whose first objective uses the newbie-help interval condition; it
        /// lets OnUpdate run the countdown.
        /// </summary>
        private bool HaveCountDown = false;

        public UIBinderItemLeftActivity(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        private string _TaskName
        {
            set
            {
                onUpdateTxt(3, value);
                onUpdateTxt(6, value);
            }
        }

        private bool HaveComPleted
        {
            get { return _HaveComPleted; }
            // Needs task to be set and to have at least one objective. Interval quests use button
            // 2 and other quests use button 5; in both cases the button shows only while the quest
            // is not complete.
            set
            {
                _HaveComPleted = value;
                onUpdateState_ShowOrHide(7, _HaveComPleted);
                if (task.Objectives.Objectives[0].ConditionEnum == ENUM_CONDITION.ENUM_CONDITION_NEWBIE_HELP_INTERVAL)
                {
                    onUpdateState_ShowOrHide(2, !value);
                    onUpdateState_ShowOrHide(5, false);
                }
                else
                {
                    onUpdateState_ShowOrHide(2, false);
                    onUpdateState_ShowOrHide(5, !value);
                }
            }
        }

        #region 生命周期

        public override void OnStart(object info)
        {
            base.OnStart(info);
            Quest tempTask = info as Quest;
            task = tempTask;
            UpdateTask(tempTask);
        }

        #endregion

        public void UpdateTask(Quest temptask)
        {
            // Updates for other quests are ignored. OnStart sets task before calling this, so the
            // first call always passes.
            if (temptask.Id != task.Id)
            {
                return;
            }
            task = temptask;
            _TaskName = task.Name;
            HaveCountDown = false;
            HaveComPleted = task.Completed;
            if (task.TaskIcon.IndexOf("http") >= 0)
            {
                onUpdateNetImg(1, task.TaskIcon);
            }
            else
            {
                onUpdateImg(1, task.TaskIcon);
            }
            onUpdateTxt(8, DataParserHelper.getMessage(4192));
            if (task.Objectives.Objectives[0].ConditionEnum ==
                ENUM_CONDITION.ENUM_CONDITION_NEWBIE_HELP_INTERVAL)
            {
                HaveCountDown = true;
            }
        }

        public void ClickActivityButton()
        {
            if (HaveComPleted)
            {
                Protocol_activity.CompleteTask(task.Id, task.TaskType);
            }
            else
            {
                // A jump to the activity panel passes RelatedUIValue unchanged. Other panels
                // receive the quest through TD.obj, and a positive value is lowered by one.
                // Example: RelatedUIValue 2 jumps with argument 1, while a negative value stores
                // the quest but does not jump.
                if (task.RelatedUI ==
                    ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ACTIVITY)
                {
                    UIFeatureCommon.JumpTo((int) task.RelatedUI, task.RelatedUIValue);
                }
                else
                {
                    TD.obj["LeftActivity_Task"] = task;
                    if (task.RelatedUIValue == 0)
                    {
                        UIFeatureCommon.JumpTo((int) task.RelatedUI, task.RelatedUIValue);
                    }
                    else if (task.RelatedUIValue > 0)
                    {
                        UIFeatureCommon.JumpTo((int) task.RelatedUI, task.RelatedUIValue - 1);
                    }
                }
            }
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // Runs only for incomplete interval quests and only when a last newbie-task time is
            // stored.
            if ((!HaveComPleted) && (HaveCountDown) && (DataStorage.Instance.my_character_statistic_info.last_newbie_task_time != string.Empty))
            {
                System.DateTime lastTime;

                lastTime = new System.DateTime();
                // If the text does not parse, lastTime stays DateTime.MinValue, the elapsed time
                // is huge, and the quest is marked complete on the first frame.
                System.DateTime.TryParse(DataStorage.Instance.my_character_statistic_info.last_newbie_task_time,
                    out lastTime);

                System.TimeSpan ts = TimeManager.Now.Subtract(lastTime);

                // CompleteValue is the wait in seconds. Example: CompleteValue 600 and 450 s
                // elapsed show GetTimeString(150); at 600 s or more the row switches to completed
                // and the countdown stops.
                if ((ts.TotalSeconds - task.CompleteValue) >= 0)
                {
                    HaveComPleted = (true);
                }
                else
                {
                    onUpdateTxt(4,
                        UIFeatureCommon.GetTimeString(task.CompleteValue - (int)ts.TotalSeconds));
                }
            }
        }
    }
}
