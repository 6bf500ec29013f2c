/*
 * Drives a shop panel with five tabs, covering diamond and VIP packages, buying gold with
 * diamonds, opening chests with friend coins or diamonds, and a spread-shop list with the player's
 * spread-point balance. OnStart registers new-feature markers and fills tab labels. It then calls
 * InitUI_Item, InitGold, InitTeasure and InitFashion, which read player and config data and push
 * text, lists and visibility to numbered controls through the base onUpdate calls. Buy methods
 * check a balance against the cost text those init methods stored, send a protocol request and
 * record which purchase was made, and the Re methods rebuild the matching sections. InitGold sets
 * isVip, which InitTeasure reads, so InitGold has to run first.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Util;
using System;
using GameSystem;
using GameSystem.ItemSystem;


namespace WelriLix.Business.UI
{
    public class UIBinderRMBShop : UIBinder
    {
        /// <summary>
        /// Keys for new-feature markers; each one is added in OnStart and removed in OnEnd with the
        /// same control index, so both places must change together.
        /// </summary>
        private string _GoldTabKey = "1020";
        private string _BoxTabKey = "1018";
        private string _FreeBuyGoldNewKey = "18";
        private string _GoldFreeBuyBoxNew = "17_1031";
        private string _GoldFreeBuy10BoxNew = "17_1032";
        private string _DiamondFreeBuyBoxNew = "17_1033";
        private string _DiamondFreeBuy10BoxNew = "17_1034";
        /// <summary>
        /// Filled by InitUI_Item with type 2 configs and appended to again on each call; Buy_vip
        /// and the privilege button price read only the first entry.
        /// </summary>
        private List<iap_product_config> listVip = new List<iap_product_config>();
        /// <summary>
        /// Second argument to ShopGoldExchange in BuyGold; set to 0 just before a request when the
        /// single cost text is message 4490, and reset to 1 right after, so it affects only that
        /// request.
        /// </summary>
        int change_gold_num = 1;
        /// <summary>
        /// Today's gold exchange count, copied from daily buy info in InitGold; BuyGold and
        /// BuyGold10 block non-VIP players once it passes 19.
        /// </summary>
        int num = 0;
        /// <summary>
        /// Number of exchanges the ten-button buys; InitGold resets it to 10 and lowers it to what
        /// is left of 20 when a non-VIP has 10 to 19 uses, e.g. 13 used gives 7.
        /// </summary>
        int diamond10cost = 10;
        /// <summary>
        /// VIP flag from character info, set in InitGold; 0 means non-VIP in every check here, and
        /// InitTeasure matches it against dailyrefresh rows.
        /// </summary>
        int isVip = 0;
        /// <summary>
        /// Gold per exchange as computed in InitGold and shown in control 2.
        /// </summary>
        int goldcount = 0;
        /// <summary>
        /// Chest id of the last chest request (1031 to 1034), or 0 before any; InitTeasure shows
        /// the sold-out tip only for the chest named here, so the first build on open shows no tip.
        /// </summary>
        int box_num = 0;
        /// <summary>
        /// Set by Buy_vip and cleared by ReBuyVip, so the confirmation dialog shows once per VIP
        /// purchase request.
        /// </summary>
        Boolean _isvip = false;

        public UIBinderRMBShop(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        #region 控件属性

        /// <summary>
        /// Setter-only properties push a value to the control with the given index; the ones with a
        /// backing field also keep the last text, so the Buy methods can parse it back as a cost.
        /// </summary>
        private string _Text_Gold_income_min { set { onUpdateTxt(1, value); } }
        private string _Text_Gold_income_number { set { onUpdateTxt(2, value); } }
        private string _Text_Surplus { set { onUpdateTxt(3, value); } }
        private string _txt_costDiamond;
        /// <summary>
        /// Single gold exchange cost; it holds either a number or message 4490, and BuyGold
        /// branches on which.
        /// </summary>
        private string _Txt_costDiamond { get { return _txt_costDiamond; } set { _txt_costDiamond = value; onUpdateTxt(4, value); } }
        private string _txt_costDiamond10;
        private string _Txt_costDiamond10 { get { return _txt_costDiamond10; } set { _txt_costDiamond10 = value; onUpdateTxt(5, value); } }
        private string _Text_Gold_desc { set { onUpdateTxt(6, value); } }
        private string _Txt_left_diamond_times { set { onUpdateTxt(72, value); } }
        private string _text_cost_gold;
        private string _Text_cost_gold { get { return _text_cost_gold; } set { _text_cost_gold = value; onUpdateTxt(7, value); } }
        private string _text_cost_gold10;
        private string _Text_cost_gold10 { get { return _text_cost_gold10; } set { _text_cost_gold10 = value; onUpdateTxt(8, value); } }
        private string _Text_Diamond_desc { set { onUpdateTxt(9, value); } }
        private string _Txt_diamondbox { set { onUpdateTxt(43, value); } }
        private string _text_cost_diamond;
        private string _Text_cost_diamond { get { return _text_cost_diamond; } set { _text_cost_diamond = value; onUpdateTxt(10, value); } }
        private string _text_cost_diamond10;
        private string _Text_cost_diamond10 { get { return _text_cost_diamond10; } set { _text_cost_diamond10 = value; onUpdateTxt(11, value); } }
        private string _Txt_Privilege { set { onUpdateTxt(12, value); } }
        private string _Text_First_time_gift { set { onUpdateTxt(13, value); } }
        private string _Txt_BtnPrivilege { set { onUpdateTxt(14, value); } }
        private string _Text_vip_remain { set { onUpdateTxt(15, value); } }
        /// <summary>
        /// List setters pass the whole list to the indexed list control in one call.
        /// </summary>
        public List<iap_product_config> _Content_UI_ItemGoodsDiamond
        {
            set
            {
                onUpdateLst(25, value);
            }
        }

        public List<spread_shop_config> _Content_UI_ItemShopFashion { set { onUpdateLst(26, value); } }

        private string _Txt_HonorPoint_num { set { onUpdateTxt(22, value); } }
        private string _friend_money { set { onUpdateTxt(38, value); } }
        private string _buy_gold10 { set { onUpdateTxt(39, value); } }

        /// <summary>
        /// Currency bar entries as (type, amount) pairs; OnStart sets gold and diamond once.
        /// </summary>
        private List<Pair<CurrencyType, int>> _currency { set { onUpdateLst(58, value); } }

        /// <summary>
        /// Only a true value acts. It hides controls 65, 60 and 17 and resizes controls 61 to 63 to
        /// 220 by 70.4, placing them 200 apart at x 160, 360 and 560. False changes nothing, so it
        /// cannot undo an earlier true.
        /// </summary>
        private bool without_iap
        {
            set
            {
                if (value)
                {
                    onUpdateState(65, UIStateType.Hide);
                    onUpdateState(60, UIStateType.Hide);
                    onUpdateState(17, UIStateType.Hide);
                    onUpdateSize(61, new Vector2(220f, 70.4f));
                    onUpdateSize(62, new Vector2(220f, 70.4f));
                    onUpdateSize(63, new Vector2(220f, 70.4f));
                    onUpdatePos(61, new Vector2(160f, -89.4f));
                    onUpdatePos(62, new Vector2(360f, -89.4f));
                    onUpdatePos(63, new Vector2(560f, -89.4f));
                }
            }
        }

        #endregion

        public override void OnStart()
        {
            // Unlock and new-feature markers are registered for this instance before the data
            // passes; OnEnd removes the seven new-feature pairs added here.
            base.OnStart();

            //补充开启解锁
            UIFeatureUnlock.Add(34, insID, 41, 42);

            //新模块添加
            UIFeatureNew.instance.Add(_GoldTabKey, insID, 31);
            UIFeatureNew.instance.Add(_BoxTabKey, insID, 32);
            UIFeatureNew.instance.Add(_FreeBuyGoldNewKey, insID, 33);
            UIFeatureNew.instance.Add(_GoldFreeBuyBoxNew, insID, 34);
            UIFeatureNew.instance.Add(_DiamondFreeBuyBoxNew, insID, 35);
            UIFeatureNew.instance.Add(_GoldFreeBuy10BoxNew, insID, 36);
            UIFeatureNew.instance.Add(_DiamondFreeBuy10BoxNew, insID, 37);

            //初始化标签文本
            onUpdateGroupNames(16, new List<string> { DataParserHelper.getMessage(4484), DataParserHelper.getMessage(4485), DataParserHelper.getMessage(4486), DataParserHelper.getMessage(4487), DataParserHelper.getMessage(4488) });
            // The same five tab strings go to the tab group (index 16) and to labels 44 to 48, in
            // that order.
            onUpdateTxt(44, DataParserHelper.getMessage(4484));
            onUpdateTxt(45, DataParserHelper.getMessage(4485));
            onUpdateTxt(46, DataParserHelper.getMessage(4486));
            onUpdateTxt(47, DataParserHelper.getMessage(4487));
            onUpdateTxt(48, DataParserHelper.getMessage(4488));
            onUpdateName(52, DataParserHelper.getMessage(4314));
            onUpdateTxt(51, DataParserHelper.getMessage(4498));
            onUpdateName(53, DataParserHelper.getMessage(4499));
            onUpdateName(54, DataParserHelper.getMessage(4500));
            onUpdateName(55, DataParserHelper.getMessage(4499));
            onUpdateName(56, DataParserHelper.getMessage(4500));
            onUpdateTxt(57, DataParserHelper.getMessage(4501));
            onUpdateTxt(59, DataParserHelper.getMessage(10014));
            // The init methods run in this order because InitTeasure reads isVip, which InitGold
            // sets.
            InitUI_Item();
            InitGold();
            InitTeasure();
            InitFashion();

            // Default tab is 0, or 1 when IAP is disabled; a Jump_ShopTypeID entry overrides both
            // and is removed, so it applies to this open only.
            int showTabIndex = 0;
            if (PrototypeStorage.Instance.s_shop_setting.without_iap > 0) { showTabIndex = 1; }
            if (TD.val.ContainsKey("Jump_ShopTypeID"))
            {
                showTabIndex = (int)TD.val["Jump_ShopTypeID"];
                TD.val.Remove("Jump_ShopTypeID");
            }
            onUpdateGroupIdx(16, showTabIndex);

            //刷新持有货币数量
            List<Pair<CurrencyType, int>> v = new List<Pair<CurrencyType, int>>();
            // Gold and diamond balances come from condition values 1 and 2 and are sent as one
            // list.
            v.Add(new Pair<CurrencyType, int>(CurrencyType.Gold, DataGetHelper.GetConditionValue(1)));
            v.Add(new Pair<CurrencyType, int>(CurrencyType.Diamond, DataGetHelper.GetConditionValue(2)));
            _currency = v;

            //屏蔽IAP
            without_iap = PrototypeStorage.Instance.s_shop_setting.without_iap > 0;
        }

        public override void OnBtnClose()
        {
            // Closes through the hub with this instance's id after the base close.
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// 初始化钻石购买
        /// </summary>
        private void InitUI_Item()
        {
            // Type 1 configs are inserted at the front, so the list shows them in reverse of the
            // dictionary's enumeration order; type 2 configs go to listVip and other types are
            // ignored.
            List<iap_product_config> tmplst = new List<iap_product_config>();
            foreach (var conf in PrototypeStorage.Instance.dict_iap_product_config.Values)
            {
                if (conf.type == 1)
                {
                    tmplst.Insert(0, conf);
                }
                if (conf.type == 2)
                {
                    listVip.Add(conf);
                }
            }

            _Content_UI_ItemGoodsDiamond = tmplst;

            _Txt_Privilege = DataParserHelper.getMessage(9001);
            _Txt_BtnPrivilege = listVip[0].price;
            // The first-time gift badge (control 40) shows only while the VIP purchase count is 0.
            if (DataStorage.Instance.my_character_statistic_info.shop_vip_count == 0)
            {
                onUpdateState(40, UIStateType.Show);
                _Text_First_time_gift = DataParserHelper.getMessage(9004);
            }
            else
            {
                onUpdateState(40, UIStateType.Hide);
            }

            // Remaining time to the VIP expiry string parsed with DateTime.Parse; any part of a
            // day counts as a full day, e.g. 2.3 days shows 3. Zero or less shows message 9016
            // instead.
            TimeSpan termOfValidity = UIFeatureCommon.GetLeftTime(DateTime.Parse(DataStorage.Instance.my_character_info.vip_expire_time));
            if (termOfValidity.TotalDays > 0)
            {
                string days = Math.Ceiling(termOfValidity.TotalDays).ToString();
                string strChange = DataParserHelper.getMessage(4489);
                _Text_vip_remain = strChange.Replace("%num%", days);
            }
            else
            {
                _Text_vip_remain = DataParserHelper.getMessage(9016);
            }
        }

        private void InitGold()
        {
            string str_desc = DataParserHelper.getMessage(4493);
            // Labels for the single and ten buttons use the same template, with 1 here and the
            // ten-button count set below.
            onUpdateTxt(49, str_desc.Replace("%num%", "1"));
            onUpdateTxt(50, DataParserHelper.getMessage(4497));

            //默认隐藏花费钻石购买提示
            onUpdateState(23, UIStateType.Hide);
            // Controls 23 and 24 start hidden and are shown below only for a non-VIP with 20 or
            // more uses today.
            onUpdateState(24, UIStateType.Hide);

            //从数据里取vip，已经购买次数
            isVip = DataStorage.Instance.my_character_info.is_vip;
            // The base amount from shop settings, condition value 303 and today's exchange count
            // feed the income text and the gold amount.
            int asset_amount = PrototypeStorage.Instance.s_shop_setting.gold_exchange_base_time;
            int gold_multiple = DataGetHelper.GetConditionValue(303);
            num = DataStorage.Instance.my_character_daily_buy_info.daily_gold_exchange;
            // Below 120 the text uses template 4495, else 4496; both get the same %num% and
            // %times% values.
            if (gold_multiple < 120)
            {
                string strChange = DataParserHelper.getMessage(4495);
                strChange = strChange.Replace("%num%", asset_amount.ToString());
                strChange = strChange.Replace("%times%", gold_multiple.ToString());
                _Text_Gold_income_min = strChange;
            }
            else
            {
                string strChange = DataParserHelper.getMessage(4496);
                strChange = strChange.Replace("%num%", asset_amount.ToString());
                strChange = strChange.Replace("%times%", gold_multiple.ToString());
                _Text_Gold_income_min = strChange;
            }

            // Per-stage gold from the player's stage config; e.g. base 100, condition value 20 and
            // stage gold 5 give (100 + 20) * 5 = 600.
            int amount = PrototypeStorage.Instance.dict_stage_config[DataStorage.Instance.my_character_info.stage].gold;
            goldcount = (asset_amount + gold_multiple) * amount;
            _Text_Gold_income_number = UIFeatureCommon.GetAmountStyle(goldcount);

            diamond10cost = 10;
            string str_Buymoney = DataParserHelper.getMessage(4493);
            // Non-VIP players have 20 exchanges a day and see 20 - num left, e.g. 12 used shows 8.
            // Under 10 used the ten-button stays at 10; from 10 to 19 it buys only what is left;
            // at 20 or more it shows 10 and reveals 23 and 24. VIPs get message 4494 and a
            // ten-button of 10.
            if (isVip == 0)
            {
                string strChange = DataParserHelper.getMessage(4492);
                _Text_Surplus = strChange.Replace("%num%", (20 - num).ToString());
                if (num < 10)
                {
                    _buy_gold10 = str_Buymoney.Replace("%num%", "10");

                }
                else if (20 > num)
                {
                    _buy_gold10 = str_Buymoney.Replace("%num%", (20 - num).ToString());
                    diamond10cost = 20 - num;
                }
                else
                {
                    _buy_gold10 = str_Buymoney.Replace("%num%", "10");
                    onUpdateState(23, UIStateType.Show);
                    onUpdateState(24, UIStateType.Show);
                }
            }
            else
            {
                _Text_Surplus = DataParserHelper.getMessage(4494);
                _buy_gold10 = str_Buymoney.Replace("%num%", "10");
            }

            // GetCost takes the limit and buy enums and a count; its second value becomes the cost
            // text, first for diamond10cost exchanges, then for one.
            Pair<int, int> pair = UIFeatureShop.GetCost(ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_GOLD_EXCHANGE, ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_GOLD_EXCHANGE, diamond10cost);
            _Txt_costDiamond10 = pair.second.ToString();

            pair = UIFeatureShop.GetCost(ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_GOLD_EXCHANGE, ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_GOLD_EXCHANGE, 1);
            _Txt_costDiamond = pair.second.ToString();
            // When the first value of the single-exchange cost is above 0, the cost text becomes
            // message 4490, which BuyGold treats as a request with second argument 0 and no
            // diamond check.
            if (pair.first > 0)
            {
                _Txt_costDiamond = DataParserHelper.getMessage(4490);
            }
        }

        private void InitTeasure()
        {
            //将按钮置灰状态
            onUpdateState(27, UIStateType.Hide);
            // Controls 27 to 30 start hidden; each is shown below only when its chest's price list
            // is used up and its last row does not repeat.
            onUpdateState(28, UIStateType.Hide);
            onUpdateState(29, UIStateType.Hide);
            onUpdateState(30, UIStateType.Hide);
            //限时免费
            onUpdateTxt(68, DataParserHelper.getMessage(10059));
            onUpdateTxt(70, DataParserHelper.getMessage(10059));
            onUpdateTxt(69, DataParserHelper.getMessage(10060));
            onUpdateTxt(71, DataParserHelper.getMessage(10060));

            // Icons come from the item ids in shop settings, the same ids onClickFriendFood and
            // onClickDiamondFood open.
            onUpdateImg(66, UIFeatureCommon.GetItemIcon(PrototypeStorage.Instance.s_shop_setting.friend_money_food));
            onUpdateImg(67, UIFeatureCommon.GetItemIcon(PrototypeStorage.Instance.s_shop_setting.diamond_food));
            _Text_Gold_desc = DataParserHelper.getMessage(9002);

            // The count bought today indexes the price list, e.g. 3 rows and 1 bought shows row
            // 1's cost. Past the end, a last row with times -1 keeps charging the last cost;
            // otherwise the chest is sold out, its cost text keeps its earlier value, and tip 4249
            // shows only if box_num names this chest.
            int daily_product_one = DataStorage.Instance.my_character_daily_buy_info.gold_chest_one_count;
            List<dailycost_config> listone = UIFeatureShop.getlist_shop(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_GOLD_CHEST_ONE);
            if (daily_product_one < listone.Count)
            {
                _Text_cost_gold = UIFeatureShop.getstring_shop(listone[daily_product_one].cost);
            }
            else
            {
                if ((int)listone[listone.Count - 1].times == -1)
                {
                    _Text_cost_gold = UIFeatureShop.getstring_shop(listone[listone.Count - 1].cost);
                }
                else
                {
                    onUpdateState(27, UIStateType.Show);
                    if (box_num == 1031)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                    }
                }
            }

            // Same rules for the ten-chest, with its own count, list, control 28 and chest id
            // 1032.
            int daily_product_ten = DataStorage.Instance.my_character_daily_buy_info.gold_chest_ten_count;
            List<dailycost_config> listten = UIFeatureShop.getlist_shop(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_GOLD_CHEST_TEN);
            if (daily_product_ten < listten.Count)
            {
                _Text_cost_gold10 = UIFeatureShop.getstring_shop(listten[daily_product_ten].cost);
            }
            else
            {
                if ((int)listten[listten.Count - 1].times == -1)
                {
                    _Text_cost_gold10 = UIFeatureShop.getstring_shop(listten[listten.Count - 1].cost);
                }
                else
                {
                    onUpdateState(28, UIStateType.Show);
                    if (box_num == 1032)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                    }
                }
            }

            // Local friend coin balance; it shadows the field num, which this method leaves
            // unchanged. A missing currency entry shows 0.
            int num = 0;
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.FriendCoin) != null)
            {
                num = CurrencyManager.Instance.GetCurrency(CurrencyType.FriendCoin).Value;
            }
            _friend_money = UIFeatureCommon.GetAmountStyle(num);
            _Text_Diamond_desc = DataParserHelper.getMessage(9003);

            // Two counters are used: the daily-info count is compared with dailynum below, while
            // the daily-buy count indexes the price list.
            int daily_product_diamond_one = DataStorage.Instance.my_character_daily_info.diamond_chest_one_count;
            int daily_product_one_buy = DataStorage.Instance.my_character_daily_buy_info.diamond_chest_one_count;
            List<dailycost_config> diamond_listone = UIFeatureShop.getlist_shop(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_DIAMOND_CHEST_ONE);
            int dailynum = 0;
            // dailynum comes from the dailyrefresh row with module 1033 and this player's VIP
            // flag; if several match, the last one enumerated wins, and if none match it stays 0,
            // so the override below never applies.
            foreach (var conf in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (conf.module == 1033 && conf.is_vip == isVip)
                {
                    dailynum = conf.num;
                }
            }

            // Unlike the gold chests, a sold-out single diamond chest still shows its last cost
            // next to control 29.
            if (daily_product_one_buy < diamond_listone.Count)
            {
                _Text_cost_diamond = UIFeatureShop.getstring_shop(diamond_listone[daily_product_one_buy].cost);
            }
            else
            {
                if ((int)diamond_listone[diamond_listone.Count - 1].times == -1)
                {
                    _Text_cost_diamond = UIFeatureShop.getstring_shop(diamond_listone[diamond_listone.Count - 1].cost);
                }
                else
                {
                    onUpdateState(29, UIStateType.Show);
                    _Text_cost_diamond = UIFeatureShop.getstring_shop(diamond_listone[diamond_listone.Count - 1].cost);
                    if (box_num == 1033)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                    }
                }
            }
            // While the daily-info count is below dailynum, control 29 is hidden and the cost text
            // becomes message 4490, which Buy_usediamond accepts without a diamond check.
            if (daily_product_diamond_one < dailynum)
            {
                onUpdateState(29, UIStateType.Hide);
                _Text_cost_diamond = DataParserHelper.getMessage(4490);
            }
            // The ten-chest shows the fixed diamond_cost_ten when ten more rows remain, e.g. 3
            // bought of 15 rows gives 13 <= 15; otherwise only a last row with times -1 keeps it
            // buyable, else control 30 shows.
            if (daily_product_one_buy + 10 <= diamond_listone.Count)
            {
                _Text_cost_diamond10 = PrototypeStorage.Instance.s_shop_setting.diamond_cost_ten.ToString();
            }
            else
            {
                if ((int)diamond_listone[diamond_listone.Count - 1].times == -1)
                {
                    _Text_cost_diamond10 = PrototypeStorage.Instance.s_shop_setting.diamond_cost_ten.ToString();
                }
                else
                {
                    onUpdateState(30, UIStateType.Show);
                }
            }
            // Rows left in the price list, e.g. 15 rows and 3 bought shows 12.
            int chestnum = diamond_listone.Count - daily_product_one_buy;
            string Txt_chestnum = DataParserHelper.getMessage(9014);
            _Txt_left_diamond_times =  Txt_chestnum.Replace("%num%", chestnum.ToString());
            _Text_Gold_desc = DataParserHelper.getMessage(9002);
            _Txt_diamondbox = DataParserHelper.getMessage(9015);
        }

        private void InitFashion()
        {
            // Every spread shop config is listed in dictionary order, with the spread point
            // balance, which is 0 when the currency entry is missing.
            List<spread_shop_config> tmplst = new List<spread_shop_config>();
            foreach (var spread in PrototypeStorage.Instance.dict_spread_shop_config.Values)
            {
                tmplst.Add(spread);
            }

            int amount = 0;
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.SpreadPoint) != null)
            {
                amount = CurrencyManager.Instance.GetCurrency(CurrencyType.SpreadPoint).Value;
            }
            _Txt_HonorPoint_num = amount.ToString();
            _Content_UI_ItemShopFashion = tmplst;
        }

        public void BuyGold()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // Non-VIP players are stopped after 20 exchanges, matching the limit InitGold uses.
            if (isVip == 0 && num > 19)
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4404), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
            else
            {
                // The cost text is either message 4490, which skips the balance check, or a number
                // that is parsed and compared with the diamond count. The text comparison comes
                // first, so message 4490 never reaches int.Parse; a shortfall sends the parsed
                // cost to the dialog.
                if ((_Txt_costDiamond.Equals(DataParserHelper.getMessage(4490))) || DataStorage.Instance.my_character_info.diamond >= int.Parse(_Txt_costDiamond))
                {
                    if (_Txt_costDiamond.Equals(DataParserHelper.getMessage(4490)))
                    {
                        change_gold_num = 0;
                    }
                    // Nothing here updates num or the texts; they change only when InitGold runs
                    // again.
                    Protocol_utility.ShopGoldExchange(1, change_gold_num);
                    change_gold_num = 1;
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                }
                else
                {
                    DialogUI(int.Parse(_Txt_costDiamond));
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                }
            }
        }

        /// <summary>
        /// Passes 2 and the cost to CheckCostMoneyEnough; every diamond shortfall in this class
        /// goes through here.
        /// </summary>
        private void DialogUI(int cost)
        {
            UIFeatureCommon.CheckCostMoneyEnough(2, cost);
        }

        public void BuyGold10()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (isVip == 0 && num > 19)
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4404), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
            else
            {
                // Compares diamonds with the ten-exchange cost text and sends diamond10cost as the
                // count, so the request matches the shortened count InitGold set for 10 to 19
                // uses.
                if (DataStorage.Instance.my_character_info.diamond >= int.Parse(_Txt_costDiamond10))
                {
                    Protocol_utility.ShopGoldExchange(diamond10cost, 1);
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                }
                else
                {
                    DialogUI(int.Parse(_Txt_costDiamond10));
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                }
            }
        }
        /// <summary>
        /// Rebuilds only the gold section; other sections keep their texts.
        /// </summary>
        public void ReGoldChange()
        {
            int num = goldcount;
            InitGold();
        }

        public void Buy_usegold()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // Friend coin balance against the parsed single gold-chest cost; box_num is recorded
            // so the next InitTeasure can tie a sold-out tip to this chest.
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.FriendCoin).Value >= int.Parse(_Text_cost_gold))
            {
                Protocol_utility.ShopOpenChest(1031);
                box_num = 1031;
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4400), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        public void Buy_usegold10()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // Same as Buy_usegold for the ten-chest, id 1032.
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.FriendCoin).Value >= int.Parse(_Text_cost_gold10))
            {
                Protocol_utility.ShopOpenChest(1032);
                box_num = 1032;
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4400), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        public void Buy_usediamond()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // As in BuyGold, message 4490 in the cost text skips the diamond check.
            if ((_Text_cost_diamond.Equals(DataParserHelper.getMessage(4490))) || DataStorage.Instance.my_character_info.diamond >= int.Parse(_Text_cost_diamond))
            {
                Protocol_utility.ShopOpenChest(1033);
                box_num = 1033;
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                DialogUI(int.Parse(_Text_cost_diamond));
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        public void Buy_usediamond10()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // The ten diamond chest has no 4490 case and always needs the parsed diamond cost.
            if (DataStorage.Instance.my_character_info.diamond >= int.Parse(_Text_cost_diamond10))
            {
                Protocol_utility.ShopOpenChest(1034);
                box_num = 1034;
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                DialogUI(int.Parse(_Text_cost_diamond10));
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// Rebuilds the chest section, using box_num from the last chest request for the sold-out
        /// tip.
        /// </summary>
        public void ReOpenBox()
        {
            InitTeasure();
        }

        public void Buy_vip()
        {
            // Sends the first VIP config's id and product id with an empty third argument, then
            // sets _isvip for ReBuyVip.
            Protocol_utility.ShopBuyIAP(listVip[0].id, listVip[0].product_id, string.Empty);
            _isvip = true;
        }

        /// <summary>
        /// Rebuilds every section in OnStart's order, then shows the confirmation dialog once if
        /// Buy_vip set the flag; the dialog callback does nothing.
        /// </summary>
        public void ReBuyVip()
        {
            InitUI_Item();
            InitGold();
            InitTeasure();
            InitFashion();
            if (_isvip)
            {
                _isvip = false;
                UIHub.instance.LoadCheckDialog_Shop(DataParserHelper.getMessage(10019), DataParserHelper.getMessage(10020), string.Empty, 1, new Dictionary<UIEnum_CheckDlgBtnType, string>
                {
                    {UIEnum_CheckDlgBtnType.Confirm,DataParserHelper.getMessage(4015)}
                }, (UIEnum_CheckDlgBtnType btn) =>
                {

                });
            }
        }

        /// <summary>
        /// Rebuilds the spread shop list and balance.
        /// </summary>
        public void Changehonor()
        {
            InitFashion();
        }

        /// <summary>
        /// Hides controls 17 to 21, then shows the one for idx 0 to 4; any other value leaves all
        /// five hidden.
        /// </summary>
        public void SelectTab(int idx)
        {
            onUpdateState(17, UIStateType.Hide);
            onUpdateState(18, UIStateType.Hide);
            onUpdateState(19, UIStateType.Hide);
            onUpdateState(20, UIStateType.Hide);
            onUpdateState(21, UIStateType.Hide);
            switch (idx)
            {
                case 0:
                    onUpdateState(17, UIStateType.Show);
                    break;
                case 1:
                    onUpdateState(18, UIStateType.Show);
                    break;
                case 2:
                    onUpdateState(19, UIStateType.Show);
                    break;
                case 3:
                    onUpdateState(20, UIStateType.Show);
                    break;
                case 4:
                    onUpdateState(21, UIStateType.Show);
                    break;
                default:
                    break;
            }
        }

        public void OnRMBShopButton()
        {
        }

        public void onBuyItem()
        {
        }

        /// <summary>
        /// Creates the item from the shop-setting id and stores it under LookItemDetail before
        /// loading the detail panel; onClickDiamondFood does the same with the diamond id.
        /// </summary>
        public void onClickFriendFood()
        {
            Item item = ItemManager.Instance.CreateItem(PrototypeStorage.Instance.s_shop_setting.friend_money_food);
            TD.obj["LookItemDetail"] = item;
            UIHub.instance.LoadUI(UIPanelType.ShowItemDetail);
        }

        public void onClickDiamondFood()
        {
            Item item = ItemManager.Instance.CreateItem(PrototypeStorage.Instance.s_shop_setting.diamond_food);
            TD.obj["LookItemDetail"] = item;
            UIHub.instance.LoadUI(UIPanelType.ShowItemDetail);
        }

        /// <summary>
        /// Removes the seven new-feature keys with the same indices OnStart added.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_GoldTabKey, insID, 31);
            UIFeatureNew.instance.Remove(_BoxTabKey, insID, 32);
            UIFeatureNew.instance.Remove(_FreeBuyGoldNewKey, insID, 33);
            UIFeatureNew.instance.Remove(_GoldFreeBuyBoxNew, insID, 34);
            UIFeatureNew.instance.Remove(_DiamondFreeBuyBoxNew, insID, 35);
            UIFeatureNew.instance.Remove(_GoldFreeBuy10BoxNew, insID, 36);
            UIFeatureNew.instance.Remove(_DiamondFreeBuy10BoxNew, insID, 37);
        }
    }
}
