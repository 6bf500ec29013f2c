/*
 * A single shared database of character assets, stored as
 * Resources/Databases/CharacterDatabase.asset. Instance loads it synchronously the first time it
 * is read while unset. LoadDatabase loads it asynchronously through AssetManager, and the
 * completion callback stores the result as the instance. GetByClass searches the entries in list
 * order.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    /// <summary>
    /// Database of the playable character templates, one per class; MonsterDatabase keeps the
    /// monsters in the same form.
    /// </summary>
    public class CharacterDatabase : BaseDatabase<CharacterAsset>
    {
        private const string DatabasePath = "Resources/Databases/";

        private const string DatabaseName = "CharacterDatabase.asset";

        private static CharacterDatabase _instance;

        public CharacterDatabase()
        { }

        public static CharacterDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The path resolves to the Resources path "Databases/CharacterDatabase"; when
                    // the asset is missing the instance stays null, and the next read tries the
                    // load again.
                    _instance = GetDatabase<CharacterDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        /// <summary>
        /// The first asset of this class, or null.
        /// </summary>
        public CharacterAsset GetByClass(CharacterClassType classType)
        {
            foreach (CharacterAsset asset in Objects)
            {
                // The first match in list order is returned, so when two entries share a class the
                // earlier one wins.
                if (asset.ClassType == classType)
                {
                    return asset;
                }
            }
            return null;
        }

        public static AssetLoadOp LoadDatabase()
        {
            return LoadDatabaseAsync<CharacterDatabase>(DatabasePath, DatabaseName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback);
        }

        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {
        }

        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            // This replaces any instance already loaded synchronously, and the cast throws when
            // the loaded object is not a CharacterDatabase.
            _instance = (CharacterDatabase)arg.Obj;
        }
    }
}
