/*
 * Market shop that rebuilds its goods list each time the stored market info array changes. It also
 * carries the lucky-draw quest, which ShopManager.InitQuest creates and assigns.
 */
using System.Collections.Generic;

using WelriLix.Util.Notify;
using GameSystem.ItemSystem;

namespace GameSystem
{
    public class MarketShop : Shop
    {
        private Quest _quest;   // 幸运翻牌

        public MarketShop() { }

        public Quest LuckyQuest
        {
            get { return _quest; }
            set { _quest = value; }
        }

        /// <summary>
        /// 商城的监听服务器数据部分
        /// </summary>
        public override void RegisterServerEvents()
        {
            base.RegisterServerEvents();
            NotifyMgr.AddListener("Storage_my_market_info_arr", OnServerMarketShopUpdate);
        }

        public override void UnRegisterServerEvents()
        {
            base.UnRegisterServerEvents();
            NotifyMgr.RemoveListener("Storage_my_market_info_arr", OnServerMarketShopUpdate);
        }

        private void OnServerMarketShopUpdate()
        {
            // Full rebuild: the old list is dropped, and any entry whose item id yields no item is
            // left out.
            GoodsOnSell.Clear();
            List<market_info> list = DataStorage.Instance.my_market_info_arr;
            for (int i = 0; i < list.Count; i++)
            {
                market_info info = list[i];
                Item curItem = ItemManager.Instance.CreateItem(info.item_id);
                if (curItem != null)
                {
                    curItem.Stack = info.item_num;
                    // price_type is cast to CurrencyType and becomes the only cost of the goods.
                    Goods goods = AddGoods(curItem, (CurrencyType)info.price_type, info.price);
                    goods.Discount = info.discount;
                    // Each entry offers a single unit, so sold 0 gives 1 left and sold 1 gives 0.
                    goods.CountOnSell = 1 - info.sold;
                    goods.RefreshTime = info.refresh_time;
                    goods.NextRefreshTime = info.auto_refresh_time;
                }
            }
        }
    }
}
