/*
 * Keeps one shared MonsterDatabase of CharacterAssets. It is built either lazily through Instance,
 * using GetDatabase, or asynchronously through LoadMonsterDatabase, whose completion callback
 * stores the loaded object. UpdateByPrototype replaces the contents with one asset per
 * monster_config prototype.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using UnityEngine;
using Utility;
#endregion


namespace GameSystem
{
	public class MonsterDatabase : CharacterDatabase
	{
        const string DatabasePath = "Resources/Databases/";
        const string DatabaseName = "MonsterDatabase.asset";

        static MonsterDatabase                  _instance;

        public MonsterDatabase()
        { }

        /// <summary>
        /// Typed as CharacterDatabase, so callers reach monster entries through the base-class API.
        /// </summary>
        public static CharacterDatabase         Instance 
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GetDatabase<MonsterDatabase> (DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        public override void     UpdateByPrototype()
        {
            base.UpdateByPrototype();

            // Objects is cleared after the base update, so it then holds only the entries built
            // from dict_monster_config, in that dictionary's enumeration order.
            Objects.Clear();
            Dictionary<int, monster_config>.ValueCollection cfgs =  PrototypeStorage.Instance.dict_monster_config.Values;
            foreach (monster_config cfg in cfgs)
            {
                CharacterAsset object_asset = new CharacterAsset();
                object_asset.UpdateByPrototype(cfg);
                Add(object_asset);
            }
        }

        public static AssetLoadOp LoadMonsterDatabase()
        {
            string _DatabasePath = DatabasePath;
            string _DatabaseName = DatabaseName;
            EventHandler<AssetLoadProgressEventArgs> _updateCallback = LoadDatabaseProgressCallback;
            EventHandler<AssetLoadCompleteEventArgs> _completeCallback = LoadDatabaseCompleteCallback;
            // Both callbacks are handed to the shared async loader; the returned operation lets
            // callers track the load.
            return AbstractDatabase<CharacterAsset>.LoadDatabaseAsync<MonsterDatabase>(_DatabasePath, _DatabaseName, _updateCallback, _completeCallback);
        }

        static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {

        }

        /// <summary>
        /// Overwrites _instance even if Instance already loaded one. The cast throws
        /// InvalidCastException if the loaded object is another type.
        /// </summary>
        static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            _instance = (MonsterDatabase)arg.Obj;
        }
    }
}
