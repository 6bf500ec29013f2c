/*
 * Shows the detail of one quest passed in through TD.obj["LeftActivity_Task"]. OnStart reads and
 * then removes that entry, so the hand-off is consumed once. UpdateActivity reloads the quest by
 * id and sets the completed and rewarded flags, whose setters switch the state of buttons 5 and 6.
 * OnUpdate runs a countdown on every update from the stored last newbie task time until
 * CompleteValue seconds have passed, then marks the quest completed. ReceiveAward sends the
 * completion request for the current quest.
 */
using System;
using GameSystem;
using WelriLix;
using WelriLix.Business.UI;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderLeftActivityDetail : UIBinder
    {
        public UIBinderLeftActivityDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {  }
        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(5, DataParserHelper.getMessage((ushort)4015));
            onUpdateTxt(3, DataParserHelper.getMessage((ushort)4421));

            // Without this key, task stays null and neither the name, the awards nor the flags are
            // set.
            if (TD.obj.ContainsKey("LeftActivity_Task"))
            {
                this.task = (Quest)TD.obj["LeftActivity_Task"];
                TD.obj.Remove("LeftActivity_Task");

                onUpdateTxt(1, task.Name);
                onUpdateLst(4, UIFeatureCommon.GetQuestAwardLst(task));
                this.UpdateActivity();
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        public void UpdateActivity()
        {
            // Replaces the stored quest with the current copy looked up by its id, so the flags
            // below reflect fresh state.
            this.task = UIFeatureActivity.GetLeftTaskByTaskId(this.task.Id);

            this.HaveComPleted = this.task.Completed;
            this.HaveReceieved = this.task.Rewarded;

            string time = DataParserHelper.getMessage((ushort)4422);
            // The time text starts at zero here; OnUpdate overwrites it while the quest is not
            // completed.
            time = time.Replace("%time%", "00:00:00");
            onUpdateTxt(2, time);
        }


        private bool _HaveReceieved = false;
        /// <summary>
        /// When true, button 6 is disabled and given one label; when false, it is enabled and given
        /// the other label.
        /// </summary>
        private bool HaveReceieved
        {
            get
            {
                return this._HaveReceieved;
            }
            set
            {
                this._HaveReceieved = value;
                if (this._HaveReceieved)
                {
                    onUpdateState(6, UIStateType.Disable);
                    onUpdateName(6, DataParserHelper.getMessage((ushort)4286));

                }
                else
                {
                    onUpdateName(6, DataParserHelper.getMessage((ushort)4192));
                    onUpdateState(6, UIStateType.Enable);
                }
            }
        }

        private bool _HaveComPleted = false;
        /// <summary>
        /// Completed hides button 5 and shows button 6; not completed does the reverse.
        /// </summary>
        private bool HaveComPleted
        {
            get
            {
                return this._HaveComPleted;
            }
            set
            {
                this._HaveComPleted = value;
                onUpdateState_ShowOrHide(5, !this._HaveComPleted);
                onUpdateState_ShowOrHide(6, this._HaveComPleted);
            }
        }

        Quest task;

        public void ReceiveAward()
        {
            Protocol_activity.CompleteTask(this.task.Id, this.task.TaskType);
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            // The countdown runs only while the quest is not completed and a last newbie task time
            // is stored.
            if (!this.HaveComPleted && DataStorage.Instance.my_character_statistic_info.last_newbie_task_time != string.Empty)
            {
                DateTime lastTime = new DateTime();
                // If parsing fails, lastTime becomes DateTime.MinValue, so the elapsed time is
                // huge and the quest is marked completed at once.
                DateTime.TryParse(DataStorage.Instance.my_character_statistic_info.last_newbie_task_time, out lastTime);

                TimeSpan se = TimeManager.Now.Subtract(lastTime);

                // With a CompleteValue of 3600 and 3000 seconds elapsed, total is -600, so the
                // label shows 600 seconds remaining. At 3600 seconds or more, the quest is marked
                // completed.
                double total = se.TotalSeconds - this.task.CompleteValue;

                if (total >= 0)  //時間有無超過
                {
                    this.HaveComPleted = true;

                    string time = DataParserHelper.getMessage((ushort)4422);
                    time = time.Replace("%time%", "00:00:00");
                    onUpdateTxt(2, time);
                }
                else
                {
                    string a = DataParserHelper.getMessage((ushort)4422);
                    a = a.Replace("%time%", UIFeatureCommon.GetTimeString(this.task.CompleteValue - (int)se.TotalSeconds));
                    onUpdateTxt(2, a);
                }
            }
        }
    }
}
