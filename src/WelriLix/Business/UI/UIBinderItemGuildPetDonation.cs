/*
 * Binds one row of the guild pet-piece donation list to a guild_request_info passed to OnStart.
 * The row shows the piece, the player's own piece count and the progress, and OnUpdate keeps a
 * countdown to the request's end_time. OnStart branches on whether the requester is the current
 * character. MyDonationDetail shows the status of the player's own request and stores it for the
 * detail panel. OthersDonationDetail shows the reward and calls GetDonate to decide whether the
 * player may donate. Donation sends one piece per call, and OnEnd undoes the new-marker
 * registration that OnStart adds under key 27.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;
    using System.Collections.Generic;
    using System;
    using Util;
    using GameSystem.ItemSystem;

    public class UIBinderItemGuildPetDonation : UIBinder
    {
        int _progress;

        int _maxprogress;

        guild_request_info request;

        character_info my;

        int myPiece;

        guild_donate_config config;

        guild_donate_info donate;

        /// <summary>
        /// Key for the new-marker and tip lookups. OnStart sets it to 27 and OnEnd removes under
        /// the same key, so it must not change between the two calls.
        /// </summary>
        public string donationKey = string.Empty;

        /// <summary>构造方法</summary>
        public UIBinderItemGuildPetDonation(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------
        /// <summary>
        /// 申请者信息
        /// </summary>
        string _pet_apply
        {
            set { onUpdateTxt(1, value); }
        }

        /// <summary>
        /// 持有数
        /// </summary>
        string _pet_have
        {
            set { onUpdateTxt(2, value); }
        }

        string _pet_name
        {
            set { onUpdateTxt(4, value); }
        }

        int Progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                onUpdateProgress(5, _progress, _maxprogress);
            }
        }

        string _percentage
        {
            set { onUpdateTxt(6, value); }
        }

        string _reset_time
        {
            set { onUpdateTxt(7, value); }
        }

        /// <summary>
        /// 获得物名称
        /// </summary>
        string _award_name
        {
            set { onUpdateTxt(8, value); }
        }

        string _award_count
        {
            set { onUpdateTxt(21, value); }
        }

        string _money
        {
            set { onUpdateTxt(9, value); }
        }

        string _Donation
        {
            set { onUpdateTxt(13, value); }
        }

        string _redonation
        {
            set { onUpdateTxt(10, value); }
        }

        string _over
        {
            set { onUpdateTxt(15, value); }
        }

        string _img_award
        {
            set { onUpdateImg(18, value); }
        }

        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        /// <summary>
        /// 初始化  丰富赋值
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);

            //文本
            onUpdateName(12, DataParserHelper.getMessage(4925));
            //奖励
            onUpdateTxt(19, DataParserHelper.getMessage(4924));
            onUpdateTxt(20, DataParserHelper.getMessage(4334));

            request = info as guild_request_info;
            donationKey = "27";
            // Registers this instance's slot 17 under the key. OnEnd's Remove uses the same key,
            // instance and slot.
            UIFeatureNew.instance.Add(donationKey, insID, 17);
            my = DataStorage.Instance.my_character_info;

            myPiece = Business.UI.UIFeaturePet.GetPetPieceCount(this.request.pet_piece_id);

            _pet_have = DataParserHelper.getMessage(4418) + myPiece;

            Item item = GameSystem.ItemSystem.ItemManager.Instance.CreateItem(request.pet_piece_id);
            onUpdateSonItem(3, item);
            // The name comes from the item config at the piece id plus 10000 when such an entry
            // exists; for example, piece 2005 looks up 12005. Otherwise the created item's own
            // name is used.
            if (PrototypeStorage.Instance.dict_item_config.ContainsKey(request.pet_piece_id + 10000))
            {
                _pet_name = PrototypeStorage.Instance.dict_item_config[request.pet_piece_id + 10000].name;
            }
            else {
                _pet_name = item.Name;
            }
            _maxprogress = request.max;
            // _maxprogress is set first because the Progress setter sends both values at once.
            Progress = request.current;
            _percentage = Progress + "/" + _maxprogress;


            // Slots 12 and 14 start hidden so that each branch below shows only the slots it
            // needs.
            onUpdateState(12, UIStateType.Hide);
            onUpdateState(14, UIStateType.Hide);
            if (request.character_id == my.id)
            {
                MyDonationDetail();
            }
            else
            {
                OthersDonationDetail();
            }
        }

        private void MyDonationDetail()
        {
            Module.Data.TD.obj["ForMy_DonationDetail"] = this.request;
            _pet_apply = DataParserHelper.getMessage(3034);
            // The uid suffix is added only when the TD flag exists and is true. For example,
            // request id 88 yields the own-request text followed by (uid:88).
            if (Module.Data.TD.obj.ContainsKey("show_donation_uid") && (bool)Module.Data.TD.obj["show_donation_uid"])
            {
                _pet_apply = DataParserHelper.getMessage(3034) + string.Format("(uid:{0})", request.id);
            }

            //检查是否满 --是否有捐赠按钮
            onUpdateState(12, UIStateType.Show);
            onUpdateState(16, UIStateType.Hide);
            onUpdateState(11, UIStateType.Hide);

            // A full request shows slot 14 and hides slot 23. Its over text is set only while
            // end_time has not passed, so a request that is full and expired keeps whatever slot
            // 15 held. A request that is not full shows slot 14 only after it expires, with
            // message 3037.
            if (_maxprogress == Progress)
            {
                onUpdateState(14, UIStateType.Show);
                onUpdateState(23, UIStateType.Hide);
                if (!UIFeatureGuild.CheckTargetIsOverTime(request.end_time))
                {
                    _over = DataParserHelper.getMessage(3036);
                }
            }
            else if (UIFeatureGuild.CheckTargetIsOverTime(request.end_time))
            {
                onUpdateState(14, UIStateType.Show);
                onUpdateState(23, UIStateType.Hide);
                _over = DataParserHelper.getMessage(3037);
            }
        }

        private void OthersDonationDetail()
        {
            onUpdateState(11, UIStateType.Show);
            _pet_apply = Business.UI.UIFeatureGuild.GetGuildMember(this.request.character_id).name
                + DataParserHelper.getMessage(3035);

            if (Module.Data.TD.obj.ContainsKey("show_donation_uid") && (bool)Module.Data.TD.obj["show_donation_uid"])
            {
                _pet_apply = Business.UI.UIFeatureGuild.GetGuildMember(this.request.character_id).name + DataParserHelper.getMessage(3035) + string.Format("(uid:{0})", request.id);
            }

            // The donate config is looked up by pet_piece_id. Its award and guild_money are read
            // below, and its donate_limit and request_limit are read in GetDonate.
            List<guild_donate_config> guildDonattions = new List<guild_donate_config>(PrototypeStorage.Instance.dict_guild_donate_config.Values);

            config = guildDonattions.Find(i => i.id == request.pet_piece_id);

            List<id_and_num> idNum = DataParserHelper.getIdAndNumsFromString(config.award);
            onUpdateState_ShowOrHide(21, false);
            // Only the first parsed award entry is shown. If no item config exists for its id, the
            // icon is cleared and _award_name is left unset.
            if (idNum.Count > 0)
            {
                if (PrototypeStorage.Instance.dict_item_config.ContainsKey(idNum[0].id))
                {
                    _img_award = PrototypeStorage.Instance.dict_item_config[idNum[0].id].icon;

                    var color = UI.UIFeatureCommon.GetQualityColor((GameSystem.ItemSystem.ItemQualityType)(PrototypeStorage.Instance.dict_item_config[idNum[0].id].rare));
                    // The quality colour becomes a hex string with FF appended, and that string
                    // then replaces %color%.
                    string colorString = UI.UIFeatureCommon.RGBToHexColor(color) + "FF";
                    // The order matters for %num%. The first Replace fills every %num% in message
                    // 3043 with the item name, so only the %num% from the appended message 3009 is
                    // left for the count, for example 5.
                    string tip = (DataParserHelper.getMessage(3043));
                    tip = tip.Replace("%color%", colorString);
                    tip = tip.Replace("%num%", PrototypeStorage.Instance.dict_item_config[idNum[0].id].name);
                    tip = tip + DataParserHelper.getMessage(3009);
                    tip = tip.Replace("%num%", idNum[0].num.ToString());
                    _award_name = tip;
                }
                else
                {
                    _img_award = string.Empty;
                }
            }
            _money = config.guild_money.ToString();//获得物数量
            onUpdateState_ShowOrHide(9, false);

            GetDonate(request.id, my.id);

            //捐赠条件不满足==次数到达上限  碎片不足

        }

        /// <summary>
        /// Decides whether the current character may still donate to this request and sets the
        /// count text. The allowance is donate_limit plus the guild donate-count tech bonus; for
        /// example, donate_limit 2 and a bonus of 1 give 3.
        /// </summary>
        void GetDonate(int requestId, int charaId)//请求次数 //我
        {
            bool canDonate = true;
            List<guild_donate_info> guildDonate = DataStorage.Instance.my_guild_donate_info_arr;
            donate = guildDonate.Find(i => i.character_id == charaId && i.request_id == requestId);//遍历自己的捐赠表找到捐和请的外键与次数
            int currDonationNum = 0;
            int addDonateNum =
            Business.UI.UIFeatureGuild.GetMyGuildTech(ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_DONATE_COUNT);

            if (donate != null)
            {
                currDonationNum =
                    donate.num; //自身捐赠表里的捐赠次数
                // Only an existing record can reach the limit. With no record the player has
                // donated 0 times and passes this check.
                if (donate.num >= (config.donate_limit + addDonateNum))  //捐赠表-次数>配置或捐赠科技加成
                {//不能捐赠  到达捐赠次数解除
                    onUpdateState(11, UIStateType.Hide);
                    _redonation = DataParserHelper.getMessage(3030);
                    canDonate = false;
                }
            }
            string Donation = DataParserHelper.getMessage(3029);
            Donation = Donation.Replace("%num1%", (currDonationNum).ToString());
            //请求表-上限 与 捐赠表-次数（公会捐赠科技加成 的 max）
            Donation = Donation.Replace("%num2%", (((config.donate_limit + addDonateNum) < config.request_limit) ? (config.donate_limit + addDonateNum) : config.request_limit).ToString());
            _Donation = Donation;

            // The later checks overwrite _redonation, so when several fail the last one wins. A
            // full request shows 3032 even if the player also has no pieces or has reached the
            // limit.
            if (myPiece == 0)
            {
                onUpdateState(11, UIStateType.Hide);
                _redonation = DataParserHelper.getMessage(3031);
                canDonate = false;
            }

            if (_maxprogress == Progress)
            {
                onUpdateState(11, UIStateType.Hide);
                _redonation = DataParserHelper.getMessage(3032);
                canDonate = false;
            }

            // Slot 22 is toggled with the inverse of canDonate, so any check above that fails
            // changes it.
            onUpdateState_ShowOrHide(22, !canDonate);
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // Each update rewrites the countdown while end_time has not passed, and clears it once
            // it has.
            if (!UIFeatureGuild.CheckTargetIsOverTime(request.end_time))
            {
                // DateTime.Parse reads end_time using the current culture.
                DateTime endTime = DateTime.Parse(request.end_time);
                TimeSpan leftTime = UIFeatureCommon.GetLeftTime(endTime);
                var remainTime = DataParserHelper.getMessage(3017);
                // Only the Hours, Minutes and Seconds parts are formatted, two digits each, so
                // whole days are dropped. For example, 1 day 2 h 5 m 9 s left shows 02:05:09.
                _reset_time = DataParserHelper.getMessage(3033) + remainTime.Replace("%num%", string.Format("{0:D2}:{1:D2}:{2:D2}", leftTime.Hours, leftTime.Minutes, leftTime.Seconds));
            }
            else
            {
                _reset_time = string.Empty;
            }
        }

        public void Donation()//玩家捐赠1
        {
            // Every call sends a donation of exactly 1 for this request.
            Protocol_guild.GuildDonateSend(request.id, 1);
        }


        public void ShowDetail()
        {
            // The read notice for tip 27 is sent only while that tip still has a value above zero,
            // and then the detail panel is opened. That panel reads ForMy_DonationDetail, which
            // this class writes only for the player's own request.
            if (UIFeatureTips.getTipsValue(donationKey) > 0)
            {
                Protocol_character.TipsRead(27, string.Empty);
            }
            Module.UI.UIHub.instance.LoadUI(UIPanelType.GuildPetInfo_DonationDetail);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(donationKey, insID, 17);
        }

        public void onShowUID() {
            // Replaces the applicant text with the bare request id, dropping the name.
            _pet_apply = request.id + "";
        }
        #endregion
    }
}
