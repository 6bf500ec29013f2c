/*
 * Singleton access to the stat-level asset database, loaded on first use from a fixed resource
 * path, with lookup by asset name.
 */
using UnityEngine;

namespace GameSystem
{
    public class StatLevelDatabase : BaseDatabase<StatLevelAsset>
    {
        /// <summary>
        /// Folder and file name handed to GetDatabase to locate the database asset.
        /// </summary>
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "statLevelDatabase.asset";

        private static StatLevelDatabase _instance;

        public StatLevelDatabase() { }

        public static StatLevelDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GetDatabase<StatLevelDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns the first asset whose Name matches exactly, or null.
        /// </summary>
        public StatLevelAsset GetByName(string name)
        {
            foreach (var asset in Objects)
            {
                if (asset.Name == name)
                {
                    return asset;
                }
            }
            return null;
        }
    }
}
