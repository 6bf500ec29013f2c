/*
 * Base StageAsset database with its own singleton and asset file. It is also the parent of the
 * arena, devil-space, guild-raid, normal and sky-tower databases, each of which keeps a separate
 * singleton and overrides the create methods. It builds plain Stage objects by display level with
 * rebirth, by StageLevel, or by id, and can apply a template asset when creating by display level.
 * Instance loads lazily through GetDatabase, and LoadDatabase replaces the cached singleton when
 * its async load completes.
 */
using UnityEngine;

namespace GameSystem {
    public class StageDatabase : BaseDatabase<StageAsset> {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "StageDatabase.asset";

        private static StageDatabase _instance;
        public static StageDatabase Instance
        {
            get {
                // A null from GetDatabase is not cached, so the load is retried on the next
                // access.
                if (_instance == null) {
                    _instance = GetDatabase<StageDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }
        /// <summary>
        /// Not overridden in the derived databases, so it always builds a plain Stage. It uses the
        /// first entry in list order whose DisplayLevel and Rebirth both match, and returns null
        /// when none does.
        /// </summary>
        public virtual Stage CreateStageByDisplayLevel(int rebirth,int level) {
            foreach (StageAsset asset in Objects) {
                if (asset.DisplayLevel == level && asset.Rebirth == rebirth) {
                    Stage stage = new Stage(asset);
                    // Instance here is always StageDatabase's own singleton, so even on a derived
                    // database the template id is resolved in StageDatabase.asset. When no
                    // template is found, the stage keeps only its own asset data.
                    StageAsset templateAsset = Instance.GetById(asset.TemplateMapId);
                    if (templateAsset != null) {
                        stage.UpdateByTemplate(templateAsset);
                    }
                    return stage;
                }
            }
            return null;
        }
        public virtual Stage CreateStageByLevel(int level)
        {
            foreach (StageAsset asset in Objects)
            {
                if (asset.StageLevel == level)
                {
                    return new Stage(asset);
                }
            }
            return null;
        }
        public virtual Stage CreateStageInstance(int id) {
            // Searches this object, so a derived database reached through this base method
            // searches its own entries.
            StageAsset asset = GetById(id);
            if (asset == null) {
                Debug.Log("No stage data. id: " + id);
                return null;
            }
            Stage stage = new Stage(asset);
            return stage;
        }

        #region Asset Loading ///////////////////////////////////////////////////////////////////////////////
        public static AssetLoadOp LoadDatabase() {
            string dbPath = DatabasePath;
            string dbName = DatabaseName;
            return LoadDatabaseAsync<StageDatabase>(dbPath, dbName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }
        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg) {
        }
        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg) {
            // Replaces the cached singleton with the object that the async load produced.
            _instance = (StageDatabase)arg.Obj;
        }
        #endregion
    }
}
