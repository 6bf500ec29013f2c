/*
 * Holds sky-tower stages as a singleton StageAsset database and builds SkyTowerStage objects from
 * it. UpdateByPrototype clears the store and repopulates it from the shared stage config table,
 * keeping only sky-tower rows. The create methods then look an entry up by StageLevel or by id.
 * Instance loads lazily through GetDatabase, and LoadSkyTowerDatabase overwrites the cached
 * singleton once the async load completes.
 */
using UnityEngine;

namespace GameSystem {
    public class SkyTowerDatabase : StageDatabase {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "SkyTowerDatabase.asset";

        private static SkyTowerDatabase _instance;
        public static SkyTowerDatabase Instance
        {
            get {
                // Null results are not cached, so the lookup repeats on the next access.
                if (_instance == null) {
                    _instance = GetDatabase<SkyTowerDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        public override Stage CreateStageByLevel(int level) {
            // The first entry in list order with a matching StageLevel is used; no match returns
            // null.
            foreach (StageAsset asset in Objects) {
                if (asset.StageLevel == level) {
                    return new SkyTowerStage(asset);
                }
            }
            return null;
        }

        public override Stage CreateStageInstance(int id) {
            // Reads from this object, not the singleton, and does not change the asset's
            // stageType.
            StageAsset asset = this.GetById(id);
            if (asset == null) {
                Debug.Log("No stage data. id: " + id);
                return null;
            }
            Stage stage = new SkyTowerStage(asset);
            return stage;
        }

        public override void UpdateByPrototype() {
            Clear();//单一数据库,清空数据
            base.UpdateByPrototype();
            // Filters on type_enum; the GetById lookup lets a repeated id overwrite the earlier
            // asset instead of appending a second one.
            foreach (stage_config config in PrototypeStorage.Instance.dict_stage_config.Values) {
                if (config.type_enum == (int)ENUM_STAGE.ENUM_STAGE_SKY_TOWER) {
                    StageAsset asset = this.GetById(config.id);
                    if (asset == null) {
                        asset = new StageAsset();
                        this.Add(asset);
                    }
                    asset.UpdateByPrototype(config);
                }
            }
        }

        #region Asset Loading ///////////////////////////////////////////////////////////////////////////////
        public static AssetLoadOp LoadSkyTowerDatabase() {
            string dbPath = DatabasePath;
            string dbName = DatabaseName;
            return LoadDatabaseAsync<SkyTowerDatabase>(dbPath, dbName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }
        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg) {
        }
        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg) {
            // Stores the async-loaded database so Instance returns it from then on.
            _instance = (SkyTowerDatabase)arg.Obj;
        }
        #endregion
    }
}
