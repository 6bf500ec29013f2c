/*
 * Runs the market panel: init binds to the Market shop and shows friend money, lucky-chest
 * progress, the goods on sale and the remaining daily refreshes with their cost. OnUpdate counts
 * down to the next refresh time taken from the first goods entry and, once it has passed, sends
 * MarketRefresh(0) at most once per 60 seconds. Button handlers open the chest when progress is
 * full, send a paid MarketRefresh(1), or open the help panel, and GetActivityAward re-reads
 * progress from the shop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

using GameSystem;


namespace WelriLix.Business.UI
{
    public class UIBinderMarketMain : UIBinder
    {
        public UIBinderMarketMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        int _progress;
        /// <summary>
        /// Read from the market settings once when the binder is built; BtnGetActivityAward reads
        /// the setting again instead of this copy.
        /// </summary>
        int _maxprogress = PrototypeStorage.Instance.s_market_setting.chest_max;
        int refreshcost;
        /// <summary>
        /// Redraws progress bar 1 against the maximum and shows slot 3 once the value reaches it:
        /// with a maximum of 10, progress 10 or more shows it and 9 hides it.
        /// </summary>
        private int progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                onUpdateProgress(1, value, _maxprogress);
                if (value >= _maxprogress)
                    onUpdateState(3, UIStateType.Show);
                else
                    onUpdateState(3, UIStateType.Hide);
            }
        }
        //
        public List<Goods> _macketlist { set { onUpdateLst(4, value); } }
        string _NewKey = "38";
        MarketShop macketshop;
        string _refreshTime { set { onUpdateTxt(2, value); } }
        string _refreshGold { set { onUpdateTxt(5, value); } }
        string _friend { set { onUpdateTxt(6, value); } }
        string _percentage { set { onUpdateTxt(7, value); } }
        string _refresh { set { onUpdateTxt(15, value); onUpdateTxt(16, value); } }
        string _left { set { onUpdateTxt(17, value); } }
        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(10, DataParserHelper.getMessage(4618));
            onUpdateTxt(11, DataParserHelper.getMessage(4501));
            onUpdateTxt(12, DataParserHelper.getMessage(4619));
            onUpdateName(13, DataParserHelper.getMessage(4314));
            onUpdateName(14, DataParserHelper.getMessage(4565));

            init();
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        public void init()
        {
            macketshop = ShopManager.Instance.GetShop(ShopType.Market) as MarketShop;
            // The new marker is added before the null check, so it is registered even when no
            // market shop exists; BtnRefresh removes it.
            UIFeatureNew.instance.Add(_NewKey, insID, 9, false);
            if (macketshop == null)
            {
                return;
            }

            int friendsmoney = DataStorage.Instance.my_character_info.friend_money;
            _friend = UIFeatureCommon.GetAmountStyle(friendsmoney);

            progress = macketshop.LuckyQuest.Progress;



            _macketlist = GetGoodsData(macketshop);


            // Label 17 is shown whenever the count is zero or more, and button 14 is enabled for
            // any count except zero. The refresh cost comes from the first daily cost entry; when
            // that entry is null, refreshcost keeps its previous value, which starts at 0.
            int leftnum = UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_MARKET);
            _refresh = DataParserHelper.getMessage(4565);
            _left = DataParserHelper.getMessage(9014).Replace("%num%", leftnum.ToString());
            onUpdateState_ShowOrHide(17, leftnum >= 0);
            if (leftnum != 0)
            {
                if (QuestManager.Instance.GetDailyCost(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_MARKET).Costs.Costs[0] != null)
                {
                    refreshcost = QuestManager.Instance.GetDailyCost(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_MARKET).Costs.Costs[0].Value;
                    _refreshGold = UIFeatureCommon.GetAmountStyle(refreshcost);
                }

                onUpdateState(14, UIStateType.Enable);
            }
            else
            {
                onUpdateState(14, UIStateType.Disable);
            }


        }

        /// <summary>
        /// Accepts the shop's list only when it holds exactly 6 goods and otherwise returns an
        /// empty list. The list returned is the shop's own, so renumbering Ids 1 to 6 also changes
        /// the shop's goods.
        /// </summary>
        public List<Goods> GetGoodsData(MarketShop _market)
        {
            List<Goods> goods = new List<Goods>();

            if (_market.GoodsOnSell.Count == 6)
            {
                goods = _market.GoodsOnSell;
                for (int i = 0; i < goods.Count; i++)
                {
                    goods[i].Id = i + 1;
                }
            }

            return goods;
        }
        float refresh_count_down;
        public override void OnUpdate()
        {
            base.OnUpdate();
            // The next refresh time comes from the first goods entry. Once it has passed and the
            // 60-second cooldown has run out, MarketRefresh(0) is sent and the cooldown restarts,
            // so the request repeats at most once a minute while the time stays in the past.
            if (macketshop != null && macketshop.GoodsOnSell.Count > 0 && macketshop.GoodsOnSell[0] != null)
            {
                DateTime next_refresh_time = DateTime.Parse(macketshop.GoodsOnSell[0].NextRefreshTime);
                if (TimeManager.GetDurationFromNow(next_refresh_time.ToString()) < 0 && refresh_count_down <= 0f)
                {
                    Protocol_utility.MarketRefresh(0);
                    refresh_count_down = 60f;
                }
                else
                {
                    TimeSpan span = UIFeatureCommon.GetLeftTime(next_refresh_time);

                    // Only Hours, Minutes and Seconds are printed, so whole days drop out: 1 day 2
                    // hours 3 minutes 4 seconds shows as "02:03:04".
                    _refreshTime = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
                }
                // The cooldown is reduced by the frame time whichever branch ran.
                if (refresh_count_down > 0) refresh_count_down -= Time.deltaTime;
            }
        }
        public void BtnGetActivityAward()
        {
            if (progress >= PrototypeStorage.Instance.s_market_setting.chest_max)
            {
                Protocol_utility.MarketChestOpen();
            }
        }

        public void GetActivityAward()
        {
            MarketShop macketshop = ShopManager.Instance.GetShop(ShopType.Market) as MarketShop;
            if (macketshop == null) return;
            progress = macketshop.LuckyQuest.Progress;
        }

        public void BtnRefresh()
        {
            int leftnum = UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_MARKET);
            // The refresh is sent only when CheckCostMoneyEnough passes for the cost read in init;
            // the new marker is removed even when it fails.
            if (UIFeatureCommon.CheckCostMoneyEnough(1, refreshcost))
            {
                Protocol_utility.MarketRefresh(1);

            }
            UIFeatureNew.instance.Remove(_NewKey, insID, 9, false);
        }

        public void ShowInfo()
        {
            // Sets the MarketInfo_MarketMain entry to 1 before loading the help panel.
            TD.val["MarketInfo_MarketMain"] = 1;
            UIHub.instance.LoadUI(UIPanelType.Market_Help);
        }
    }
}
