/*
 * Describes one playable stage: its identity, monster spawning data, boss loot, and the fog,
 * ambient and player-light settings applied when it starts. The asset constructor fills it in
 * three passes. InitWithAsset copies the stage asset, UpdateByPrototype overlays power, rebirth,
 * chapter and boss loot from stage_config keyed by Id, and UpdateByTemplate replaces map and
 * lighting values with the template asset's when one exists. StageStart pushes the settings into
 * RenderSettings and the player light, and ambient colours are faded by a coroutine job held in
 * one static field shared by every stage.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.JobSystem;
using GameSystem.ItemSystem;

namespace GameSystem {

    public class Stage {
        private int _id;
        private string _name;
        private StageType _stageType;
        private int _chapterId;

        private int _stageLevel;
        private int _displayLevel;

        private int _playerStartId;
        private int _rebirth;

        private int _bossId;
        private int _monstersToKill;
        private int _monsterLevel;

        private int _monsterSpawnMin;
        private int _monsterSpawnMax;

        private string _mapName;

        private int _suggestPower;

        private string _description;
        private bool _canFightBoss;

        private List<MonsterGroup> _monsterGroup;
        private List<int> _spawnerIds;

        private List<Item> _lootItems;

        private int _expPerMin;
        private int _goldPerMin;

        private int _templateId;

        private bool _useWaterEffect;

        private float _mapFogStart = 20f;

        private float _mapFogEnd = 40;

        private Color _mapFogColor = Color.black;

        private Color _mapAmbientSC = Color.black;

        private Color _mapAmbientEC = Color.white;

        private Color _mapAmbientGC = Color.black;

        private float _characterLightIntensity = 2f;

        private float _characterLightRange = 35f;

        private Color _characterLightColor = Color.white;

        private bool _overwriteMap;

        private bool _overwriteCharcterLight;

        /// <summary>
        /// Shared by all stages, so at most one ambient fade is tracked; StageDark and StageLight
        /// kill the tracked job before starting a new one.
        /// </summary>
        private static Job stageColorJob;

        public event EventHandler OnCanFightBoss;

        public event EventHandler<ObjectiveEventArgs> OnObjectiveUpdate;

        public event EventHandler OnAllObjectiveComplete;

        public int Id { get { return _id; } set { _id = value; } }

        public int ChapterId { get { return _chapterId; } set { _chapterId = value; } }

        public string Name { get { return _name; } set { _name = value; } }

        public StageType stageType { get { return _stageType; } set { _stageType = value; } }

        public string Description { get { return _description; } set { _description = value; } }

        public int PlayerStartId { get { return _playerStartId; } set { _playerStartId = value; } }

        public int SuggestPower { get { return _suggestPower; } set { _suggestPower = value; } }

        public int MonstersToKill
        {
            get
            {
                // A stored 0 is turned into 1 and kept, so the kill target never reads as zero;
                // negative values are returned unchanged.
                if (_monstersToKill == 0)
                    _monstersToKill = 1;
                return _monstersToKill;
            }
            set
            {
                _monstersToKill = value;
            }
        }
        public int MonsterLevel { get { return _monsterLevel; } set { _monsterLevel = value; } }
        public int MonsterSpawnMin { get { return _monsterSpawnMin; } set { _monsterSpawnMin = value; } }

        public int MonsterSpawnMax { get { return _monsterSpawnMax; } set { _monsterSpawnMax = value; } }

        public bool CanFightBoss { get { return _canFightBoss; } set { _canFightBoss = value; } }

        public int StageLevel { get { return _stageLevel; } set { _stageLevel = value; } }

        public int RebirthLevel { get { return _rebirth; } set { _rebirth = value; } }

        public int DisplayLevel { get { return _displayLevel; } set { _displayLevel = value; } }

        public int BossId { get { return _bossId; } set { _bossId = value; } }

        public int TemplateId { get { return _templateId; } set { _templateId = value; } }

        public bool UseWaterEffect { get { return _useWaterEffect; } set { _useWaterEffect = value; } }

        public bool OverwriteMap { get { return _overwriteMap; } set { _overwriteMap = value; } }

        public string MapName { get { return _mapName; } set { _mapName = value; } }

        public float FogStart { get { return _mapFogStart; } set { _mapFogStart = value; } }

        public float FogEnd { get { return _mapFogEnd; } set { _mapFogEnd = value; } }

        public Color FogColor { get { return _mapFogColor; } set { _mapFogColor = value; } }

        public Color AmbientSC { get { return _mapAmbientSC; } set { _mapAmbientSC = value; } }

        public Color AmbientEC { get { return _mapAmbientEC; } set { _mapAmbientEC = value; } }

        public Color AmbientGC { get { return _mapAmbientGC; } set { _mapAmbientGC = value; } }


        public float CharacterLightRange { get { return _characterLightRange; } set { _characterLightRange = value; } }
        public float CharacterLightIntensity { get { return _characterLightIntensity; } set { _characterLightIntensity = value; } }

        public bool OverwriteCharcterLight { get { return _overwriteCharcterLight; } set { _overwriteCharcterLight = value; } }

        public Color CharacterLightColor { get { return _characterLightColor; } set { _characterLightColor = value; } }



        /// <summary>
        /// Lazily created, like SpawnerIds and LootItems, so the Clear and Add calls during
        /// initialisation never meet null.
        /// </summary>
        public List<MonsterGroup> MonsterGroups
        {
            get
            {
                if (_monsterGroup == null)
                    _monsterGroup = new List<MonsterGroup>();
                return _monsterGroup;
            }
        }

        public List<int> SpawnerIds
        {
            get
            {
                if (_spawnerIds == null)
                    _spawnerIds = new List<int>();
                return _spawnerIds;
            }
        }

        public List<Item> LootItems
        {
            get
            {
                if (_lootItems == null)
                    _lootItems = new List<Item>();
                return _lootItems;
            }
        }


        public int ExpPerMin { get { return _expPerMin; } set { _expPerMin = value; } }

        public int GoldPerMin { get { return _goldPerMin; } set { _goldPerMin = value; } }

        public Stage()
        {
        }

        /// <summary>
        /// Order matters here. UpdateByPrototype looks up stage_config by Id, which InitWithAsset
        /// sets first, and the template pass runs last so its map and light values win over the
        /// stage asset's own.
        /// </summary>
        public Stage(StageAsset asset)
        {
            InitWithAsset(asset);
            UpdateByPrototype();

            StageAsset temp = StageDatabase.Instance.GetById(asset.TemplateMapId);
            // With no template found, UseWaterEffect keeps its default false, since only
            // UpdateByTemplate sets it.
            if (temp != null) { UpdateByTemplate(temp); }

        }

        /// <summary>
        /// Virtual so subclasses can extend the copy; the constructor calls it before the prototype
        /// and template passes.
        /// </summary>
        public virtual void InitWithAsset(StageAsset asset)
        {
            Id = asset.Id;
            Name = asset.Name;

            stageType = asset.stageType;
            StageLevel = asset.StageLevel;
            BossId = asset.BossId;
            TemplateId = asset.TemplateMapId;

            MonstersToKill = asset.MonstersToKill;
            MonsterSpawnMin = asset.MonsterCountMin;
            MonsterSpawnMax = asset.MonsterCountMax;
            MonsterLevel = asset.MonsterLevel;

            OverwriteMap = asset.OverwriteMap;
            MapName = asset.MapName;

            FogStart = asset.FogStart;
            FogEnd = asset.FogEnd;
            FogColor = asset.FogColor;
            AmbientSC = asset.AmbientSC;
            AmbientEC = asset.AmbientEC;
            AmbientGC = asset.AmbientGC;

            OverwriteCharcterLight = asset.OverwriteCharcterLight;
            CharacterLightIntensity = asset.CharacterLightIntensity;
            CharacterLightRange = asset.CharacterLightRange;
            CharacterLightColor = asset.CharacterLightColor;

            PlayerStartId = asset.PlayerStartId;

            // Each group is rebuilt as a new MonsterGroup holding the same monster ids, so later
            // changes to this stage's groups leave the asset's group objects alone.
            MonsterGroups.Clear();
            foreach (MonsterGroup grp in asset.MonsterGroups)
            {
                MonsterGroup newgrp = new MonsterGroup();
                foreach (int monsterId in grp.MonsterIds) newgrp.AddMonster(monsterId);
                MonsterGroups.Add(newgrp);
            }
            SpawnerIds.Clear();
            foreach (int spawner in asset.SpawnerIds)
            {
                SpawnerIds.Add(spawner);
            }
        }

        public virtual void UpdateByPrototype()
        {
            // With no config for this Id, the method returns before clearing LootItems, so any
            // loot already held is kept.
            if (!PrototypeStorage.Instance.dict_stage_config.ContainsKey(Id))
                return;

            stage_config prototype = PrototypeStorage.Instance.dict_stage_config[Id];

            // update stage info
            SuggestPower = prototype.power;
            RebirthLevel = prototype.reborn;
            DisplayLevel = prototype.progress;
            ChapterId = prototype.chapter_id;
            // read prototype boss field for loot

            boss_config boss = null;

            if (PrototypeStorage.Instance.dict_boss_config.ContainsKey(prototype.bossid))
            {
                boss = PrototypeStorage.Instance.dict_boss_config[prototype.bossid];
            }

            // Cleared even when the boss id has no boss_config, in which case the stage ends with
            // no loot.
            LootItems.Clear();

            if (boss != null)
            {
                // Each parsed entry becomes an Item whose Stack is the entry's count; ids that
                // ItemManager cannot create are logged and skipped.
                List<id_and_num> loots = DataParserHelper.getIdAndNumsFromRollString(boss.loot, 1);
                foreach (id_and_num loot in loots)
                {
                    Item item = ItemManager.Instance.CreateItem(loot.id);
                    if (item != null)
                    {
                        item.Stack = loot.num;
                        LootItems.Add(item);
                    }
                    else
                    {
                        Debug.LogError("No find itemid =" + loot.id);
                    }
                }
            }
        }

        /// <summary>
        /// Copies only map, water and lighting fields; identity, monster and spawner data stay as
        /// InitWithAsset set them.
        /// </summary>
        public void UpdateByTemplate(StageAsset asset)
        {
            OverwriteMap = asset.OverwriteMap;
            MapName = asset.MapName;

            UseWaterEffect = asset.UseWaterEffect;

            FogStart = asset.FogStart;
            FogEnd = asset.FogEnd;
            FogColor = asset.FogColor;
            AmbientSC = asset.AmbientSC;
            AmbientEC = asset.AmbientEC;
            AmbientGC = asset.AmbientGC;

            OverwriteCharcterLight = asset.OverwriteCharcterLight;
            CharacterLightIntensity = asset.CharacterLightIntensity;
            CharacterLightRange = asset.CharacterLightRange;
            CharacterLightColor = asset.CharacterLightColor;
        }

        public virtual Stage GetNextStage()
        {
            // Asks the database for the stage one StageLevel higher, so level 7 leads to 8;
            // whatever CreateStageByLevel returns for a missing level is passed straight through.
            return StageDatabase.Instance.CreateStageByLevel(StageLevel + 1);
        }

        public void AddMonsterGroup(MonsterGroup grp)
        {
            MonsterGroups.Add(grp);
        }

        /// <summary>
        /// call this when stage begins
        /// </summary>
        public virtual void StageStart()
        {
            // Only environment settings are applied here; monster preloading is the separate
            // PreloadAssets call.
            applyStageSetting();
        }

        public virtual void PreloadAssets()
        {
            // Holds one created prototype per distinct monster id; it exists only to skip
            // duplicates and is discarded when the method returns.
            List<Monster> mgroup = new List<Monster>();

            foreach (MonsterGroup grp in MonsterGroups)
            {
                foreach (int monsterId in grp.MonsterIds)
                {
                    // Linear search over the prototypes created so far. An id whose CreateMonster
                    // call returned null is never added, so it is tried again each time it
                    // appears.
                    bool alreadyPreloaded = false;
                    foreach (Monster m in mgroup)
                    {
                        if (m.MonsterId == monsterId)
                            alreadyPreloaded = true;
                    }
                    if (!alreadyPreloaded)
                    {
                        Monster prototype = CharacterManager.CreateMonster(monsterId);
                        if (prototype != null)
                        {
                            prototype.PreloadAssets();
                            mgroup.Add(prototype);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// change environment for specified stage
        /// </summary>
        public void applyStageSetting()
        {
            // Runs for every stage, unlike the fog and light blocks below, which apply only when
            // their overwrite flags are set.
            CameraManager.Instance.UseWaterEffect(this.UseWaterEffect);
            if (OverwriteMap)
            {
                // Linear fog begins at FogStart and is full at FogEnd; the field defaults are 20
                // and 40.
                RenderSettings.fog = true;
                RenderSettings.fogColor = FogColor;
                // Trilight uses the separate sky, equator and ground ambient colours, which
                // StageLight then fades toward this stage's values.
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                RenderSettings.fogMode = FogMode.Linear;
                RenderSettings.fogStartDistance = FogStart;
                RenderSettings.fogEndDistance = FogEnd;
                StageLight(this);
            }
            if (OverwriteCharcterLight)
            {
                // Looks up the scene object by name; if it or its Light component is missing, the
                // light settings are skipped without error.
                GameObject playerLightObj = GameObject.Find("PlayerLight");
                if (playerLightObj)
                {
                    Light playerLight = playerLightObj.GetComponent<Light>();
                    if (playerLight)
                    {
                        playerLight.range = CharacterLightRange;
                        playerLight.intensity = CharacterLightIntensity;
                        playerLight.color = CharacterLightColor;
                    }
                }
            }
        }

        public MonsterGroup GetRandomMonsterGroup()
        {
            // With no groups, an error is logged and null returned, so callers must handle null.
            if (MonsterGroups.Count <= 0)
            {
                Debug.LogError("No monster groups set!");
                return null;
            }
            // Unity's integer Random.Range excludes the upper bound, so with three groups rnd is
            // 0, 1 or 2.
            int rnd = UnityEngine.Random.Range(0, MonsterGroups.Count);
            return MonsterGroups[rnd];
        }

        public static void StageDark(Stage stage)
        {
            if (stageColorJob != null)
            {
                stageColorJob.KillJob();
                stageColorJob = null;
            }

            // Passing true makes the job fade to the fixed grey and ignore this stage's colours.
            stageColorJob = Job.Make(StageColorJob(stage, true));
        }

        public static void StageLight(Stage stage)
        {
            if (stageColorJob != null)
            {
                stageColorJob.KillJob();
                stageColorJob = null;
            }
            stageColorJob = Job.Make(StageColorJob(stage, false));
        }

        /// <summary>
        /// Each frame moves the three ambient colours toward the target by a fraction
        /// Time.deltaTime * 2.5 of the remaining gap, for about three seconds, then sets them
        /// exactly. At 60 frames per second that step is about 4%, so after roughly 180 frames well
        /// under 1% of the gap is left before the final snap. Dark mode, and a null stage, both
        /// target the fixed grey.
        /// </summary>
        private static IEnumerator StageColorJob(Stage stg, bool dark)
        {
            float timeCount = 0f;
            Color set_sc = new Color32(60, 60, 60, 255);
            Color set_gc = new Color32(60, 60, 60, 255);
            Color set_ec = new Color32(60, 60, 60, 255);

            if (!dark && stg != null)
            {
                set_sc = stg.AmbientSC;
                set_ec = stg.AmbientEC;
                set_gc = stg.AmbientGC;
            }
            while (timeCount < 3)
            {
                timeCount += Time.deltaTime;
                RenderSettings.ambientSkyColor = Color.Lerp(RenderSettings.ambientSkyColor, set_sc, Time.deltaTime * 2.5f);
                RenderSettings.ambientEquatorColor = Color.Lerp(RenderSettings.ambientEquatorColor, set_ec, Time.deltaTime * 2.5f);
                RenderSettings.ambientGroundColor = Color.Lerp(RenderSettings.ambientGroundColor, set_gc, Time.deltaTime * 2.5f);
                yield return null;
            }

            RenderSettings.ambientSkyColor = set_sc;
            RenderSettings.ambientEquatorColor = set_ec;
            RenderSettings.ambientGroundColor = set_gc;

            // Reached only when the loop finishes, so the shared field is cleared only after a
            // completed fade.
            stageColorJob = null;
            yield break;
        }

        public int GetSpawnerId(int index)
        {
            // Any index outside the list, including every index when no spawners are set, yields 0
            // rather than throwing.
            if (index < 0 || index >= SpawnerIds.Count)
                return 0;

            return SpawnerIds[index];
        }
    }
}
