/*
 * Holds the arena stages as a singleton database of StageAsset entries and turns those entries
 * into ArenaStage objects. UpdateByPrototype rebuilds the entries from the shared stage config
 * table and keeps only arena-typed rows. CreateStageByLevel and CreateStageInstance then look the
 * entries up by level or by id. The singleton is filled either by the first Instance access,
 * through GetDatabase, or when the asynchronous load started by LoadArenaStageDatabase completes.
 * A completed load replaces whatever Instance had already cached.
 */
using UnityEngine;

namespace GameSystem {
    public class ArenaStageDatabase : StageDatabase {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "ArenaStageDatabase.asset";

        private static ArenaStageDatabase _instance;
        /// <summary>
        /// A null result from GetDatabase is not cached, so the next access tries the load again.
        /// </summary>
        public static ArenaStageDatabase Instance
        {
            get {
                if (_instance == null) {
                    _instance = GetDatabase<ArenaStageDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }
        public override Stage CreateStageByLevel(int level) {
            // Returns a stage for the first entry, in list order, whose StageLevel matches, or
            // null when no entry matches.
            foreach (StageAsset asset in Objects) {
                if (asset.StageLevel == level) {
                    return new ArenaStage(asset);
                }
            }
            return null;
        }
        public override Stage CreateStageInstance(int id) {
            // Looks the id up in the singleton rather than in this object. It then writes
            // ArenaStage into the stored asset's type, so the change stays on the shared entry.
            StageAsset asset = Instance.GetById(id);
            if (asset == null) {
                Debug.Log("No stage data. id: " + id);
                return null;
            }
            asset.stageType = StageType.ArenaStage;
            ArenaStage stage = new ArenaStage(asset);
            return stage;
        }

        public override void UpdateByPrototype() {
            Clear();//单一数据库,清空数据
            base.UpdateByPrototype();
            // After the clear, the GetById lookup lets a later config with an id that is already
            // present update that asset instead of adding a second one.
            foreach (stage_config config in PrototypeStorage.Instance.dict_stage_config.Values) {
                if (config.type_enum == (int)ENUM_STAGE.ENUM_STAGE_ARENA) {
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
        public static AssetLoadOp LoadArenaStageDatabase() {
            string dbPath = DatabasePath;
            string dbName = DatabaseName;
            return LoadDatabaseAsync<ArenaStageDatabase>(dbPath, dbName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }
        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg) {
        }
        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg) {
            // Runs when the async load finishes and makes the loaded object the one that Instance
            // returns from then on.
            _instance = (ArenaStageDatabase)arg.Obj;
        }
        #endregion
    }
}
