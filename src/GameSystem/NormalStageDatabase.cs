/*
 * Holds normal single-player stages as a singleton StageAsset database and turns them into
 * NormalStage objects. UpdateByPrototype rebuilds the entries from the stage config table, keeping
 * only normal-typed rows. CreateStageByLevel and CreateStageInstance build stages from the first
 * entry with a matching level or from the entry with the given id. Instance loads lazily through
 * GetDatabase, and LoadNormalStageDatabase replaces the cached singleton when the async load
 * completes.
 */
using UnityEngine;

namespace GameSystem {
    public class NormalStageDatabase : StageDatabase {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "NormalStageDatabase.asset";

        private static NormalStageDatabase _instance;
        public static NormalStageDatabase Instance
        {
            get {
                // A null database is not remembered, so later accesses try GetDatabase again.
                if (_instance == null) {
                    _instance = GetDatabase<NormalStageDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }
        public override Stage CreateStageByLevel(int level) {
            // Scans in list order; the first StageLevel match wins, and null is returned when none
            // matches.
            foreach (StageAsset asset in Objects) {
                if (asset.StageLevel == level) {
                    Stage stage = new NormalStage(asset);
                    return stage;
                }
            }
            return null;
        }
        public override Stage CreateStageInstance(int id) {
            StageAsset asset = this.GetById(id);
            if (asset == null) {
                Debug.Log("No stage data. id: " + id);
                return null;
            }
            // Writes SingleplayStage into the stored asset, not a copy, so the type stays set on
            // that entry after the stage is built.
            asset.stageType = StageType.SingleplayStage;
            Stage stage = new NormalStage(asset);
            return stage;
        }

        public override void UpdateByPrototype() {
            // Unlike the other stage databases, this one empties the Objects list directly and
            // never calls the base UpdateByPrototype.
            Objects.Clear();//单一数据库,清空数据
            foreach (stage_config config in PrototypeStorage.Instance.dict_stage_config.Values) {
                if (config.type_enum == (int)ENUM_STAGE.ENUM_STAGE_NORMAL) {
                    // The lookup makes a repeated id update the existing asset rather than add a
                    // duplicate entry.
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
        public static AssetLoadOp LoadNormalStageDatabase() {
            string dbPath = DatabasePath;
            string dbName = DatabaseName;
            return LoadDatabaseAsync<NormalStageDatabase>(dbPath, dbName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }
        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg) {
        }
        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg) {
            // Makes the asynchronously loaded database the cached singleton.
            _instance = (NormalStageDatabase)arg.Obj;
        }
        #endregion
    }
}
