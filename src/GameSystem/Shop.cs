/*
 * Goods pairs an item with a lazily created cost collection and sale details, and Shop keeps the
 * list of goods on sale. AddGoods builds each entry with a single cost from a currency and a
 * price. It returns the entry so derived shops can fill in the remaining fields. The empty
 * server-event hooks are overridden by shops that rebuild their list from server data.
 */
using System.Collections.Generic;

using WelriLix.Util.Notify;
using GameSystem.ItemSystem;

namespace GameSystem
{
    public class Goods
    {
        private int _id;
        private Item _item;
        private int _countOnSell;
        private float _discount;
        private CostCollection _cost;
        private string _refreshTime;
        private string _nextRefreshTime;

        public Goods() { }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        public float Discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        public int CountOnSell
        {
            get { return _countOnSell; }
            set { _countOnSell = value; }
        }
        public string RefreshTime
        {
            get { return _refreshTime; }
            set { _refreshTime = value; }
        }
        public string NextRefreshTime
        {
            get { return _nextRefreshTime; }
            set { _nextRefreshTime = value; }
        }
        /// <summary>
        /// Created on first read, so Cost is never null for callers.
        /// </summary>
        public CostCollection Cost
        {
            get
            {
                if (_cost == null)
                {
                    _cost = new CostCollection();
                }
                return _cost;
            }
        }
    }

    public class Shop : IServerNotifyHandler
    {
        private ShopType _shopType;
        private List<Goods> _goods;
        public Shop() { }

        public ShopType shopType
        {
            get { return _shopType; }
            set { _shopType = value; }
        }

        public List<Goods> GoodsOnSell
        {
            get
            {
                if (_goods == null)
                {
                    _goods = new List<Goods>();
                }
                return _goods;
            }
        }

        /// <summary>
        /// Empties the list only; the goods objects themselves are not otherwise touched.
        /// </summary>
        public void Clear()
        {
            GoodsOnSell.Clear();
        }
        public Goods AddGoods(Item item, CurrencyType currencyType, int price)
        {
            Goods goods = new Goods();
            goods.item = item;
            // The currency enum value is passed as the cost id, so each goods entry carries
            // exactly one cost.
            CommonCost cost = ItemManager.Instance.CreateCost((int)currencyType, price);
            goods.Cost.AddCost(cost);

            GoodsOnSell.Add(goods);
            return goods;
        }

        public virtual void RegisterServerEvents()
        {
        }

        public virtual void UnRegisterServerEvents()
        {
        }
    }
}
