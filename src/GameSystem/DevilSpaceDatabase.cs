/*
 * Holds the devil-space stages as a singleton StageAsset database and builds DevilSpaceStage
 * objects from it. UpdateByPrototype rebuilds the entries from the shared stage config table,
 * keeping only rows of the demon-space type. The create methods then find an entry by StageLevel
 * or by id. Instance loads the database lazily through GetDatabase, and the LoadDevilSpaceDatabase
 * async path overwrites the cached singleton when it completes.
 */
using UnityEngine;

namespace GameSystem {
    public class DevilSpaceDatabase : StageDatabase {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "DevilSpaceDatabase.asset";

        private static DevilSpaceDatabase _instance;
        public static DevilSpaceDatabase Instance
        {
            get {
                // A null from GetDatabase is not kept, so every access retries until a database is
                // found.
                if (_instance == null) {
                    _instance = GetDatabase<DevilSpaceDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        public override Stage CreateStageByLevel(int level) {
            // Picks the first matching entry in Objects order; null means no devil-space stage has
            // that level.
            foreach (StageAsset asset in Objects) {
                if (asset.StageLevel == level) {
                    return new DevilSpaceStage(asset);
                }
            }
            return null;
        }

        public override Stage CreateStageInstance(int id) {
            // Searches this object rather than the singleton, and leaves the asset's stageType
            // untouched, because the DevilSpaceStage constructor sets the type on the stage
            // itself.
            StageAsset asset = this.GetById(id);
            if (asset == null) {
                Debug.Log("No stage data. id: " + id);
                return null;
            }
            Stage stage = new DevilSpaceStage(asset);
            return stage;
        }

        public override void UpdateByPrototype() {
            Clear();//单一数据库,清空数据
            base.UpdateByPrototype();
            // Every config value is scanned and filtered by type_enum. When two rows share an id,
            // the lookup makes the later row overwrite the same asset.
            foreach (stage_config config in PrototypeStorage.Instance.dict_stage_config.Values) {
                if (config.type_enum == (int)ENUM_STAGE.ENUM_STAGE_DEMON_SPACE) {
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
        public static AssetLoadOp LoadDevilSpaceDatabase() {
            string dbPath = DatabasePath;
            string dbName = DatabaseName;
            return LoadDatabaseAsync<DevilSpaceDatabase>(dbPath, dbName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }
        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg) {
        }
        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg) {
            // Replaces the cached singleton with the asynchronously loaded database.
            _instance = (DevilSpaceDatabase)arg.Obj;
        }
        #endregion
    }
}
