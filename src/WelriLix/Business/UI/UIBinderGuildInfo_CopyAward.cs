/*
 * Fills the result panel shown after a guild raid stage is fought or swept, using two entries in
 * the shared TD.obj store. The reward bag under "TempBag_GuildInfo_CopyAward" supplies the reward
 * texts, the icons and the item list. The int array under "GuildRaid_result_info" supplies the
 * stage name, the progress, damage and tech lines, and which button group is shown. Each
 * write-only property forwards its value to one or more UI elements through the base binder's
 * update calls. OnStart does all of the filling, and the two close handlers tear the panel down,
 * one of them then jumping elsewhere.
 */
namespace WelriLix.Business.UI
{
    using System;
    using System.Collections.Generic;
    using GameSystem;
    using GameSystem.ItemSystem;
    using WelriLix.Module.Data;
    using WelriLix.Module.UI;

    /// <summary>
    /// Class UIBinderGuildInfo_CopyAward.
    /// 公会活动副本打完后显示的界面
    /// </summary>
    public class UIBinderGuildInfo_CopyAward : UIBinder
    {
        /// <summary>
        /// 向表现层输出的内容类
        /// </summary>
        private TempBag Bag;

        public UIBinderGuildInfo_CopyAward(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <value>The title.</value>
        private string _title
        {
            set { this.onUpdateImg(EnumGuildInfoCopyAward.TITLE_IMG, value); }
        }

        /// <summary>
        /// Sets the pro_txt.提示是否通过活动关卡
        /// </summary>
        /// <value>The pro_txt.</value>
        private string _pro_txt
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.PRO_TXT, value); }
        }

        /// <summary>
        /// Sets the damage.提示本次探索进度
        /// </summary>
        /// <value>The damage.</value>
        private string _damage
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_DAMAGE, value); }
        }

        /// <summary>
        /// Sets the f award3.本次活动的进度
        /// </summary>
        /// <value>The f award3.</value>
        private string _fAward3
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_FAWARD3, value); }
        }

        /// <summary>
        /// Sets the f award4.
        /// </summary>
        /// <value>The f award4.</value>
        private string _fAward4
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_FAWARD4, value); }
        }

        /// <summary>
        /// Sets the f award1.
        /// </summary>
        /// <value>The f award1.</value>
        private string _fAward1
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_FAWARD1, value); }
        }

        /// <summary>
        /// Sets the f award2.
        /// </summary>
        /// <value>The f award2.</value>
        private string _fAward2
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_FAWARD2, value); }
        }

        /// <summary>
        /// Sets the title2.
        /// </summary>
        /// <value>The title2.</value>
        private string _title2
        {
            set { this.onUpdateImg(EnumGuildInfoCopyAward.TITLE_IMG2, value); }
        }

        /// <summary>
        /// Sets the all award3.剩余奖励
        /// </summary>
        /// <value>The all award3.</value>
        private string _allAward3
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_ALLAWARD3, value); }
        }

        /// <summary>
        /// Sets the all award4.
        /// </summary>
        /// <value>The all award4.</value>
        private string _allAward4
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_ALLAWARD4, value); }
        }

        /// <summary>
        /// Sets the all award1.
        /// </summary>
        /// <value>The all award1.</value>
        private string _allAward1
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_ALLAWARD1, value); }
        }

        /// <summary>
        /// Sets the all award2.
        /// </summary>
        /// <value>The all award2.</value>
        private string _allAward2
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_ALLAWARD2, value); }
        }

        /// <summary>
        /// Sets the iconall award1.
        /// </summary>
        /// <value>The iconall award1.</value>
        private string _IconallAward1
        {
            set { this.onUpdateImg(EnumGuildInfoCopyAward.ICON_ALLAWARD1, value); }
        }

        /// <summary>
        /// Sets the iconall award2.
        /// </summary>
        /// <value>The iconall award2.</value>
        private string _IconallAward2
        {
            set { this.onUpdateImg(EnumGuildInfoCopyAward.ICON_ALLAWARD2, value); }
        }

        /// <summary>
        /// Sets the icon f award1.
        /// </summary>
        /// <value>The icon f award1.</value>
        private string _IconFAward1
        {
            set { this.onUpdateImg(EnumGuildInfoCopyAward.ICON_IFAWARD1, value); }
        }

        /// <summary>
        /// Sets the icon f award2.
        /// </summary>
        /// <value>The icon f award2.</value>
        private string _IconFAward2
        {
            set { this.onUpdateImg(EnumGuildInfoCopyAward.ICON_IFAWARD2, value); }
        }

        /// <summary>
        /// Sets the text tech.
        /// </summary>
        /// <value>The text tech.</value>
        private string _txt_tech
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_TECH, value); }
        }

        /// <summary>
        /// Sets the btn conf_txt.
        /// </summary>
        /// <value>The btn conf_txt.</value>
        private string _confirm
        {
            set
            {
                // The same label goes to four button slots, so all of them always show identical
                // text.
                this.onUpdateName(EnumGuildInfoCopyAward.BTN_CONF_TXT1, value);
                this.onUpdateName(EnumGuildInfoCopyAward.BTN_CONF_TXT3, value);
                this.onUpdateName(EnumGuildInfoCopyAward.BTN_CONF_TXT, value);
                this.onUpdateName(EnumGuildInfoCopyAward.BTN_CONF_TXT5, value);
            }
        }

        /// <summary>
        /// Sets the btn gotoguildstage_txt.
        /// </summary>
        /// <value>The btn gotoguildstage_txt.</value>
        private string _gotoguildstage
        {
            set
            {
                // Both go-to buttons get one shared label, which OnStart builds from two messages.
                this.onUpdateName(EnumGuildInfoCopyAward.BTN_GOTOGUILDSTAGE, value);
                this.onUpdateName(EnumGuildInfoCopyAward.BTN_GOTOGUILDSTAGE2, value);
            }
        }

        /// <summary>
        /// Sets the text stage.
        /// </summary>
        /// <value>The text stage.</value>
        private string _txt_stage
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_STAGE, value); }
        }

        /// <summary>
        /// Raises the start event.
        /// </summary>
        public override void OnStart()
        {
            // The base start runs first. The fixed labels are set before any stored data is read,
            // so they appear even when no bag is stored.
            base.OnStart();
            this._confirm = DataParserHelper.getMessage(4015);

            this._gotoguildstage = DataParserHelper.getMessage(4314)
                + DataParserHelper.getMessage(4040); // "前往"+"探索地图"
            this.onUpdateTxt(EnumGuildInfoCopyAward.TXT_CAP, DataParserHelper.getMessage(4917));
            // The second reward slots are hidden up front, and nothing later in OnStart shows them
            // again.
            this.onUpdateState(EnumGuildInfoCopyAward.TXT_ALLAWARD2, UIStateType.Hide);
            this.onUpdateState(EnumGuildInfoCopyAward.TXT_FAWARD2, UIStateType.Hide);

            // Everything below needs the bag. Without it the panel keeps only the fixed labels
            // above, and the result array is not read even if it exists.
            if (TD.obj.ContainsKey("TempBag_GuildInfo_CopyAward"))
            {
                this.Bag = (TempBag)TD.obj["TempBag_GuildInfo_CopyAward"];
                // Each item id is matched on its own. If the bag holds the same id twice, the
                // later item's text overwrites the earlier one. Ids not matched here still reach
                // the list at the end unless they are 212.
                for (int i = 0; i < this.Bag.Items.Count; i++)
                {
                    if (this.Bag.Items[i].Id == 214)
                    {
                        string tempAwrd3 = DataParserHelper.getMessage(3007);
                        // The %num% placeholder becomes the stack count, so a stack of 30 puts
                        // "30" where %num% stood. The same text fills both _fAward3 and
                        // _allAward3.
                        tempAwrd3 = tempAwrd3.Replace("%num%", this.Bag.Items[i].Stack.ToString());
                        this._fAward3 = tempAwrd3;
                        this._allAward3 = tempAwrd3;
                    }

                    if (this.Bag.Items[i].Id == 213)
                    {
                        string tempAwrd4 = DataParserHelper.getMessage(3008);
                        // As above, this fills _fAward4 and _allAward4 with the stack count.
                        tempAwrd4 = tempAwrd4.Replace("%num%", this.Bag.Items[i].Stack.ToString());
                        this._fAward4 = tempAwrd4;
                        this._allAward4 = tempAwrd4;
                    }

                    if (this.Bag.Items[i].Id == 1)
                    {
                        string tempAwrd1 = DataParserHelper.getMessage(3009);
                        tempAwrd1 = tempAwrd1.Replace("%num%", this.Bag.Items[i].Stack.ToString());
                        this._fAward1 = tempAwrd1;
                        this._allAward1 = tempAwrd1;
                        // Only this item id also supplies icons, taken from the item's IconName
                        // for both icon slots.
                        this._IconFAward1 = this.Bag.Items[i].IconName;
                        this._IconallAward1 = this.Bag.Items[i].IconName;
                    }
                }

                // The array is read as: [0] stage id, [1] damage, [2] button mode, [3] a value
                // divided by 100 for progress. FarmBoss in the stage detail panel writes it as
                // stage id, max damage, 1 and the player's stage_point.
                if (TD.obj.ContainsKey("GuildRaid_result_info"))
                {
                    int[] result_info = (int[])TD.obj["GuildRaid_result_info"];
                    bool isFirst = false;
                    bool had_stage_result = false;

                    // The stage name line is only written when the stage config table has this id;
                    // otherwise that text element keeps its previous content.
                    if (PrototypeStorage.Instance.dict_stage_config.ContainsKey(result_info[0]))
                    {
                        this._txt_stage = DataParserHelper
                            .getMessage(
                                3050)
                            .Replace(
                                "%name%",
                                PrototypeStorage.Instance.dict_stage_config[result_info[0]].name);
                    }

                    foreach (guild_stage_info stageInfo in DataStorage.Instance.my_guild_stage_info_arr)
                    {
                        if (stageInfo.stage_id == result_info[0])
                        {
                            isFirst =
                                stageInfo.stage_prgress >=
                                PrototypeStorage.Instance.s_guild_setting.guild_stage_total_point;
                            had_stage_result = true;
                            break;
                        }
                    }

                    {
                        // Whenever a result array is present, the stage section is shown and the
                        // second award section is hidden, whatever the other values are.
                        this.onUpdateState(EnumGuildInfoCopyAward.PARENT_STAGE, UIStateType.Show);
                        this.onUpdateState(EnumGuildInfoCopyAward.PARENT_AWARD2, UIStateType.Hide);
                    }

                    {
                        // 获取探索信息
                        guild_stage_config db_stage = UIFeatureGuild.GetGuildCopyStageSingle(
                            result_info[0]);

                        // 获得公会探索副本数据表中一个探索地图的进度最大值
                        int progress_max = PrototypeStorage
                            .Instance
                            .s_guild_setting
                            .guild_stage_member_point;
                        int progress_total_max = PrototypeStorage
                            .Instance
                            .s_guild_setting
                            .guild_stage_total_point;
                        int progress_damage_max = db_stage.total_hp;
                        int progress_damage =
                            result_info[1];
                        // The float cast keeps the fraction: a stored value of 4550 gives 45.5,
                        // where integer division would give 45.
                        float progress = (float)result_info[3] / 100;  // 探索进度百分比
                        string dpsMsg = DataParserHelper.getMessage(3010);
                        // float.ToString uses the current culture, so 45.5 prints with that
                        // culture's decimal separator.
                        this._pro_txt = DataParserHelper.getMessage(3011)    // 提示是否通过活动关卡
                                      + DataParserHelper
                                            .getMessage(3048)
                                            .Replace("%num%", progress.ToString());
                        // The damage template's %num% takes the raw value of element 1, for
                        // example 12000, unchanged.
                        this._damage = DataParserHelper.getMessage(3012)     // 提示本次探索的伤害和进度
                                     + dpsMsg.Replace("%num%", progress_damage.ToString());

                        // The tech value scales the shown bonus. At 0 or below, the tech line is
                        // set to empty rather than left with older text.
                        int tech = UIFeatureGuild.GetMyGuildTech(
                            ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_STAGE_PROGRESS);

                        if (tech > 0)
                        {
                            // Tech is applied as a percent of progress: tech 20 with progress 45.5
                            // gives 0.2 × 45.5 = 9.1.
                            float techValue = ((float)tech / 100) * progress;
                            this._txt_tech = DataParserHelper
                                .getMessage(3049).Replace("%num%", techValue.ToString());
                        }
                        else
                        {
                            this._txt_tech = string.Empty;
                        }

                        // Only arrays with a button-mode element switch button groups. Values
                        // other than 0 and 1 leave both groups as they were.
                        if (result_info.Length > 2)
                        {
                            switch (result_info[2])
                            {
                                case 0:
                                    // Mode 0 shows groups 1 and 1_1, hides groups 3 and 3_3, and
                                    // then broadcasts the challenge-end notice with argument 0.
                                    this.onUpdateState(EnumGuildInfoCopyAward.BTN_GROUP1, UIStateType.Show);
                                    this
                                    .onUpdateState(
                                        EnumGuildInfoCopyAward.BTN_GROUP1_1,
                                        UIStateType.Show);
                                    this
                                    .onUpdateState(
                                        EnumGuildInfoCopyAward.BTN_GROUP3,
                                        UIStateType.Hide);
                                    this
                                    .onUpdateState(
                                        EnumGuildInfoCopyAward.BTN_GROUP3_3,
                                        UIStateType.Hide);
                                    UINotifyMgr.Broadcast("Guild_Stage_Challenge_End", 0);
                                    break;
                                case 1:
                                    // Mode 1, the value FarmBoss writes, swaps the groups the
                                    // other way and sends no broadcast.
                                    this.onUpdateState(EnumGuildInfoCopyAward.BTN_GROUP1, UIStateType.Hide);
                                    this
                                    .onUpdateState(
                                        EnumGuildInfoCopyAward.BTN_GROUP1_1,
                                        UIStateType.Hide);
                                    this
                                    .onUpdateState(
                                        EnumGuildInfoCopyAward.BTN_GROUP3,
                                        UIStateType.Show);
                                    this
                                    .onUpdateState(
                                        EnumGuildInfoCopyAward.BTN_GROUP3_3,
                                        UIStateType.Show);
                                    break;
                            }
                        }
                    }
                }

                // 给listview赋值
                List<Item> noPointsItems = this
                     .Bag
                     .Items
                     .FindAll(
                         x => x.Id != 212);  // 过滤掉掉落积分
                // The list gets every bag item except id 212, in bag order. FindAll builds a new
                // list, so Bag.Items itself keeps all items.
                this.onUpdateLst(EnumGuildInfoCopyAward.CONTENT_LIST, noPointsItems);
            }
        }

        /// <summary>
        /// Raises the btn close event.
        /// </summary>
        public override void OnBtnClose()
        {
            // The base close runs before the hub removes the panel by its instance id.
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// Ongotoguilds the stage.
        /// </summary>
        public void OnGotoGulidStage()
        {
            // The panel closes exactly as in OnBtnClose, and only then does the jump run, with
            // arguments 14 and 0.
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
            UIFeatureCommon.JumpTo(14, 0);
        }
    }
}
