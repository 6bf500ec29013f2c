/*
 * Shows the detail panel for one guild raid stage and handles its challenge and sweep buttons.
 * OnStart reads the stage config from TD.obj and sets two states. The stage state is Progress,
 * Complete or NotOpen, from the guild's progress; the player state is NoDPS, HadDPS or Complete,
 * from the member records. It then fills the texts and reward slots and calls SetBtnStat to hide
 * the buttons that do not apply. FarmBoss and Challenge both pass through
 * CheckCanChallengeOrFarmBoss and then act on the states OnStart set, so they rely on OnStart
 * having run. FarmBoss also leaves a result array in TD.obj for the award panel.
 */
namespace WelriLix.Business.UI
{
    using System.Collections.Generic;
    using System.Linq;
    using GameSystem;
    using WelriLix.Module.Data;
    using WelriLix.Module.UI;

    /// <summary>
    /// Class UIBinderGuildInfo_CopyMainStageDetail.
    /// </summary>
    public class UIBinderGuildInfo_CopyMainStageDetail : UIBinder
    {
        /// <summary>
        /// The progress.
        /// </summary>
        private int progress;

        /// <summary>
        /// The stage_fo.
        /// </summary>
        private guild_stage_info stage_fo;

        /// <summary>
        /// The stage.
        /// </summary>
        private guild_stage_config stage;

        /// <summary>
        /// The DPS_stat.
        /// </summary>
        private Stage_DPS_stat DPS_stat;

        /// <summary>
        /// The count.
        /// </summary>
        private int count;

        /// <summary>
        /// The stat.
        /// </summary>
        private UIBinderItemGuild_CopyMainStage.Stage_stat stat =
            UIBinderItemGuild_CopyMainStage.Stage_stat.Progress;

        /// <summary>
        /// The free configs.
        /// </summary>
        private List<dailyrefresh_config>
            freeConfigs =
                new List<dailyrefresh_config>();

