/*
 * Melting shop that rebuilds its goods from the stored melting shop info array on each update.
 * Everything is priced in melting currency, and equipment gets its stored attributes back.
 * RefreshCost is a lazily created cost collection that nothing here fills.
 */
using System.Collections.Generic;

using WelriLix.Util.Notify;
using GameSystem.ItemSystem;

namespace GameSystem
{
    public class MeltingShop : Shop
    {
        private CostCollection _refreshCost;
        public MeltingShop() { }

        public CostCollection RefreshCost
        {
            get
            {
                if (_refreshCost == null)
                {
                    _refreshCost = new CostCollection();
                }
                return _refreshCost;
            }
        }
        /// <summary>
        /// 商城的监听服务器数据部分
        /// </summary>
        public override void RegisterServerEvents()
        {
            base.RegisterServerEvents();
            NotifyMgr.AddListener("Storage_my_meltingshop_info_arr", OnMeltingShopUpdate);
        }

        public override void UnRegisterServerEvents()
        {
            base.UnRegisterServerEvents();
            NotifyMgr.RemoveListener("Storage_my_meltingshop_info_arr", OnMeltingShopUpdate);
        }

        private void OnMeltingShopUpdate()
        {
            // Full rebuild; any info whose prototype id yields no item is skipped.
            Clear();
            List<meltingshop_info> list = DataStorage.Instance.my_meltingshop_info_arr;
            meltingshop_info info = null;
            for (int i = 0; i < list.Count; i++)
            {
                info = list[i];
                Item curItem = ItemManager.Instance.CreateItem(info.item_proto_id);
                if (curItem != null)
                {
                    // Only equipment takes its attributes from item_attrib; other items keep what
                    // CreateItem gave them.
                    Equipment e = curItem as Equipment;
                    if(e != null)
                    {
                        e.SetupAttribute(info.item_attrib);
                    }
                    Goods goods = AddGoods(curItem, CurrencyType.Melting, info.price);
                    // The id comes from the server entry, not the item, so two goods of the same
                    // prototype still have distinct ids.
                    goods.Id = info.id;
                }
            }
        }
    }
}
