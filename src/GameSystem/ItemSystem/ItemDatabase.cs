/*
 * ItemDatabase holds the ItemAsset entries, loaded either synchronously on first use of Instance
 * or asynchronously through LoadDatabase, and rebuilds them from the item prototype table.
 * CreateItemInstance turns an asset's item type into the matching Item subclass.
 */
using WelriLix.Util.Notify;

namespace GameSystem.ItemSystem
{
    public class ItemDatabase : BaseDatabase<ItemAsset>, IServerNotifyHandler
    {
        const string DatabasePath = "Resources/Databases/";
        const string DatabaseName = "ItemDatabase.asset";
        static ItemDatabase _instance;
        public static ItemDatabase Instance
        {
            get
            {
                // The first read loads the database asset from the fixed path, unless a completed
                // async load has already set the instance.
                if (_instance == null)
                {
                    _instance = GetDatabase<ItemDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        public static AssetLoadOp LoadDatabase()
        {
            return LoadDatabaseAsync<ItemDatabase>(DatabasePath, DatabaseName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }

        static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {
        }

        static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            // The async result replaces whatever instance is held, including one loaded
            // synchronously in the meantime.
            _instance = (ItemDatabase)arg.Obj;
        }

        public Item CreateItemInstance(int id)
        {
            ItemAsset asset = Instance.GetById(id);
            if (asset == null)
            {
                // Unknown ids return null, and only ids above 100000 are logged.
                if(id > 100000)
                    UnityEngine.Debug.Log("No item data. id: " + id);
                return null;
            }

            // Each item type maps to its subclass constructed from the id; any other type, such as
            // None, becomes a plain Item built from the asset.
            switch (asset.itemType)
            {
                case ItemType.Currency: return new Currency(id);
                case ItemType.Equipment: return new Equipment(id);
                case ItemType.Jewel: return new Jewel(id);
                case ItemType.Avatar: return new AvatarItem(id);
                case ItemType.Recipe: return new Recipe(id);
                case ItemType.Dress: return new Dress(id);
                default:
                    Item item = new Item(asset);
                    return item;
            }
        }

        public void RegisterServerEvents()
        {
            NotifyMgr.AddListener("Storage_dict_item_config", OnPrototypeUpdateItem);
        }

        public void UnRegisterServerEvents()
        {
        }

        void OnPrototypeUpdateItem()
        {
        }

        public override void UpdateByPrototype()
        {
            // Existing entries are cleared before the base update. Then each item config is looked
            // up by id, added to the database instance when missing, and refreshed from the
            // config.
            Objects.Clear();
            base.UpdateByPrototype();
            ItemAsset itemAsset = null;
            foreach (item_config itemConfig in PrototypeStorage.Instance.dict_item_config.Values)
            {
                itemAsset = GetById(itemConfig.id);
                if(itemAsset == null)
                {
                    itemAsset = new ItemAsset();
                    ItemDatabase.Instance.Add(itemAsset);
                }
                itemAsset.UpdateByPrototype(itemConfig);
            }
        }
    }
}
