/*
 * Gives access to the single slot database, loaded lazily or through an async load.
 * UpdateByPrototype sets each slot's stat type from the slot upgrade config table.
 */
namespace GameSystem.ItemSystem
{
    public class EquipmentSlotDatabase : BaseDatabase<EquipmentSlotAsset>
    {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "EquipmentSlot.asset";

        private static EquipmentSlotDatabase _instance;

        public static EquipmentSlotDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GetDatabase<EquipmentSlotDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Only updates slots already in the database and never adds new ones. For each slot, the
        /// first upgrade config whose part matches the slot id sets StatType, in dictionary
        /// enumeration order. A slot with no match keeps its previous stat type.
        /// </summary>
        public override void UpdateByPrototype()
        {
            base.UpdateByPrototype();
            for (var i = 0; i < Objects.Count; i++)
            {
                var asset = GetAtIndex(i);
                foreach (var equipslot_upgrade_config in PrototypeStorage.Instance.dict_equipslot_upgrade_config.Values)
                {
                    if (equipslot_upgrade_config.part == asset.Id)
                    {
                        asset.StatType = (ActorStatType)equipslot_upgrade_config.effect_type;
                        break;
                    }
                }
            }
        }

        public static AssetLoadOp LoadDatabase()
        {
            return LoadDatabaseAsync<EquipmentSlotDatabase>(DatabasePath, DatabaseName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }

        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {
        }

        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            // Overwrites any instance already loaded by the lazy getter.
            _instance = (EquipmentSlotDatabase)arg.Obj;
        }
    }
}
