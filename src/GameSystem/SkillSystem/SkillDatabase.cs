/*
 * Keeps the collection of SkillAssets behind a lazily loaded singleton, hands out pooled Skill
 * instances by id, and refreshes the assets from prototype config tables. UpdateByPrototype first
 * drops assets that have no behaviour assets. It then creates or updates assets from skill rows
 * and applies parameter and pet battle rows to the assets that exist. The private Check methods
 * gather the distinct file names, without extension, of particle and prefab references across
 * skills, buffs, characters and monsters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class SkillDatabase : BaseDatabase<SkillAsset>
    {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "skillDatabase.asset";
        /// <summary>
        /// Set either by the lazy getter or by the async load completion; a completed async load
        /// replaces any earlier value.
        /// </summary>
        private static SkillDatabase _instance;
        public static SkillDatabase Instance
        {
            get
            {
                if (_instance == null)
                    _instance = GetDatabase<SkillDatabase>(DatabasePath, DatabaseName);
                return _instance;
            }
        }

        /// <summary>
        /// Returns null for an unknown id; otherwise returns a Skill taken from the shared pool for
        /// that asset.
        /// </summary>
        public virtual Skill CreateSkillInstance(int id)
        {
            SkillAsset asset = GetById(id);
            if (asset == null)
                return null;

            Skill skill = null;

            skill = ObjectPool<Skill>.GetInstance().GetObjectFromPool(asset);
            return skill;
        }

        /// <summary>
        /// Starts an asynchronous load; when it completes, the completion callback stores the
        /// loaded database as the singleton.
        /// </summary>
        public static AssetLoadOp LoadDatabase()
        {
            string bundleFolder = DatabasePath;
            string bundleName = DatabaseName;
            EventHandler<AssetLoadProgressEventArgs> progressCallback = LoadDatabaseProgressCallback;
            EventHandler<AssetLoadCompleteEventArgs> completeCallback = LoadDatabaseCompleteCallback;
            return LoadDatabaseAsync<SkillDatabase>(bundleFolder, bundleName, progressCallback, completeCallback);
        }

        private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
        {
        }

        /// <summary>
        /// Runs when the async load finishes; the loaded object is cast and becomes the singleton.
        /// </summary>
        private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
        {
            _instance = (SkillDatabase)arg.Obj;
        }

        /// <summary>
        /// Order matters. Pruning happens before skill rows are applied, so a pruned skill that
        /// still has a skill row comes back as a new asset holding only id, name, icon and
        /// description. Parameter and pet rows only touch assets that exist after that step, and
        /// because a new asset has empty runtime lists, only scalar values such as cooldown take
        /// effect on it.
        /// </summary>
        public override void UpdateByPrototype()
        {
            base.UpdateByPrototype();

            SkillAsset asset = null;
            int i = 0;
            // The index advances only when nothing was removed, because Remove shifts the next
            // entry into slot i. Example: for [A with 0 behaviour assets, B], A is removed, B
            // moves to index 0 and is checked next.
            while (i < Count)
            {
                SkillAsset skillAsset = Objects[i];
                if (skillAsset.BehaviourAssets.Count == 0)
                    Objects.Remove(skillAsset);
                else
                    ++i;
            }

            foreach (skill_config config in PrototypeStorage.Instance.dict_skill_config.Values)
            {
                asset = GetById(config.id);
                if (asset == null)
                {
                    asset = new SkillAsset();
                    Instance.Add(asset);
                }
                asset.UpdateByPrototype(config);
            }

            foreach (skill_parameter_config config in PrototypeStorage.Instance.dict_skill_parameter_config.Values)
            {
                asset = GetById(config.skill_id);
                if (asset != null)
                {
                    asset.UpdateByPrototype(config);
                }
            }

            foreach(pet_battle_skill_config config in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
            {
                asset = GetById(config.skill_id);
                if(asset != null)
                {
                    asset.UpdateByPrototype(config);
                }
            }
        }

        /// <summary>
        /// Does nothing here; SkillRuneDatabase overrides it to fill runes from their linked
        /// skills.
        /// </summary>
        public virtual void AutoLoadData()
        {

        }

        /// <summary>
        /// For each matching behaviour type, both the object reference's name and the stored name
        /// string are collected. GetFileNameWithoutExtension reduces each to a bare name, so
        /// "fx/hit.prefab" gives "hit", and the Contains check keeps the list free of duplicates.
        /// The list is extended, not cleared.
        /// </summary>
        private void CheckSkillParticle(SkillDatabase database, ref List<string> list)
        {
            string name = string.Empty;
            foreach (SkillAsset skill in database.Objects)
            {
                foreach (SkillBehaviour behaviour in skill.Behaviours)
                {
                    if (behaviour.Type == SkillBehaviourType.PlayParticleEffect)
                    {
                        PlayParticleEffect particleBehaviour = behaviour as PlayParticleEffect;
                        if (particleBehaviour.ParticleToPlay != null)
                        {
                            name = particleBehaviour.ParticleToPlay.name;
                            name = System.IO.Path.GetFileNameWithoutExtension(name);
                            if (list.Contains(name) == false)
                                list.Add(name);
                        }
                        if (particleBehaviour.ParticleName != string.Empty)
                        {
                            name = particleBehaviour.ParticleName;
                            name = System.IO.Path.GetFileNameWithoutExtension(name);
                            if (list.Contains(name) == false)
                                list.Add(name);
                        }
                    }
                    else if (behaviour.Type == SkillBehaviourType.SpawnProjectile)
                    {
                        SpawnProjectile projectileBehaviour = behaviour as SpawnProjectile;
                        if (projectileBehaviour.Prefab != null)
                        {
                            name = projectileBehaviour.Prefab.name;
                            name = System.IO.Path.GetFileNameWithoutExtension(name);
                            if (list.Contains(name) == false)
                                list.Add(name);
                        }
                        if (projectileBehaviour.PrefabName != string.Empty)
                        {
                            name = projectileBehaviour.PrefabName;
                            name = System.IO.Path.GetFileNameWithoutExtension(name);
                            if (list.Contains(name) == false)
                                list.Add(name);
                        }
                    }
                    else if (behaviour.Type == SkillBehaviourType.SummonActor)
                    {
                        SummonActor summonBehaviour = behaviour as SummonActor;
                        if (summonBehaviour.SummonEffect != null)
                        {
                            name = summonBehaviour.SummonEffect.name;
                            name = System.IO.Path.GetFileNameWithoutExtension(name);
                            if (list.Contains(name) == false)
                                list.Add(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same collection for particle effect behaviours across every buff in the buff database.
        /// </summary>
        private void CheckBuffParticle(ref List<string> list)
        {
            string name = string.Empty;
            for (int i = 0; i < BuffDatabase.Instance.Count; ++i)
            {
                BuffAsset buff = BuffDatabase.Instance.GetAtIndex(i);
                foreach (BuffBehaviour behaviour in buff.Behaviours)
                {
                    if (behaviour.BehaviourType == BuffBehaviourType.PlayEffectBehaviour)
                    {
                        PlayEffectBehaviour particleBehaviour = behaviour as PlayEffectBehaviour;
                        if (particleBehaviour.ParticleToPlay != null)
                        {
                            name = particleBehaviour.ParticleToPlay.name;
                            name = System.IO.Path.GetFileNameWithoutExtension(name);
                            if (list.Contains(name) == false)
                                list.Add(name);
                        }
                        if (particleBehaviour.ParticleName != string.Empty)
                        {
                            name = particleBehaviour.ParticleName;
                            name = System.IO.Path.GetFileNameWithoutExtension(name);
                            if (list.Contains(name) == false)
                                list.Add(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the death effect name of every character and every monster that has one.
        /// </summary>
        private void CheckCharaParticles(ref List<string> list)
        {
            string name = string.Empty;
            for (int i = 0; i < CharacterDatabase.Instance.Count; ++i)
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetAtIndex(i);
                if (chara.DeathEffect != null)
                {
                    name = chara.DeathEffect.name;
                    name = System.IO.Path.GetFileNameWithoutExtension(name);
                    if (list.Contains(name) == false)
                        list.Add(name);
                }
            }

            for (int i = 0; i < MonsterDatabase.Instance.Count; ++i)
            {
                CharacterAsset monster = MonsterDatabase.Instance.GetAtIndex(i);
                if (monster.DeathEffect != null)
                {
                    name = monster.DeathEffect.name;
                    name = System.IO.Path.GetFileNameWithoutExtension(name);
                    if (list.Contains(name) == false)
                        list.Add(name);
                }
            }
        }
    }
}