        /// <summary>
        /// Initializes a new instance of the <see cref="UIBinderGuildInfo_CopyMainStageDetail" /> class.
        /// </summary>
        /// <param name="uiPanelType">Type of the UI panel.</param>
        /// <param name="instanceID">instanceID.</param>
        public UIBinderGuildInfo_CopyMainStageDetail(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// 标题
        /// </summary>
        private string _title
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TITLE, value); }
        }

        /// <summary>
        /// 探索地图名称
        /// </summary>
        private string _stageName
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_STAGE_NME, value); }
        }

        /// <summary>
        /// 关卡难度
        /// </summary>
        private string _difficulty
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_DIFFICULTY, value); }
        }

        /// <summary>
        /// Sets the max fighting.关卡最大伤害
        /// </summary>
        /// <value>The max fighting.</value>
        private string _maxFighting
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_MAXFIGHTING, value); }
        }

        /// <summary>
        /// Sets the f award1.一级奖励数值
        /// </summary>
        /// <value>The f award1.</value>
        private string _fAward1
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_FAWARD1, value); }
        }

        /// <summary>
        /// Sets the f award2.
        /// </summary>
        /// <value>The f award2.</value>
        private string _fAward2
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_FAWARD2, value); }
        }

        /// <summary>
        /// Sets the f award3.
        /// </summary>
        /// <value>The f award3.</value>
        private string _fAward3
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_FAWARD3, value); }
        }

        /// <summary>
        /// Sets the f award4.
        /// </summary>
        /// <value>The f award4.</value>
        private string _fAward4
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_FAWARD4, value); }
        }

        /// <summary>
        /// Sets the all award1.二级奖励数值
        /// </summary>
        /// <value>The all award1.</value>
        private string _allAward1
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD1, value); }
        }

        /// <summary>
        /// Sets the all award2.
        /// </summary>
        /// <value>The all award2.</value>
        private string _allAward2
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD2, value); }
        }

        /// <summary>
        /// Sets the all award4.
        /// </summary>
        /// <value>The all award4.</value>
        private string _allAward4
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD4, value); }
        }

        /// <summary>
        /// Sets the all award3.
        /// </summary>
        /// <value>The all award3.</value>
        private string _allAward3
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD3, value); }
        }

        /// <summary>
        /// Gets or sets the progress.关卡探索进度
        /// </summary>
        /// <value>The progress.</value>
        private int _progress
        {
            get { return this.progress; }
            set
            {
                this.progress = value;
                // The bar gets the value against a fixed maximum of 100, so callers pass a whole
                // percent.
                this.onUpdateProgress(
                    EnumGuildInfoCopyMainStageDetail.IMG_SLD,
                    this.progress,
                    100);
            }
        }

        /// <summary>
        /// Sets the percentage.关卡探索进度（百分比显示）
        /// </summary>
        /// <value>The percentage.</value>
        private string _percentage
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_PERCENTAGE, value); } 
        }

        /// <summary>
        /// Sets the img_stge_bg.
        /// </summary>
        /// <value>The img_stge_bg.</value>
        private string _Img_stge_bg
        {
            set { this.onUpdateImg(EnumGuildInfoCopyMainStageDetail.IMG_BG, value); }
        }

        /// <summary>
        /// Raises the start event.OnSart()
        /// </summary>
        public override void OnStart()
        {
            // Labels that do not depend on the stage are set first, so they appear even when no
            // stage is stored.
            base.OnStart();
            this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_AWARD1, DataParserHelper.getMessage(4915));
            this.onUpdateTxt(EnumGuildInfoCopyMainStageDetail.TXT_AWARD2, DataParserHelper.getMessage(4916));
            this.onUpdateName(EnumGuildInfoCopyMainStageDetail.BTN_CHALLENGE_TXT1, DataParserHelper.getMessage(4162));
            this.onUpdateName(EnumGuildInfoCopyMainStageDetail.BTN_CHALLENGE_TXT3, DataParserHelper.getMessage(4156));

            float per = 0;
            // Without this entry nothing more happens: only the fixed labels show, and SetBtnStat
            // is never called, so all button panels keep their layout state.
            if (TD.obj.ContainsKey("obj_GuildInfo_CopyMainStageDetail"))
            {
                // OnStart expects a guild_stage_config here. Its id keys every lookup below.
                this.stage = TD.obj["obj_GuildInfo_CopyMainStageDetail"] as guild_stage_config;
                // Two lookups use the same id. GetStage supplies the name; GetGuildCopyStageSingle
                // supplies the background and the money, activity and contribution figures.
                stage_config db_stage =
                    UIFeatureGuild.GetStage(
                        this.stage.id);
                guild_stage_config db_stage_total =
                    UIFeatureGuild.GetGuildCopyStageSingle(
                        this.stage.id);

                // 章节名
                this._stageName = db_stage.name;

                // 难度
                this._difficulty = DataParserHelper
                    .getMessage(4893)
                    + UIFeatureGuild
                       .GetStagedictfficult(
                            this.stage.id, true);
                // A null result marks the stage NotOpen with an empty bar. Otherwise stat keeps
                // its default of Progress unless the total is reached.
                this.stage_fo = UIFeatureGuild.GetGuildCopyStageInfo(this.stage.id);

                if (this.stage_fo != null)
                {
                    // Turns the guild's points into a percent of the configured total, e.g. 450 of
                    // 1000 gives 45. The bar is then given this percent against 100 as
                    // its maximum.
                    per = ((float)this.stage_fo.stage_prgress * 100) /
                        (float)PrototypeStorage.Instance.s_guild_setting.guild_stage_total_point;
                    // The bar gets the truncated percent, so 45.9 shows as 45 on the bar while the
                    // text keeps 45.9.
                    this._progress = (int)per;
                    // Only an exact match with the total marks Complete. A value below it keeps
                    // the default Progress.
                    if (this.stage_fo.stage_prgress ==
                        PrototypeStorage.Instance.s_guild_setting.guild_stage_total_point)
                    {
                        this.stat = UIBinderItemGuild_CopyMainStage.Stage_stat.Complete;
                    }
                }
                else
                {
                    this.stat = UIBinderItemGuild_CopyMainStage.Stage_stat.NotOpen;

                    this._progress = 0;
                }

                this._Img_stge_bg = db_stage_total.img_bg;
                var stage_member_info =
                    DataStorage.Instance.my_guild_member_stage_info_arr;

                // per stays 0 when there is no stage record, giving "0%". A value like 45 prints
                // "45%", and a fraction prints with all the digits float formatting gives.
                this._percentage = per.ToString() + "%";
                // This placeholder pair stays unless the loop finds this player's own record for
                // the stage.
                this._maxFighting = DataParserHelper.getMessage(4894)
                                  + DataParserHelper.getMessage(3046);
                foreach (guild_member_stage_info memberInfo in stage_member_info)
                {
                    // The first record that matches both this stage and the current character is
                    // used, and the loop stops there.
                    if (memberInfo.stage_id == this.stage.id &&
                        DataManager.my_character_id == memberInfo.character_id)
                    {
                        this._maxFighting = DataParserHelper.getMessage(4894)
                                          + memberInfo.max_damage;
                        // The record is stored for FarmBoss, which turns it into the award panel's
                        // result array.
                        TD.obj["info_GuildInfo_CopyAward"] = memberInfo;
                        // At or above the member threshold the player state is Complete, and below
                        // it HadDPS. If no record matches, DPS_stat keeps its default, NoDPS.
                        if (memberInfo.stage_point >=
                            PrototypeStorage.Instance.s_guild_setting.guild_stage_member_point)
                        {
                            this.DPS_stat = Stage_DPS_stat.Complete;
                        }
                        else
                        {
                            this.DPS_stat = Stage_DPS_stat.HadDPS;
                        }

                        break;
                    }
                }

                // 解析自由挑战概率掉落道具
                List<id_and_num> nums = DataParserHelper
                   .getIdAndNumsFromString(
                        this.stage.loot);
                // Only the first loot entry's count is shown, so the loot string must parse to at
                // least one entry.
                this._fAward1 = DataParserHelper
                    .getMessage(
                        4357)
                    + nums[0].num;
                // _fAward2 to _fAward4 come from the guild stage record, not from the loot string,
                // each prefixed with the same message.
                this._fAward2 = DataParserHelper
                    .getMessage(
                        4357)
                    + db_stage_total.guild_money;
                this._fAward3 = DataParserHelper
                    .getMessage(
                        4357)
                    + db_stage_total.activity;
                this._fAward4 = DataParserHelper
                    .getMessage(
                        4357)
                    + db_stage_total.contribution;
                // All four all-award slots are hidden first. The mail loop below shows only as
                // many as it fills.
                this.onUpdateState(
                    EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD1,
                    UIStateType.Hide);
                this.onUpdateState(
                    EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD2,
                    UIStateType.Hide);
                this.onUpdateState(
                    EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD3,
                    UIStateType.Hide);
                this.onUpdateState(
                    EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD4,
                    UIStateType.Hide);

                // 解析首通固定奖励道具
                foreach (var mailConfig in PrototypeStorage.Instance.dict_mail_config.Values)
                {
                    // Only the first mail config whose id equals the stage's mail id is used.
                    if (mailConfig.id == this.stage.mail)
                    {
                        List<id_and_num> awards = DataParserHelper
                            .getIdAndNumsFromString(
                                mailConfig.attachment);
                        int index = 1;  // 4奖励锁定
                        foreach (id_and_num temp in awards)
                        {
                            // Attachments with an unknown item id are skipped without using up a
                            // slot, so index counts known items only. A fifth known item matches
                            // no case and is not shown.
                            if (PrototypeStorage.Instance.dict_item_config.ContainsKey(temp.id))
                            {
                                item_config
                                    item_db =
                                        PrototypeStorage.Instance.dict_item_config[temp.id];
                                switch (index)  // 查看掉落奖励的个数
                                {
                                    case 1:
                                        // Each filled slot gets its count text and the item's
                                        // icon, and only then is made visible.
                                        this._allAward1 =
                                            DataParserHelper.getMessage(4357) + temp.num;
                                        this.onUpdateImg(
                                            EnumGuildInfoCopyMainStageDetail.ICON_ALLAward1,
                                            item_db.icon);
                                        this.onUpdateState(
                                            EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD1,
                                            UIStateType.Show);
                                        break;
                                    case 2:
                                        this._allAward2 =
                                            DataParserHelper.getMessage(4357) + temp.num;
                                        this.onUpdateImg(
                                            EnumGuildInfoCopyMainStageDetail.ICON_ALLAward2,
                                            item_db.icon);
                                        this.onUpdateState(
                                            EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD2,
                                            UIStateType.Show);
                                        break;
                                    case 3:
                                        this._allAward3 =
                                            DataParserHelper.getMessage(4357) + temp.num;
                                        this.onUpdateImg(
                                            EnumGuildInfoCopyMainStageDetail.ICON_ALLAWARD3,
                                            item_db.icon);
                                        this.onUpdateState(
                                            EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD3,
                                            UIStateType.Show);
                                        break;
                                    case 4:
                                        this._allAward4 =
                                            DataParserHelper.getMessage(4357) + temp.num;
                                        this.onUpdateImg(
                                            EnumGuildInfoCopyMainStageDetail.ICON_ALLAWARD4,
                                            item_db.icon);
                                        this.onUpdateState(
                                            EnumGuildInfoCopyMainStageDetail.TXT_ALLAWARD4,
                                            UIStateType.Show);
                                        break;
                                }

                                index++;
                            }
                        }

                        break;
                    }
                }

                // If the value is missing, count keeps 0.
                if (TD.val.ContainsKey("surplus_GuildInfo_CopyMainStageDetail"))
                {
                    this.count = (int)TD.val["surplus_GuildInfo_CopyMainStageDetail"];
                }

                // SetBtnStat runs last because it reads stat and DPS_stat, which are settled
                // above.
                this.SetBtnStat();
            }
        }

        /// <summary>
        /// Raises the btn close event.OnBtnClose()
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }
        #region 扫荡boss
        /// <summary>
        /// Farms the boss.扫荡boss GetBtn()
        /// </summary>
        public void FarmBoss()
        {
            // The default button sound is turned off, so this method plays its own success or fail
            // sound on every path.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (!this.CheckCanChallengeOrFarmBoss(false))
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                return;
            }

            // check becomes true only when a sweep request is actually sent, and it picks the
            // sound at the end.
            bool check = false;
            switch (this.stat)
            {
                case UIBinderItemGuild_CopyMainStage.Stage_stat.Progress:
                    // A sweep needs the player state to be Complete. HadDPS or NoDPS shows a
                    // message and sends nothing.
                    if (this.DPS_stat == Stage_DPS_stat.Complete)
                    {
                        // The sweep request goes out before the result array is written.
                        Protocol_character.FarmBoss(
                            this.stage.id, 1);
                        check = true;
                        // The array is written only when OnStart stored this player's record.
                        // Since DPS_stat is Complete only when that record was found for this
                        // stage, the info read here belongs to this stage.
                        if (TD.obj.ContainsKey("info_GuildInfo_CopyAward"))
                        {
                            guild_member_stage_info info =
                                (guild_member_stage_info)
                                TD.obj["info_GuildInfo_CopyAward"];

                            // Element 2 is 1, which makes the award panel show button group 3.
                            // Element 3 is stage_point, which that panel divides by 100: a
                            // stage_point of 4500 shows as 45.
                            int[] result_info =
                                new int[4] { this.stage.id, info.max_damage, 1, info.stage_point };

                            TD.obj["GuildRaid_result_info"] = result_info;
                        }
                    }
                    else
                    {
                        UIHudText_ValsChangeTip
                            .instance
                            .Show(
                                DataParserHelper
                                    .getMessage(3006), 400); // 探索未结束
                    }

                    break;
                // A Complete or NotOpen stage only shows a message. check stays false, so the fail
                // sound plays.
                case UIBinderItemGuild_CopyMainStage.Stage_stat.Complete:
                    UIHudText_ValsChangeTip
                .instance
                .Show(
                DataParserHelper.getMessage(3004), 400);  // 此探索地图已完成
                    break;
                case UIBinderItemGuild_CopyMainStage.Stage_stat.NotOpen:
                    UIHudText_ValsChangeTip
                        .instance
                        .Show(
                            DataParserHelper
                            .getMessage(
                                3005),
                            400);  // 未开启
                    break;
            }

            if (check)
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// Res the farm boss.
        /// </summary>
        public void ReFarmBoss()
        {
            // Only closes the panel, through the same path as the close button.
            this.OnBtnClose();
        }
        #endregion


        /// <summary>
        /// Challenges this instance.挑战探索boss
        /// </summary>
        public void Challenge()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (!this.CheckCanChallengeOrFarmBoss(true))
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                return;
            }

            // Unlike FarmBoss, a Progress stage can be challenged whatever DPS_stat holds.
            switch (this.stat)
            {
                case UIBinderItemGuild_CopyMainStage.Stage_stat.Progress:
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                    // The jump broadcast goes out first. Then this panel, the copy main panel and
                    // the guild main panel are closed, and only then is the next game mode set to
                    // GuildRaid for this stage.
                    UINotifyMgr.Broadcast("u2u_jump-to-mainmenu", 2);
                    this.OnBtnClose();
                    UIHub.instance.CloseUI(UIPanelType.GuildFn_CopyMain);
                    UIHub.instance.CloseUI(UIPanelType.GuildMain);
                    GameManager.Instance.SetNextGameMode(
                        GameModeType.GuildRaid, this.stage.id, 0, string.Empty);  // 进行挑战
                    break;
                case UIBinderItemGuild_CopyMainStage.Stage_stat.Complete:
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHudText_ValsChangeTip
                .instance
                .Show(
                DataParserHelper.getMessage(3004), 400);  // 此探索地图已完成
                    break;
                case UIBinderItemGuild_CopyMainStage.Stage_stat.NotOpen:
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHudText_ValsChangeTip
                        .instance
                        .Show(
                            DataParserHelper
                            .getMessage(
                                3005),
                            400);  // 未开启
                    break;
            }
        }

        /// <summary>
        /// Res the challenge.
        /// </summary>
        public void ReChallenge()
        {
        }

        /// <summary>
        /// Checks the can challenge or farm boss.
        /// </summary>
        /// <param name="isChallenge">if set to <c>true</c> [is challenge].</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public bool CheckCanChallengeOrFarmBoss(
            bool isChallenge)
        {
            // Any action is refused while the current game mode is already GuildRaid.
            if (GameRoot.Instance.CurrentGameMode.ModeType == GameModeType.GuildRaid)
            {
                UIHudText_ValsChangeTip
                .instance
                .Show(
                DataParserHelper.getMessage(3015), 400);   // 正在探索
                return false;
            }

            int is_vip = DataStorage.Instance.my_character_info.is_vip;

            // total starts at -2. With no matching refresh config, any count of 0 or more gives
            // total - rCount of -2 or less, so the action is refused.
            int total = -2;
            // The list is rebuilt on every call, holding refresh configs for the guild raid count
            // module whose is_vip equals the player's.
            this.freeConfigs.Clear();
            foreach (dailyrefresh_config item in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (item.module == (int)ConditionType.ENUM_CONDITION_TYPE_GUILD_RAID_COUNT
                    && item.is_vip == is_vip)
                {
                    this.freeConfigs.Add(item);
                }
            }

            // When several configs match, only the first one enumerated sets the allowance.
            if (this.freeConfigs.Count > 0)
            {
                total = this.freeConfigs.First().num;
            }

            // 已经探索的次数
            int rCount = DataGetHelper
                .GetConditionValue((int)ConditionType.ENUM_CONDITION_TYPE_GUILD_RAID_COUNT);

            // 已经扫荡的次数
            int fCount = DataGetHelper
                .GetConditionValue((int)ConditionType.ENUM_CONDITION_TYPE_GUILD_RAID_FARM_COUNT);

            // The action is refused when there are no challenge attempts left, whatever the sweep
            // count. The isChallenge flag does not change the result.
            if ((total - rCount) <= 0)
            {
                UIHudText_ValsChangeTip
                .instance
                .Show(
                DataParserHelper.getMessage(3013), 400) ;   // 扫荡或挑战次数不足
                return false;
            }

            // This point is reached only with attempts left: a total of 3 with 2 done gives 1 and
            // passes, while 3 done gives 0 and is refused above.
            return true;
        }

        /// <summary>
        /// Sets the BTN stat.
        /// </summary>
        public void SetBtnStat()
        {
            // This method only hides panels and never shows one. The visible set is the layout's
            // starting state minus what is hidden here.
            switch (this.stat)
            {
                case UIBinderItemGuild_CopyMainStage.Stage_stat.Progress:
                    // Player state Complete hides CHALLENGE2 and CHALLENGE3. Any other player
                    // state hides CHALLENGE and CHALLENGE3.
                    if (this.DPS_stat == Stage_DPS_stat.Complete)
                    {
                        this.onUpdateState(
                            EnumGuildInfoCopyMainStageDetail.PARENT_CHALLENGE2,
                            UIStateType.Hide);
                        this.onUpdateState(
                            EnumGuildInfoCopyMainStageDetail.PARENT_CHALLENGE3,
                            UIStateType.Hide);
                    }
                    else
                    {
                        this.onUpdateState(
                            EnumGuildInfoCopyMainStageDetail.PARENT_CHALLENGE,
                            UIStateType.Hide);
                        this.onUpdateState(
                            EnumGuildInfoCopyMainStageDetail.PARENT_CHALLENGE3,
                            UIStateType.Hide);
                    }
                    break;
                case UIBinderItemGuild_CopyMainStage.Stage_stat.Complete:
                // Complete and NotOpen share one layout, with CHALLENGE and CHALLENGE1 hidden.
                case UIBinderItemGuild_CopyMainStage.Stage_stat.NotOpen:
                    this.onUpdateState(
                        EnumGuildInfoCopyMainStageDetail.PARENT_CHALLENGE,
                        UIStateType.Hide);
                    this.onUpdateState(
                        EnumGuildInfoCopyMainStageDetail.PARENT_CHALLENGE1,
                        UIStateType.Hide);
                    break;
            }
        }

        /// <summary>
        /// Enum Stage_DPS_stat.
        /// </summary>
        public enum Stage_DPS_stat
        {
            /// <summary>
            /// The no.
            /// </summary>
            NoDPS,

            /// <summary>
            /// The had.
            /// </summary>
            HadDPS,

            /// <summary>
            /// The complete.
            /// </summary>
            Complete
        }
    }
}
