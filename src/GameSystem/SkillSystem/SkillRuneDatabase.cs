/*
 * Keeps rune skills in their own database file with a separate singleton, and builds each rune by
 * copying the skill it is linked to in SkillDatabase. UpdateByPrototype creates or updates runes
 * from rune rows. AutoLoadData then copies each linked skill's definition into its rune while
 * keeping the rune's own identity.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class SkillRuneDatabase : SkillDatabase
    {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "skillRuneDatabase.asset";
        private static SkillRuneDatabase _instance;
        /// <summary>
        /// new hides the base Instance, so code holding a SkillDatabase-typed reference still
        /// reaches the skill database singleton.
        /// </summary>
        public static new SkillRuneDatabase Instance
        {
            get
            {
                if (_instance == null)
                    _instance = GetDatabase<SkillRuneDatabase>(DatabasePath, DatabaseName);
                return _instance;
            }
        }

        /// <summary>
        /// Same as the base, except the pool hands out SkillRune objects.
        /// </summary>
        public override Skill CreateSkillInstance(int id)
        {
            SkillAsset asset = GetById(id);
            if (asset == null)
                return null;

            Skill skill = null;

            skill = ObjectPool<SkillRune>.GetInstance().GetObjectFromPool(asset);
            return skill;
        }

        public static AssetLoadOp LoadSkillRuneDatabase()
        {
            string bundleFolder = DatabasePath;
            string bundleName = DatabaseName;
            EventHandler<AssetLoadProgressEventArgs> progressCallback = LoadDatabaseProgressCallback;
            EventHandler<AssetLoadCompleteEventArgs> completeCallback = LoadDatabaseCompleteCallback;
            return LoadDatabaseAsync<SkillRuneDatabase>(bundleFolder, bundleName, progressCallback, completeCallback);
        }

        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {
        }

        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            _instance = (SkillRuneDatabase)arg.Obj;
        }

        /// <summary>
        /// Does not call the base, so there is no pruning and no skill, parameter or pet rows
        /// apply; only rune rows are read.
        /// </summary>
        public override void UpdateByPrototype()
        {
            SkillAsset skillAsset = null;
            foreach (rune_config config in PrototypeStorage.Instance.dict_rune_config.Values)
            {
                skillAsset = GetById(config.id);
                if (skillAsset == null)
                {
                    skillAsset = new SkillAsset();
                    Instance.Add(skillAsset);
                }
                skillAsset.UpdateByPrototype(config);
            }
        }

        public override void AutoLoadData()
        {
            base.AutoLoadData();
            // CopyFrom overwrites icon name and description with the linked skill's values, so
            // these, along with id and name, are saved before the copy and written back after it.
            // Runes with Lock set, or whose related skill id is not found, are left untouched.
            foreach (SkillAsset asset in Objects)
            {
                int id = asset.Id;
                string skillName = asset.Name;
                string skillIcon = asset.IconName;
                string skillDesc = asset.Description;

                SkillAsset skillAsset = SkillDatabase.Instance.GetById(asset.RelatedSkillId);
                if (skillAsset != null)
                {
                    if (asset.Lock)
                        continue;

                    asset.CopyFrom(skillAsset);
                    asset.Id = id;
                    asset.Name = skillName;
                    asset.IconName = skillIcon;
                    asset.BaseType = SkillBaseType.Rune;
                    asset.Description = skillDesc;
                    // A rune built from a NextSkill skill is marked RuneNextSkill instead of Rune.
                    if (skillAsset.BaseType == SkillBaseType.NextSkill)
                    {
                        asset.BaseType = SkillBaseType.RuneNextSkill;
                    }
                }
            }
        }
    }
}
