/*
 * Drives the guild pray panel from stored daily data. OnStart fills static labels, the pray
 * progress bar and the remaining-pray count, then binds every guild_pray_config as a list and
 * calls InitChest. InitChest sorts the pray-progress tasks by threshold and switches four pairs of
 * UI slots from the current progress and the player's task entries. The remaining count is also
 * written under the "Surplus_ItemGuildPray_Type" key, which each UIBinderItemGuildPray_Type row
 * reads to enable or disable its pray button. SelectBtn later sends a CompleteTask request for one
 * of the four sorted tasks.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.Data;
    using WelriLix.Module.UI;
    using System.Collections.Generic;
    using System.Linq;

    public class UIBinderGuildFn_PrayMain : UIBinder
    {
        private int _progressbar;
        private List<guild_pray_config> _pray;
        private List<task_config> taskList;

        public UIBinderGuildFn_PrayMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// Keeps the last value so InitChest can compare progress against task thresholds, and
        /// pushes it to slot 1 against a fixed maximum of 100.
        /// </summary>
        private int Progressbar
        {
            get
            {
                return this._progressbar;
            }
            set
            {
                this._progressbar = value;
                this.onUpdateProgress(1, value, 100);
            }
        }

        private string _speed_num
        {
            set
            {
                this.onUpdateTxt(10, value);
            }
        }

        private string _surplus_num
        {
            set
            {
                this.onUpdateTxt(11, value);
            }
        }

        private List<guild_pray_config> _prayType
        {
            set
            {
                this.onUpdateLst<guild_pray_config>(12, value);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            this.onUpdateName(0x11, DataParserHelper.getMessage(0x133f));
            this.onUpdateName(0x12, DataParserHelper.getMessage(0x10da));
            this.onUpdateTxt(0x13, DataParserHelper.getMessage(0x1340));
            this.onUpdateTxt(20, DataParserHelper.getMessage(0x1341));
            this.onUpdateTxt(0x15, DataParserHelper.getMessage(0x1342));
            this.onUpdateTxt(0x16, DataParserHelper.getMessage(0x1343));
            // Without daily guild info the bar falls back to 0 and the surplus text to a
            // standalone message instead of a prefix plus a number.
            if (DataStorage.Instance.my_guild_daily_info != null)
            {
                guild_daily_info my_guild_daily_info = DataStorage.Instance.my_guild_daily_info;
                this.Progressbar = my_guild_daily_info.pray_progress;
                this._surplus_num = $"{DataParserHelper.getMessage(0x1318)}{my_guild_daily_info.pray_progress}";
            }
            else
            {
                this.Progressbar = 0;
                this._surplus_num = DataParserHelper.getMessage(0x1319);
            }
            // Collects the daily refresh rows for module 0x3f1 whose is_vip equals the player's
            // flag; only the first one is used below.
            int is_vip = DataStorage.Instance.my_character_info.is_vip;
            List<dailyrefresh_config> list = new List<dailyrefresh_config>();
            foreach (dailyrefresh_config config in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if ((config.module == 0x3f1) && (config.is_vip == is_vip))
                {
                    list.Add(config);
                }
            }
            // A nonzero tech value replaces the daily refresh limit. For example, a limit of 3
            // with 1 pray done gives 2; a tech value of 5 with 1 done gives 4. First throws
            // InvalidOperationException if no refresh row matched and the tech value is 0.
            int myGuildTech = UIFeatureGuild.GetMyGuildTech(ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_PRAY_COUNT);
            int guild_pray_count = DataStorage.Instance.my_character_daily_info.guild_pray_count;
            int remaining = 0;
            if (myGuildTech == 0)
            {
                remaining = list.First<dailyrefresh_config>().num - guild_pray_count;
            }
            else
            {
                remaining = myGuildTech - guild_pray_count;
            }
            this._speed_num = $"{DataParserHelper.getMessage(0x131a)}{remaining}";
            // Must be stored before the pray list is bound, because the list rows read this key in
            // their own OnStart to decide whether their pray button is enabled.
            TD.val["Surplus_ItemGuildPray_Type"] = remaining;
            this._pray = new List<guild_pray_config>(PrototypeStorage.Instance.dict_guild_pray_config.Values);
            this._prayType = this._pray;
            this.InitChest();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// Shows the four "not reached" slots (2–5) and hides the "reached" slots (6–9) and the
        /// task slots (13–16), then updates them from progress and the player's task entries.
        /// Indexes 0 to 3 are read, so at least four tasks must be returned.
        /// </summary>
        private void InitChest()
        {
            this.taskList = UIFeatureGuild.GetTaskList(ENUM_TASK_TYPE.ENUM_TASK_TYPE_GUILD_PRAY_PROGRESS);
            // Sorting ascending by condition_num lets the nested checks below stop at the first
            // threshold not reached. For example, with progress 55 and thresholds 20, 40, 60, 80,
            // slots 6 and 7 are shown, while 4 and 5 stay shown.
            this.taskList = this.taskList.OrderBy<task_config, int>(i => i.condition_num).ToList<task_config>();
            this.onUpdateState(2, UIStateType.Show);
            this.onUpdateState(3, UIStateType.Show);
            this.onUpdateState(4, UIStateType.Show);
            this.onUpdateState(5, UIStateType.Show);
            this.onUpdateState(6, UIStateType.Hide);
            this.onUpdateState(7, UIStateType.Hide);
            this.onUpdateState(8, UIStateType.Hide);
            this.onUpdateState(9, UIStateType.Hide);
            this.onUpdateState(13, UIStateType.Hide);
            this.onUpdateState(14, UIStateType.Hide);
            this.onUpdateState(15, UIStateType.Hide);
            this.onUpdateState(0x10, UIStateType.Hide);
            if (this.Progressbar >= this.taskList[0].condition_num)
            {
                this.onUpdateState(6, UIStateType.Show);
                this.onUpdateState(2, UIStateType.Hide);
                if (this.Progressbar >= this.taskList[1].condition_num)
                {
                    this.onUpdateState(7, UIStateType.Show);
                    this.onUpdateState(3, UIStateType.Hide);
                    if (this.Progressbar >= this.taskList[2].condition_num)
                    {
                        this.onUpdateState(8, UIStateType.Show);
                        this.onUpdateState(4, UIStateType.Hide);
                        if (this.Progressbar >= this.taskList[3].condition_num)
                        {
                            this.onUpdateState(9, UIStateType.Show);
                            this.onUpdateState(5, UIStateType.Hide);
                        }
                    }
                }
            }
            // Runs after the threshold pass so that a task present in my_task_info_arr overrides
            // it, hiding both of that task's slots and showing its slot 13 to 16.
            foreach (task_info info in DataStorage.Instance.my_task_info_arr)
            {
                if (info.task_id == this.taskList[0].id)
                {
                    this.onUpdateState(6, UIStateType.Hide);
                    this.onUpdateState(2, UIStateType.Hide);
                    this.onUpdateState(13, UIStateType.Show);
                }
                else if (info.task_id == this.taskList[1].id)
                {
                    this.onUpdateState(7, UIStateType.Hide);
                    this.onUpdateState(3, UIStateType.Hide);
                    this.onUpdateState(14, UIStateType.Show);
                }
                else if (info.task_id == this.taskList[2].id)
                {
                    this.onUpdateState(8, UIStateType.Hide);
                    this.onUpdateState(4, UIStateType.Hide);
                    this.onUpdateState(15, UIStateType.Show);
                }
                else if (info.task_id == this.taskList[3].id)
                {
                    this.onUpdateState(9, UIStateType.Hide);
                    this.onUpdateState(5, UIStateType.Hide);
                    this.onUpdateState(0x10, UIStateType.Show);
                }
            }
        }

        /// <summary>
        /// Index 0 to 3 picks a task from the sorted list built in InitChest, so SelectBtn must run
        /// after OnStart; any other index sends nothing.
        /// </summary>
        public void SelectBtn(int idx)
        {
            switch (idx)
            {
                case 0:
                    Protocol_activity.CompleteTask(this.taskList[0].id, 5);
                    break;

                case 1:
                    Protocol_activity.CompleteTask(this.taskList[1].id, 5);
                    break;

                case 2:
                    Protocol_activity.CompleteTask(this.taskList[2].id, 5);
                    break;

                case 3:
                    Protocol_activity.CompleteTask(this.taskList[3].id, 5);
                    break;
            }
        }
    }
}
