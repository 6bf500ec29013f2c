/*
 * Runs the guild shop panel. OnStart sets labels and sends a free refresh request (argument 0);
 * Refresh copies the stored shop list, contribution and today's refresh price into the view.
 * OnUpdate re-checks the first item's auto_refresh_time each update, either requesting another
 * free refresh or showing a countdown. DiamondRefresh sends the paid refresh (argument 1) only
 * when the currency check for type 1 passes with the cached cost.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.Data;
    using WelriLix.Module.UI;
    using System;
    using System.Collections.Generic;

    public class UIBinderGuildFn_ShopMain : UIBinder
    {
        private List<guild_shop_info> guildShopList;
        /// <summary>
        /// Stays 0 until Refresh runs, so DiamondRefresh before then checks against a zero price.
        /// </summary>
        private int cost;
        private string refreshDiamond = string.Empty;

        public UIBinderGuildFn_ShopMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private string _introduce
        {
            set
            {
                this.onUpdateTxt(1, value);
            }
        }

        private string _contribution
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }

        private string _refreshTime
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }

        private List<guild_shop_info> _guildShopList
        {
            get
            {
                return this.guildShopList;
            }
            set
            {
                this.guildShopList = value;
                this.onUpdateLst<guild_shop_info>(4, value);
            }
        }

        private string _refreshDiamond
        {
            get
            {
                return this.refreshDiamond;
            }
            set
            {
                this.refreshDiamond = value;
                this.onUpdateTxt(5, value);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            this.onUpdateName(6, DataParserHelper.getMessage(0x10da));
            this.onUpdateName(7, DataParserHelper.getMessage(0x11d5));
            this.onUpdateTxt(8, DataParserHelper.getMessage(0x1347));
            this._introduce = DataParserHelper.getMessage(0x1f46);
            Protocol_guild.GuildShopRefresh(0);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // Only the first item's auto_refresh_time is read; an empty or null list skips the
            // timer. DateTime.Parse throws FormatException on a string it cannot read.
            if ((this._guildShopList != null) && (this._guildShopList.Count > 0) && (this._guildShopList[0] != null))
            {
                DateTime time = DateTime.Parse(this._guildShopList[0].auto_refresh_time);
                // When isOutDate returns false, a new free refresh is sent on this update.
                if (!UIFeatureCommon.isOutDate(TimeManager.Now, time))
                {
                    Protocol_guild.GuildShopRefresh(0);
                }
                else
                {
                    // Only the Hours, Minutes and Seconds parts are formatted, so whole days are
                    // dropped. For example, 1 day 2 h 3 min 4 s prints as "02:03:04".
                    TimeSpan leftTime = UIFeatureCommon.GetLeftTime(time);
                    this._refreshTime = DataParserHelper.getMessage(0x130b) + string.Format("{0:D2}:{1:D2}:{2:D2}", leftTime.Hours, leftTime.Minutes, leftTime.Seconds);
                }
            }
        }

        public void DiamondRefresh()
        {
            // Turns off the default click sound so that exactly one of the two sounds below plays.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (UIFeatureCommon.CheckCostMoneyEnough(1, this.cost))
            {
                Protocol_guild.GuildShopRefresh(1);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        public void Refresh()
        {
            this._guildShopList = DataStorage.Instance.my_guild_shop_info_arr;
            this._contribution = UIFeatureGuild.GetMyGuildDetail().contribution_money.ToString();
            // Takes the first cost entry of the daily guild-shop refresh price; it throws if that
            // cost list is empty.
            this.cost = GameSystem.QuestManager.Instance.GetDailyCost(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_GUILDSHOP_REFRESH).Costs.Costs[0].Value;
            this._refreshDiamond = this.cost.ToString();
        }
    }
}
