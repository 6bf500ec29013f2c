/*
 * Tracks how many times one daily purchase module has been bought and what the next purchase
 * costs. Costs are rebuilt from the dailycost_config table whenever BuyCount changes to a new
 * non-negative number. The rows are filtered by the character's VIP flag, by the module and by the
 * purchase index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using GameSystem.ItemSystem;

namespace GameSystem
{
    public class DailyCost
    {
        public DailyCost(ENUM_DAILY_BUY type)
        {
            Type = type;
        }

        private ENUM_DAILY_BUY _type;

        public ENUM_DAILY_BUY Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _buyCount = 0;

        /// <summary>
        /// A negative value resets the count to 0 without rebuilding Costs, and an unchanged value
        /// does nothing.
        /// </summary>
        public int BuyCount
        {
            get { return _buyCount; }
            set 
            {
                if (_buyCount != value && value >= 0)
                {
                    _buyCount = value;
                    UpdateByStorage();
                }
                else if (value < 0)
                {
                    _buyCount = 0;
                }
            }
        }

        private CostCollection _costs;

        public CostCollection Costs
        {
            get
            {
                if (_costs == null)
                    _costs = new CostCollection();

                return _costs;
            }
        }

        /// <summary>
        /// Pulls the used count for this module. Through the BuyCount setter, Costs are rebuilt
        /// only when the count actually changed.
        /// </summary>
        public void UpdateUsedCountByStorage()
        {
            BuyCount = DataGetHelper.GetConditionValue((int)Type);
        }

        /// <summary>
        /// Clears Costs and refills them from every matching config row, so several rows can add to
        /// the same purchase.
        /// </summary>
        public void UpdateByStorage()
        {
            character_daily_buy_info buyInfo = DataStorage.Instance.my_character_daily_buy_info;

            int isVip = DataStorage.Instance.my_character_info.is_vip;

            Costs.Clear();

            foreach (dailycost_config tConfig in PrototypeStorage.Instance.dict_dailycost_config.Values)
            {
                if (tConfig.is_vip != isVip)
                    continue;

                if (tConfig.module != (int)Type)
                    continue;

                // A negative times applies at any count. Otherwise the row must be for the next
                // purchase: BuyCount 2 matches only times 3.
                if (tConfig.times >= 0 && tConfig.times != BuyCount + 1)
                    continue;

                // Each id and num pair in the row's cost string becomes one cost entry, created by
                // ItemManager.
                List<id_and_num> tIdAndNums = DataParserHelper.getIdAndNumsFromString(tConfig.cost);

                for (int i = 0; i < tIdAndNums.Count; i++)
                {
                    id_and_num _id_and_num = tIdAndNums[i];

                    CommonCost tCost = ItemManager.Instance.CreateCost(_id_and_num.id, _id_and_num.num);

                    Costs.AddCost(tCost);
                }
            }
        }
    }
}
