/*
 * Holds the ProfessionAsset entries and turns them into Profession instances. The singleton is
 * loaded on first use from a fixed resource path, or it is set when an async load started by
 * LoadDatabase finishes. UpdateByPrototype syncs the assets with the profession configs in
 * PrototypeStorage.
 */
using UnityEngine;

namespace GameSystem
{
    public class ProfessionDatabase : BaseDatabase<ProfessionAsset>
    {
        // Constants
        private const string DatabasePath = "Resources/Databases/";

        private const string DatabaseName = "ProfessionDatabase.asset";

        // Singleton
        private static ProfessionDatabase _instance;

        public static ProfessionDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Loaded synchronously on first access; an async load from LoadDatabase
                    // replaces this instance when it completes.
                    _instance = GetDatabase<ProfessionDatabase>(DatabasePath, DatabaseName);
                }

                return _instance;
            }
        }

        public ProfessionAsset GetAsset(CharacterClassType type, int level, int rebirth)
        {
            // A linear scan that returns the first asset whose class, profession level and rebirth
            // level all match. When entries are duplicated, the later ones are never reached, and
            // null means nothing matched.
            foreach (ProfessionAsset asset in Objects)
            {
                if (asset.CharaClass == type && asset.ProfessionLevel == level &&
                    asset.RebirthLevel == rebirth)
                    return asset;
            }

            return null;
        }

        public Profession CreateProfessionInstance(CharacterClassType type, int level, int rebirth)
        {
            Profession prof = null;

            ProfessionAsset asset = GetAsset(type, level, rebirth);
            // If no asset matches, the result is null rather than an empty Profession, so callers
            // must check it.
            if (asset != null)
            {
                prof = new Profession(asset);
            }

            return prof;
        }

        public override void UpdateByPrototype()
        {
            base.UpdateByPrototype();

            foreach (profession_config config in PrototypeStorage.Instance.dict_profession_config.Values)
            {
                // Configs are matched to assets by id. A config with no asset gets a new asset,
                // which is added to the database and then filled from the config; an existing
                // asset is updated in place.
                ProfessionAsset asset = GetById(config.id);
                if (asset == null)
                {
                    asset = new ProfessionAsset();
                    Add(asset);
                }

                asset.UpdateByPrototype(config);
            }
        }

        public static AssetLoadOp LoadDatabase()
        {
            string folder = DatabasePath;
            string prefix = DatabaseName;
            return
                LoadDatabaseAsync<ProfessionDatabase>(folder, prefix,
                    LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }

        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {
        }

        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            // Stores the loaded object as the singleton. The cast throws if the loaded object is
            // not a ProfessionDatabase.
            _instance = (ProfessionDatabase) arg.Obj;
        }
    }
}
