/*
 * Holds guild-raid stages in a singleton StageAsset database and builds GuildRaidStage objects
 * from it. UpdateByPrototype fills each guild-typed entry in two passes. The first pass reads the
 * common stage config row. The second pass, run only when a guild stage config row exists for the
 * same id, replaces the monster groups and adds the player start and spawner list. Instance loads
 * lazily through GetDatabase, and LoadRaidStageDatabase swaps in the async result when it
 * completes.
 */
using UnityEngine;

namespace GameSystem {
    public class GuildRaidStageDatabase : StageDatabase {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "GuildRaidStageDatabase.asset";

        private static GuildRaidStageDatabase _instance;
        public static GuildRaidStageDatabase Instance
        {
            get {
                // Stays null-checked on each access, so a failed GetDatabase is retried later.
                if (_instance == null) {
                    _instance = GetDatabase<GuildRaidStageDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        public override Stage CreateStageByLevel(int level) {
            // Returns the first entry in list order whose StageLevel equals the argument, or null.
            foreach (StageAsset asset in Objects) {
                if (asset.StageLevel == level) {
                    return new GuildRaidStage(asset);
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
            Stage stage = new GuildRaidStage(asset);
            return stage;
        }

        public override void UpdateByPrototype() {
            Clear();//单一数据库,清空数据
            base.UpdateByPrototype();
            // Only rows whose type_enum is the guild-stage value are kept. Rows of every other
            // type are skipped.
            foreach (stage_config config in PrototypeStorage.Instance.dict_stage_config.Values) {
                if (config.type_enum == (int)ENUM_STAGE.ENUM_STAGE_GUILD_STAGE) {
                    StageAsset asset = this.GetById(config.id);
                    if (asset == null) {
                        asset = new StageAsset();
                        this.Add(asset);
                    }
                    asset.UpdateByPrototype(config);
                    // The second pass runs after the first on purpose: its UpdateByPrototype
                    // clears MonsterGroups, so the guild groups replace the single group built
                    // from the stage config. When no guild row exists, the entry keeps that single
                    // group and gets no spawners.
                    if (PrototypeStorage.Instance.dict_guild_stage_config.ContainsKey(config.id)) {
                        asset.UpdateByPrototype(PrototypeStorage.Instance.dict_guild_stage_config[config.id]);
                    }
                }
            }
        }

        #region Asset Loading ///////////////////////////////////////////////////////////////////////////////
        public static AssetLoadOp LoadRaidStageDatabase() {
            string dbPath = DatabasePath;
            string dbName = DatabaseName;
            return LoadDatabaseAsync<GuildRaidStageDatabase>(dbPath, dbName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }
        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg) {
        }
        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg) {
            // Sets the singleton to the database produced by the async load.
            _instance = (GuildRaidStageDatabase)arg.Obj;
        }
        #endregion
    }
}
