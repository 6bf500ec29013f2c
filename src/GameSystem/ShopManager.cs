/*
 * Keeps one shop per ShopType, each created on first request, and builds the lucky-draw quest of
 * the market. Market and Melting get their own shop classes, and every other type gets a plain
 * Shop. Registering or unregistering server events walks every ShopType except INVALID, which also
 * creates any shop not yet cached. InitQuest depends on the Shop collection of QuestManager and on
 * the market setting prototype.
 */
using System;
using System.Collections.Generic;

using GameSystem.ItemSystem;

namespace GameSystem
{
    public class ShopManager : IServerNotifyHandler
    {
        private Dictionary<ShopType, Shop> _shops;
        public ShopManager() { }

        /// <summary>
        /// Resolves through PlayerManager rather than a static field of its own, so it returns
        /// whichever ShopMgr the player manager holds.
        /// </summary>
        public static ShopManager Instance
        {
            get { return PlayerManager.Instance.ShopMgr; }
        }

        public Dictionary<ShopType, Shop> Shops
        {
            get
            {
                if (_shops == null)
                {
                    _shops = new Dictionary<ShopType, Shop>();
                }
                return _shops;
            }
        }

        /// <summary>
        /// Types not listed in the switch fall through as well, so the result is never null.
        /// </summary>
        public Shop CreateShop(ShopType type)
        {
            Shop shop = null;
            switch (type)
            {
                case ShopType.Diamond:
                    break;
                case ShopType.Fashion:
                    break;
                case ShopType.Gold:
                    break;
                case ShopType.Market:
                    shop = new MarketShop();
                    break;
                case ShopType.Treasure:
                    break;
                case ShopType.VIP:
                    break;
                case ShopType.Melting:
                    shop = new MeltingShop();
                    break;
            }
            if (shop == null)
            {
                shop = new Shop();
            }
            return shop;
        }

        /// <summary>
        /// Returns null when the type is INVALID or when the cached shop is not of type T.
        /// </summary>
        public T GetShop<T>(ShopType type) where T : Shop
        {
            return GetShop(type) as T;
        }

        /// <summary>
        /// The shop is cached on the first call, so later calls for the same type return the same
        /// instance.
        /// </summary>
        public Shop GetShop(ShopType type)
        {
            if (type == ShopType.INVALID)
            {
                return null;
            }
            if (!Shops.ContainsKey(type))
            {
                Shops.Add(type, CreateShop(type));
            }
            return Shops[type];
        }

        /// <summary>
        /// 初始化幸运翻牌任务
        /// </summary>
        public void InitQuest()
        {
            QuestCollection questCollection = QuestManager.Instance.GetQuests(QuestType.Shop);
            questCollection.Clear();
            // Used when the market setting prototype is absent; otherwise chest_max replaces it.
            int luckyMax = 10; // 大概也是这个数，跟服务器协商;
            if (PrototypeStorage.Instance.s_market_setting != null)
            {
                luckyMax = PrototypeStorage.Instance.s_market_setting.chest_max; // 大概也是这个数;
            }
            CommonObjective commonObjective = QuestManager.CreateObjective(ENUM_CONDITION.ENUM_CONDITION_MARKET_CHEST_COUNT, luckyMax);
            // The quest gets only this chest-count objective, with no Id, rewards or costs from a
            // config.
            Quest quest = new Quest();
            quest.Objectives.AddObjective(commonObjective);
            questCollection.Quests.Add(quest);
            MarketShop marketShop = GetShop<MarketShop>(ShopType.Market);
            marketShop.LuckyQuest = quest;
            // Init runs after the quest is added, so its objective handler gets bound. The market
            // shop holds the same quest instance.
            questCollection.Init();
        }

        /// <summary>
        /// 商城的监听服务器数据部分
        /// </summary>
        public void RegisterServerEvents()
        {
            // Enumerating all ShopType values means every non-INVALID shop is created and
            // registered here, even one never requested before.
            foreach (ShopType type in Enum.GetValues(typeof(ShopType)))
            {
                if (type == ShopType.INVALID)
                {
                    continue;
                }
                Shop shop = GetShop(type);
                if (shop != null)
                {
                    shop.RegisterServerEvents();
                }
            }
        }

        public void UnRegisterServerEvents()
        {
            foreach (ShopType type in Enum.GetValues(typeof(ShopType)))
            {
                if (type == ShopType.INVALID)
                {
                    continue;
                }
                Shop shop = GetShop(type);
                if (shop != null)
                {
                    shop.UnRegisterServerEvents();
                }
            }
        }
    }
}
