/*
 * Reads daily refresh and daily purchase rows from PrototypeStorage, filtered by module and the
 * character's VIP flag, and answers UI questions about buying refreshes. GetRefreshInfo checks the
 * refresh row and, once its count is reached, defers to BuyToRefresh, which finds the purchase cap
 * and uses UpdateBuyRefreshCost to price the next purchase. Both return ((status, message),
 * (currency type, amount)), where status is 1 for buyable, 0 for not allowed and -1 for a config
 * error. The other public methods answer single questions from the same rows. Costs are stored as
 * a type*amount string, e.g. 2*50 is currency type 2 and amount 50.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WelriLix.Util;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public static class UIFeatureSysCost
    {
        #region 成员变量

        #endregion

        #region 成员属性

        #endregion

        #region 公有方法

        /// <summary>
        /// 根据每日刷新限制类型获取购买刷新信息
        /// </summary>
        /// <param name="enum_daily_limit"></param>
        /// <param name="enum_daily_buy"></param>
        /// <returns></returns>
        public static Pair<Pair<int, string>, Pair<int, int>> GetRefreshInfo(ENUM_DAILY_LIMIT enum_daily_limit, ENUM_DAILY_BUY enum_daily_buy)
        {
            int bReturn = -1;
            string strReturn = string.Empty;
            int buyCurrencyType = 0;
            int buyCurrencyNum = 0;
            int vip = DataStorage.Instance.my_character_info.is_vip;
            // -2 stays when no row matches and leads to the error branch, as does a num of 0. A
            // num of -1 means buying refreshes is not allowed, and a positive num is the refresh
            // count that must be reached before buying.
            int compareNum = -2;
            List<dailyrefresh_config> daily_listConfig = new List<dailyrefresh_config>();
            foreach (dailyrefresh_config dailylimitConfig in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (dailylimitConfig.module == (int)enum_daily_limit && dailylimitConfig.is_vip == vip)
                {
                    daily_listConfig.Add(dailylimitConfig);
                }
            }
            if (daily_listConfig.Count > 0)
                compareNum = daily_listConfig.First().num;
            if (compareNum > 0)
            {
                int refresh_limit = EnumConditionHelper.getValueFromEnum((int)enum_daily_limit);
                // Buying opens only once the used count reaches num; e.g. num 3 with 2 used gives
                // status 0 and a message where %num1% is 2 and %num2% is 3.
                if (refresh_limit >= compareNum)
                {
                    //可以购买刷新
                    Pair<Pair<int, string>, Pair<int, int>> r = BuyToRefresh(enum_daily_buy);
                    bReturn = r.first.first;
                    strReturn = r.first.second;
                    buyCurrencyType = r.second.first;
                    buyCurrencyNum = r.second.second;
                }
                else
                {
                    //次数小于上限不可购买
                    bReturn = 0;
                    string strGetNum = DataParserHelper.getMessage(4560);
                    strGetNum = strGetNum.Replace("%num1%", refresh_limit.ToString());
                    strGetNum = strGetNum.Replace("%num2%", compareNum.ToString());
                    strReturn = strGetNum;
                    buyCurrencyType = 0;
                    buyCurrencyNum = 0;
                }
            }
            else if (compareNum == -1)
            {
                //不允许购买刷新
                bReturn = 0;
                strReturn = DataParserHelper.getMessage(4561);
                buyCurrencyType = 0;
                buyCurrencyNum = 0;
            }
            else
            {
                //不可知错误
                bReturn = -1;
                strReturn = DataParserHelper.getMessage(4562);
                buyCurrencyType = 0;
                buyCurrencyNum = 0;
            }
            return new Pair<Pair<int, string>, Pair<int, int>>(new Pair<int, string>(bReturn, strReturn), new Pair<int, int>(buyCurrencyType, buyCurrencyNum));
        }
        /// <summary>
        /// 可购买刷新类型
        /// </summary>
        /// <param name="enum_daily_buy"></param>
        /// <returns></returns>
        private static Pair<Pair<int, string>, Pair<int, int>> BuyToRefresh(ENUM_DAILY_BUY enum_daily_buy)
        {
            int bReturn = -1;
            string strReturn = string.Empty;
            int buyCurrencyType = 0;
            int buyCurrencyNum = 0;
            int times = 0;
            int vip = DataStorage.Instance.my_character_info.is_vip;
            List<dailycost_config> daily_listConfig = new List<dailycost_config>();
            foreach (dailycost_config dailylimitConfig in PrototypeStorage.Instance.dict_dailycost_config.Values)
            {
                if (dailylimitConfig.module == (int)enum_daily_buy && dailylimitConfig.is_vip == vip)
                {
                    daily_listConfig.Add(dailylimitConfig);
                }
            }
            if (daily_listConfig.Count > 0)
            {
                // Any row with times -1 marks purchases as unlimited; otherwise the cap is the
                // largest times value, e.g. rows 1, 2 and 3 give a cap of 3.
                bool isUnlimited = daily_listConfig.FindIndex(i => i.times == -1) == -1 ? false : true;
                if (isUnlimited)
                {
                    times = -1;
                }
                else
                {
                    daily_listConfig = daily_listConfig.OrderByDescending(i => i.times).ToList();
                    times = daily_listConfig.First().times;
                }

            }

            // times stays 0 when no row matches, and that falls to the error branch.
            if (times > 0)
            {
                //当前已购买的次数
                int buyUseTime = DataGetHelper.GetConditionValue((int)enum_daily_buy);
                // At the cap, e.g. 3 bought of 3, the status is 0; below it, the next purchase is
                // priced from the tier for buyUseTime + 1.
                if (buyUseTime >= times)
                {
                    bReturn = 0;
                    strReturn = DataParserHelper.getMessage(4563);
                    buyCurrencyType = 0;
                    buyCurrencyNum = 0;
                }
                else
                {
                    //可以购买刷新
                    Pair<int, int> buyToRefreshConfig = UpdateBuyRefreshCost(buyUseTime, daily_listConfig);
                    if (buyToRefreshConfig.first == -1)
                    {
                        bReturn = -1;
                        strReturn = DataParserHelper.getMessage(4562);
                        buyCurrencyType = 0;
                        buyCurrencyNum = 0;
                    }
                    else
                    {
                        //可以购买刷新
                        bReturn = 1;
                        string strGetNum = DataParserHelper.getMessage(4564);
                        strGetNum = strGetNum.Replace("%num1%", buyUseTime.ToString());
                        strGetNum = strGetNum.Replace("%num2%", times.ToString());
                        strReturn = strGetNum;
                        buyCurrencyType = buyToRefreshConfig.first;
                        buyCurrencyNum = buyToRefreshConfig.second;
                    }
                }
            }
            else if (times == -1)
            {
                //可以购买刷新
                int buyUseTime = DataGetHelper.GetConditionValue((int)enum_daily_buy);
                Pair<int, int> buyToRefreshConfig = UpdateBuyRefreshCost(buyUseTime, daily_listConfig);
                if (buyToRefreshConfig.first == -1)
                {
                    bReturn = -1;
                    strReturn = DataParserHelper.getMessage(4562);
                    buyCurrencyType = 0;
                    buyCurrencyNum = 0;
                }
                else
                {
                    //可以购买刷新
                    bReturn = 1;
                    strReturn = DataParserHelper.getMessage(4565);
                    buyCurrencyType = buyToRefreshConfig.first;
                    buyCurrencyNum = buyToRefreshConfig.second;
                }
            }
            else
            {
                //不可知错误
                bReturn = -1;
                strReturn = DataParserHelper.getMessage(4562);
                buyCurrencyType = 0;
                buyCurrencyNum = 0;
            }
            return new Pair<Pair<int, string>, Pair<int, int>>(new Pair<int, string>(bReturn, strReturn), new Pair<int, int>(buyCurrencyType, buyCurrencyNum));
        }
        /// <summary>
        /// 获取当前需扣除的消耗类型与数量
        /// </summary>
        /// <param name="buyUseTime"></param>
        /// <param name="buyConfigs"></param>
        /// <returns></returns>
        private static Pair<int, int> UpdateBuyRefreshCost(int buyUseTime, List<dailycost_config> buyConfigs)
        {
            // Every path overwrites type and consumption; (-1, -1) comes back when neither the
            // tier nor a -1 row exists, and both callers treat that as a config error.
            int type = 2;
            int consumption = 0;
            // Tiers are keyed by purchase number, so with 2 already bought the row with times 3
            // prices the next purchase; the row with times -1 covers purchases past the listed
            // tiers.
            dailycost_config buyConfig = buyConfigs.Find(i => i.times == buyUseTime + 1);
            if (buyConfig == null)
            {
                buyConfig = buyConfigs.Find(i => i.times == -1);
                if (buyConfig == null)
                {
                    type = -1;
                    consumption = -1;
                }
                else
                {
                    // int.Parse throws unless the cost string has two integer fields on either
                    // side of the *.
                    string[] cost = buyConfig.cost.Split('*');
                    type = int.Parse(cost[0]);
                    consumption = int.Parse(cost[1]);
                }
            }
            else
            {
                string[] cost = buyConfig.cost.Split('*');
                type = int.Parse(cost[0]);
                consumption = int.Parse(cost[1]);
            }
            return new Pair<int, int>(type, consumption);
        }
        /// <summary>
        /// 获取当前剩余可用次数
        /// </summary>
        /// <param name="enum_daily_limit"></param>
        /// <returns></returns>
        public static int GetLeftCanUseTime(ENUM_DAILY_LIMIT enum_daily_limit)
        {
            int leftTime = 0;
            int vip = DataStorage.Instance.my_character_info.is_vip;
            int upLimit = 0;
            List<dailyrefresh_config> daily_listConfig = new List<dailyrefresh_config>();
            foreach (dailyrefresh_config dailylimitConfig in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (dailylimitConfig.module == (int)enum_daily_limit && dailylimitConfig.is_vip == vip)
                {
                    daily_listConfig.Add(dailylimitConfig);
                }
            }
            // With no matching row upLimit stays 0, so the result is the used count negated;
            // nothing is clamped, e.g. num 5 with 2 used leaves 3.
            if (daily_listConfig.Count > 0)
                upLimit = daily_listConfig.First().num;
            int current = EnumConditionHelper.getValueFromEnum((int)enum_daily_limit);
            leftTime = upLimit - current;
            return leftTime;
        }
        /// <summary>
        /// 获取当前剩余可购买次数
        /// </summary>
        /// <param name="enum_daily_buy"></param>
        /// <returns></returns>
        public static int GetLeftCanBuyTime(ENUM_DAILY_BUY enum_daily_buy)
        {
            int time = 0;
            // VIP status comes from UIFeatureChara.IsVip and is mapped to 1 or 0 to compare with
            // the rows' is_vip.
            int isVip = UIFeatureChara.IsVip(DataStorage.Instance.my_character_info.id) ? 1 : 0;
            List<dailycost_config> daily_listConfig = new List<dailycost_config>();
            foreach (dailycost_config dailyConfig in PrototypeStorage.Instance.dict_dailycost_config.Values)
            {
                if (dailyConfig.module == (int)enum_daily_buy && dailyConfig.is_vip == isVip)
                {
                    daily_listConfig.Add(dailyConfig);
                }
            }
            if (daily_listConfig.Count > 0)
            {
                bool isUnlimited = daily_listConfig.FindIndex(i => i.times == -1) == -1 ? false : true;
                if (isUnlimited)
                {
                    time = -1;
                }
                else
                {
                    daily_listConfig = daily_listConfig.OrderByDescending(i => i.times).ToList();
                    time = daily_listConfig.First().times;
                }
            }
            // -1 means unlimited and is returned as it is. Otherwise the cap minus the bought
            // count is floored at 0, e.g. cap 5 with 7 counted gives 0, and with no rows the cap
            // is 0, so the result is 0.
            if (time == -1)
                return -1;
            int current = DataGetHelper.GetConditionValue((int)enum_daily_buy);
            int num = time - current;
            if(num<0)
                num = 0;
            return num;
        }
        /// <summary>
        /// 获取消耗资源类型
        /// </summary>
        /// <param name="enum_daily_buy"></param>
        /// <returns></returns>
        public static int GetBuyCurrencyType(ENUM_DAILY_BUY enum_daily_buy)
        {
            // Rows match on module alone, and each two-part cost overwrites costType, so the last
            // matching row in dictionary order decides; 0 means no row matched.
            int costType = 0;
            List<dailycost_config> daily_listConfig = new List<dailycost_config>();
            foreach (dailycost_config dailyConfig in PrototypeStorage.Instance.dict_dailycost_config.Values)
            {
                if (dailyConfig.module == (int)enum_daily_buy)
                {
                    string[] value = dailyConfig.cost.Split('*');
                    if (value.Length == 2)
                        costType = int.Parse(value[0]);
                }
            }
            return costType;
        }
        /// <summary>
        /// 获取连续购买多次的总消耗数量
        /// </summary>
        /// <param name="enum_daily_buy"></param>
        /// <param name="times"></param>
        /// <returns></returns>
        public static int GetAllCostBuySeveralTimes(ENUM_DAILY_BUY enum_daily_buy, int times)
        {
            int costNum = 0;
            List<dailycost_config> daily_listConfig = new List<dailycost_config>();
            int vip = DataStorage.Instance.my_character_info.is_vip;
            foreach (dailycost_config dailyConfig in PrototypeStorage.Instance.dict_dailycost_config.Values)
            {
                if (dailyConfig.module == (int)enum_daily_buy && dailyConfig.is_vip == vip)
                {
                    daily_listConfig.Add(dailyConfig);
                }
            }
            int current = DataGetHelper.GetConditionValue((int)enum_daily_buy);
            // Purchases current + 1 to current + times each add the amount of their exact tier, or
            // else of the -1 row, or nothing if neither exists. E.g. with 1 bought and rows 2 at
            // 1*10, 3 at 1*20 and -1 at 1*30, times 3 sums 10 + 20 + 30 = 60.
            for (int i = 1; i <= times; i++)
            {
                bool isHave = false;
                int j = 0;
                for (; j < daily_listConfig.Count; j++)
                {
                    if (daily_listConfig[j].times == (current + i))
                    {
                        isHave = true;
                        break;
                    }
                }
                if (isHave)
                {
                    string[] value = daily_listConfig[j].cost.Split('*');
                    if (value.Length == 2)
                        costNum += int.Parse(value[1]);
                }
                else
                {
                    for (int k = 0; k < daily_listConfig.Count; k++)
                    {
                        if (daily_listConfig[k].times == -1)
                        {
                            string[] value = daily_listConfig[k].cost.Split('*');
                            if (value.Length == 2)
                                costNum += int.Parse(value[1]);
                            break;
                        }
                    }
                }

            }
            return costNum;
        }
        /// <summary>
        /// 获取最后一档的消耗数量
        /// </summary>
        /// <param name="enum_daily_buy"></param>
        /// <returns></returns>
        public static int GetLastCost(ENUM_DAILY_BUY enum_daily_buy)
        {
            int costNum = 0;
            List<dailycost_config> daily_listConfig = new List<dailycost_config>();
            int vip = DataStorage.Instance.my_character_info.is_vip;
            foreach (dailycost_config dailyConfig in PrototypeStorage.Instance.dict_dailycost_config.Values)
            {
                if (dailyConfig.module == (int)enum_daily_buy && dailyConfig.is_vip == vip)
                {
                    daily_listConfig.Add(dailyConfig);
                }
            }
            // When a -1 row is present, its amount is returned.
            for (int j = 0; j < daily_listConfig.Count; j++)
            {
                if (daily_listConfig[j].times == -1)
                {
                    string[] value = daily_listConfig[j].cost.Split('*');
                    if (value.Length == 2)
                        costNum = int.Parse(value[1]);
                    return costNum;
                }
            }
            // Without a -1 row, the tier whose times equals the row count is used, which is the
            // top tier when tiers run from 1 to N, e.g. three rows use times 3; if none matches, 0
            // is returned.
            if (daily_listConfig.Count > 0)
            {
                for (int k = 0; k < daily_listConfig.Count; k++)
                {
                    if (daily_listConfig[k].times == daily_listConfig.Count)
                    {
                        string[] value = daily_listConfig[k].cost.Split('*');
                        if (value.Length == 2)
                            costNum = int.Parse(value[1]);
                        return costNum;
                    }
                }
            }
            return costNum;
        }

        #endregion

        #region 私有方法

        #endregion

    }
}
