/*
 * A singleton store of BuffAsset definitions, loaded either on first access or asynchronously. It
 * also provides the factory that turns an asset id into a pooled Buff. UpdateByPrototype rebuilds
 * the assets from the configuration tables.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class BuffDatabase:BaseDatabase<BuffAsset>
    {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "buffDatabase.asset";
        private static BuffDatabase _instance;

        public static BuffDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Loaded synchronously on first access, unless the async load has already
                    // completed and set the instance.
                    _instance = GetDatabase<BuffDatabase>(DatabasePath,DatabaseName);
                }
                return _instance;
            }
        }

        public static Buff CreateBuffInstance(int id)
        {
            GameDebug.BeginSample("CreateBuffInstance");
            BuffAsset asset = Instance.GetById(id);
            // The pool receives the asset found by id and builds or reuses a Buff from it.
            Buff buff = ObjectPool<Buff>.Instance.GetObjectFromPool(asset);
            GameDebug.EndSample();
            return buff;
        }

        public static AssetLoadOp LoadDatabase()
        {
            return LoadDatabaseAsync<BuffDatabase>(DatabasePath,DatabaseName,LoadDatabaseProgressCallback,LoadDatabaseCompleteCallback);
        }

        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {

        }

        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            _instance = (BuffDatabase)arg.Obj;
        }

        /// <summary>
        /// Drops assets that have no behaviour assets, then creates or updates one asset per
        /// buff_config row. Only after that does it apply buff_parameter_config rows, so parameter
        /// rows can reach assets created in the same run. Parameter rows whose buff_id has no asset
        /// are ignored. The pruning index advances only when an asset is kept, since removal shifts
        /// the list.
        /// </summary>
        public override void UpdateByPrototype()
        {
            base.UpdateByPrototype();

            BuffAsset asset = null;
            int counter = 0;
            while (counter < Count)
            {
                BuffAsset buffAsset = Objects[counter];
                if (buffAsset.BehaviourAssets.Count == 0)
                {
                    Objects.Remove(buffAsset);
                }
                else
                {
                    counter++;
                }
            }

            foreach (buff_config config in PrototypeStorage.Instance.dict_buff_config.Values)
            {
                asset = GetById(config.id);
                if (asset == null)
                {
                    asset = new BuffAsset();
                    Instance.Add(asset);
                }

                asset.UpdateByPrototype(config);
            }

            foreach (buff_parameter_config config in PrototypeStorage.Instance.dict_buff_parameter_config.Values)
            {
                asset = GetById(config.buff_id);
                if (asset != null)
                {
                    asset.UpdateByPrototype(config);
                }
            }
        }
    }
}
