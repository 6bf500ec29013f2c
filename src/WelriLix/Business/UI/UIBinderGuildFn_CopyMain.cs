/*
 * Drives the guild copy chapter screen: OnStart registers two red-dot keys and sends a
 * stage-progress request, while the public Init fills the title, the sorted stage list and the
 * remaining-attempts text from stored guild and daily data. Init also finds the chapter's reward
 * task and decides whether the chest marker in slot 4 shows. OpenPreviewPlane hands that task id
 * to the award preview panel through TD.val and subscribes to "Server_CompleteTask", so a
 * successful claim hides the marker. OnEnd removes the red-dot keys and, only if it was added, the
 * subscription.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelriLix.Business.UI
{
    public class UIBinderGuildFn_CopyMain : UIBinder
    {
        public UIBinderGuildFn_CopyMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private string _title { set { onUpdateImg(1, value); } }
        private string _surplus { set { onUpdateTxt(3, value); } }//剩余次数
        private List<guild_stage_config> _stageList { set { onUpdateLst(2, value); } }

        /// <summary>
        /// Red-dot keys; OnStart registers them against this instance in slots 7 and 8, and OnEnd
        /// removes them with the same slots.
        /// </summary>
        string _ChapterNewkey = "51";
        string _AwardNewkey = "52";
        /// <summary>
        /// Reward task of the current chapter; it stays 0 when no chapter task matches, which
        /// disables the chest preview.
        /// </summary>
        int taskid;
        /// <summary>
        /// Guards against registering onAwardChest twice when the preview is opened more than once.
        /// </summary>
        bool awardListening;
        List<dailyrefresh_config> freeConfigs = new List<dailyrefresh_config>();
        public override void OnStart()
        {
            base.OnStart();

            UIFeatureNew.instance.Add(_ChapterNewkey, insID, 7);
            UIFeatureNew.instance.Add(_AwardNewkey, insID, 8);

            onUpdateName(5, DataParserHelper.getMessage(4314));
            onUpdateName(6, DataParserHelper.getMessage(4911));

            // OnStart only sends the request; Init, which reads the stored guild data, is a
            // separate public entry point.
            Protocol_guild.GuildStageGetProgress();
        }

        List<task_config> taskList;
        List<guild_stage_config> list;
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void Init()
        {
            //找到最近挑战的帮会成员
            var guildMemeberStage = DataStorage.Instance.my_guild_member_stage_info_arr.OrderByDescending(i => i.last_refresh_time).ToList();

            // Falls back to chapter 1 when no chapter id was stored under
            // "ChapterID_GuildFn_CopyMain".
            int chapter_id = 1;
            if (TD.val.ContainsKey("ChapterID_GuildFn_CopyMain"))
            {
                chapter_id = (int)TD.val["ChapterID_GuildFn_CopyMain"];
            }
            //标题
            _title = UIFeatureGuild.GetGuildCopyChapterName(chapter_id);
            //关卡信息
            list = UIFeatureGuild.GetGuildCopyStage(chapter_id);
            // The list is sorted by id only for display; the field keeps the unsorted order.
            _stageList = list.OrderBy(i => i.id).ToList();

            taskList = UIFeatureGuild.GetTaskList(ENUM_TASK_TYPE.ENUM_TASK_TYPE_GUILD_STAGE_CHAPTER);
            // With several tasks for the same chapter, the last match in the list wins.
            for (int i = 0; i < taskList.Count; i++)
            {
                if (taskList[i].condition_num == chapter_id)
                {
                    taskid = taskList[i].id;
                }
            }

            // The chest marker is hidden first and shown only when every check below passes.
            onUpdateState(4, UIStateType.Hide);
            if (taskid > 0 && !UIFeatureGuild.CheckTaskIsComplete(taskid))//是否解锁
            {
                //开过的要比帮会进入时间早，晚的话就是下一轮
                var pass = DataStorage.Instance.my_guild_chapter_info_arr.Find(i => i.chapter == chapter_id);
                var myGD = UIFeatureGuild.GetMyGuildDetail();
                // Empty clear or enter times skip DateTime.Parse, leaving the marker hidden.
                if (pass != null && pass.clear_time != string.Empty && myGD.enter_time != string.Empty)
                {
                    bool IsOutDate = !UIFeatureCommon.isOutDate(DateTime.Parse(pass.clear_time), DateTime.Parse(myGD.enter_time));
                    float value = UIFeatureGuild.GetChapterProgress(chapter_id);
                    if (IsOutDate)
                    {
                        onUpdateState(4, UIStateType.Show);
                    }
                }
            }

            //剩余次数
            int vip = DataStorage.Instance.my_character_info.is_vip;
            freeConfigs.Clear();
            foreach (var idx in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (idx.module == (int)ENUM_DAILY_REFRESH.ENUM_DAILY_REFRESH_GUILD_STAGE && idx.is_vip == vip)
                {
                    freeConfigs.Add(idx);
                }
            }
            int surplus = 0;
            int total = 0;
            // Attempts come from the first config matching the guild-stage module and the player's
            // VIP flag; with none, both counts stay 0. Example: num 5 and guild_stage_count 2 give
            // surplus 3, shown as %num1% 3 and %num2% 5.
            if (freeConfigs.Count > 0)
            {
                total = freeConfigs.First().num;
                surplus = total - DataStorage.Instance.my_character_daily_info.guild_stage_count;
            }
            int resetNum = EnumConditionHelper.getValueFromEnum((int)EnumConditionIndex.GUILD_ATTACK_ENTER);
            string str = DataParserHelper.getMessage(3003);
            str = str.Replace("%num1%", surplus.ToString());
            str = str.Replace("%num2%", total.ToString());
            str = str.Replace("%num3%", resetNum.ToString());
            _surplus = str;
            // Stores the remaining count in shared state for the stage detail panel under
            // "surplus_GuildInfo_CopyMainStageDetail".
            TD.val["surplus_GuildInfo_CopyMainStageDetail"] = surplus;

            onShowChapterResetDialog();
        }

        //开宝箱预览
        public void OpenPreviewPlane()
        {
            // Without a chapter task the preview never opens and no listener is added.
            if (taskid > 0)
            {
                TD.val["Guild_Chapter_Award_Taskid"] = taskid;
                UIHub.instance.LoadUI(UIPanelType.GuildInfo_ChapterAwardPreview);

                if (!awardListening)
                {
                    awardListening = true;
                    UINotifyMgr.Register<int>(onAwardChest, "Server_CompleteTask");
                }
            }
        }

        public void onAwardChest(int errorCode)
        {
            // Only error code 0 hides the chest marker; any other code leaves it as it was.
            if (errorCode == 0)
            {
                onUpdateState(4, UIStateType.Hide);
            }
        }

        public void onShowChapterResetDialog()
        {
            UIFeatureGuild.ShowChapterResetDialog();
        }

        //卸载ui
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_ChapterNewkey, insID, 7);
            UIFeatureNew.instance.Remove(_AwardNewkey, insID, 8);
            // Removing only when registered keeps OnEnd balanced with OpenPreviewPlane.
            if (awardListening)
            {
                UINotifyMgr.Remove<int>(onAwardChest);
            }
        }
    }
}
