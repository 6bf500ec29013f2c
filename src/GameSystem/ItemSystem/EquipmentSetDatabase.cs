/*
 * Gives access to the single EquipmentSetDatabase instance, either loaded on request from a fixed
 * resource path or assigned when an async load completes. It turns stored set assets into runtime
 * EquipmentSetCollection objects. It can also rebuild its assets from prototype tables: the suit
 * table supplies the sets, and the enchant table supplies each set's pieces.
 */
namespace GameSystem.ItemSystem
{
    public class EquipmentSetDatabase : BaseDatabase<EquipmentSetAsset>
    {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "EquipmentSetDatabase.asset";

        private static EquipmentSetDatabase _instance;
        public static EquipmentSetDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Loads synchronously on first use, unless the async load has already assigned
                    // the field.
                    _instance = GetDatabase<EquipmentSetDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns null and logs when the id is unknown. The new collection has no ParentChara, so
        /// its tiers are built without class-specific stat setup.
        /// </summary>
        public EquipmentSetCollection CreateEquipmentSetInstance(int id)
        {
            var asset = GetById(id);
            if (asset == null)
            {
                UnityEngine.Debug.Log("No set data. id: " + id);

                return null;
            }
            var item = new EquipmentSetCollection(asset);

            return item;
        }

        /// <summary>
        /// For every suit config, updates or creates the matching asset, then rebuilds its piece
        /// list by scanning every enchant config for a matching suitid. The work grows with suits
        /// times enchants. Existing assets with no suit config are left as they are.
        /// </summary>
        public override void UpdateByPrototype()
        {
            base.UpdateByPrototype();

            EquipmentSetAsset asset = null;
            foreach (var pairs in PrototypeStorage.Instance.dict_suit_config)
            {
                asset = GetById(pairs.Value.id);
                if (asset == null)
                {
                    asset = new EquipmentSetAsset();
                    asset.Id = pairs.Value.id;
                    // New assets are added through Instance, not through the object this method
                    // runs on.
                    Instance.Add(asset);
                }
                asset.UpdateByPrototype(pairs.Value);

                asset.SetParts.Clear();
                EquipmentSetPartAsset partAsset = null;
                foreach (var part in PrototypeStorage.Instance.dict_enchant_config.Values)
                {
                    if (part.suitid == asset.Id)
                    {
                        partAsset = new EquipmentSetPartAsset();
                        partAsset.UpdateByPrototype(part);
                        asset.SetParts.Add(partAsset);
                    }
                }
            }
        }


        public static AssetLoadOp LoadDatabase()
        {
            return LoadDatabaseAsync<EquipmentSetDatabase>(DatabasePath, DatabaseName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }

        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {
        }

        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            // Replaces any instance the lazy getter has already loaded with the asynchronously
            // loaded one.
            _instance = (EquipmentSetDatabase)arg.Obj;
        }
    }
}
