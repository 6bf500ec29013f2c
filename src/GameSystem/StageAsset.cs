/*
 * Serializable data for one stage: level numbers, boss and monster settings, map name and template
 * id, and optional fog, ambient and character light settings. The stage databases create these
 * with new and fill them through the UpdateByPrototype overloads. The stage_config overload always
 * runs first and builds one monster group. The guild_stage_config overload may run after it and
 * replace those groups with up to ten groups, a player start and a spawner list. The create
 * methods in the databases then match entries on StageLevel, on DisplayLevel with Rebirth, or on
 * id.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem {

    [Serializable]
    public class StageAsset : BaseDatabaseAsset {

        //配置数据
        [SerializeField]
        private int _stageLevel;//关卡
        /// <summary>
        /// Matched together with DisplayLevel by StageDatabase.CreateStageByDisplayLevel.
        /// </summary>
        [SerializeField]
        private int _rebirth;  // 重生次数
        [SerializeField]
        private int _displayLevel;//第几重天\第几层
        /// <summary>
        /// Written by the Arena and Normal databases when they create a stage instance.
        /// </summary>
        [SerializeField]
        private StageType _stageType;  //关卡类型
        /// <summary>
        /// Set only from the guild stage config, so it stays 0 for stages filled only from the
        /// common config.
        /// </summary>
        [SerializeField]
        private int _playerStartId;//关卡出生点
        [SerializeField]
        private int _bossId;//boss 进入时刷出
        [SerializeField]
        private int _bossLevel;//boss level
        /// <summary>
        /// May be null for an asset built with new; read it through MonsterGroups, which creates
        /// the list on demand.
        /// </summary>
        [SerializeField]
        private List<MonsterGroup> _monsterGroups;
        /// <summary>
        /// Filled from the guild config's monster_spawn list; read it through SpawnerIds, which
        /// creates the list when it is null.
        /// </summary>
        [SerializeField]
        private List<int> _spawnerIds;//关卡出生点
        [SerializeField]
        private int _monstersToKill;//通关所需击杀的小怪数量,若异常则走死怪脚本
        [SerializeField]
        private int _monsterLevel;//普通小怪level
        [SerializeField]
        private int _monsterCountMin;//普通小怪数量下限
        [SerializeField]
        private int _monsterCountMax;//普通小怪数量上限
                                     //地图数据
        [SerializeField]
        private bool _overwriteMap;//重载地图数据
        [SerializeField]
        private string _mapName;  // 地图名
        [SerializeField]
        private int _templateMapId;  // 地图模板id

        //重载地图数据
        [SerializeField]
        private float _mapFogStart = 20f;
        [SerializeField]
        private float _mapFogEnd = 40f;
        [SerializeField]
        private Color _mapFogColor = Color.black;
        [SerializeField]
        private Color _mapAmbientSC = Color.black;
        [SerializeField]
        private Color _mapAmbientEC = Color.white;
        [SerializeField]
        private Color _mapAmbientGC = Color.black;
        [SerializeField]
        private float _characterLightIntensity= 2.0f;
        [SerializeField]
        private float _characterLightRange = 35;
        [SerializeField]
        private bool _overwriteCharcterLight;
        [SerializeField]
        private bool _useWaterEffect;
        [SerializeField]
        private Color _characterLightColor = Color.white;

        //属性
        public int Rebirth {
            get { return _rebirth; }
            set { _rebirth = value; }
        }
        public int DisplayLevel {
            get { return _displayLevel; }
            set { _displayLevel = value; }
        }
        public StageType stageType {
            get { return _stageType; }
            set { _stageType = value; }
        }
        public int PlayerStartId {
            get { return _playerStartId; }
            set { _playerStartId = value; }
        }
        public int MonstersToKill {
            get { return _monstersToKill; }
            set { _monstersToKill = value; }
        }
        public int MonsterLevel {
            get { return _monsterLevel; }
            set { _monsterLevel = value; }
        }
        public int MonsterCountMin {
            get { return _monsterCountMin; }
            set { _monsterCountMin = value; }
        }
        public int MonsterCountMax {
            get { return _monsterCountMax; }
            set { _monsterCountMax = value; }
        }
        public int BossId {
            get { return _bossId; }
            set { _bossId = value; }
        }
        public int BossLevel {
            get { return _bossLevel; }
            set { _bossLevel = value; }
        }

        public int StageLevel {
            get { return _stageLevel; }
            set { _stageLevel = value; }
        }

        public bool OverwriteMap {
            get { return _overwriteMap; }
            set { _overwriteMap = value; }
        }
        public string MapName {
            get { return _mapName; }
            set { _mapName = value; }
        }
        public int TemplateMapId {
            get { return _templateMapId; }
            set { _templateMapId = value; }
        }
        public float FogStart {
            get { return _mapFogStart; }
            set { _mapFogStart = value; }
        }
        public float FogEnd {
            get { return _mapFogEnd; }
            set { _mapFogEnd = value; }
        }
        public Color FogColor {
            get { return _mapFogColor; }
            set { _mapFogColor = value; }
        }
        public Color AmbientSC {
            get { return _mapAmbientSC; }
            set { _mapAmbientSC = value; }
        }
        public Color AmbientEC {
            get { return _mapAmbientEC; }
            set { _mapAmbientEC = value; }
        }
        public Color AmbientGC {
            get { return _mapAmbientGC; }
            set { _mapAmbientGC = value; }
        }

        public float CharacterLightRange
        {
            get { return _characterLightRange; }
            set { _characterLightRange = value; }
        }
        public float CharacterLightIntensity
        {
            get { return _characterLightIntensity; }
            set { _characterLightIntensity = value; }
        }
        
        public bool OverwriteCharcterLight
        {
            get { return _overwriteCharcterLight; }
            set { _overwriteCharcterLight = value; }
        }
        public Color CharacterLightColor
        {
            get { return _characterLightColor; }
            set { _characterLightColor = value; }
        }

        public List<MonsterGroup> MonsterGroups {
            // Created lazily so callers never get null, including for assets that the databases
            // build with new.
            get { if (_monsterGroups == null) _monsterGroups = new List<MonsterGroup>(); return _monsterGroups; }
        }
        public List<int> SpawnerIds {
            get { if (_spawnerIds == null) _spawnerIds = new List<int>(); return _spawnerIds; }
        }
        public bool UseWaterEffect {
            get { return _useWaterEffect; }
            set { _useWaterEffect = value; }
        }
        /// <summary>
        /// Copies the common stage fields from a config row. It clears the monster groups first, so
        /// calling it again replaces the groups rather than appending to them. It does not touch
        /// PlayerStartId, SpawnerIds or BossLevel.
        /// </summary>
        public void UpdateByPrototype(stage_config config) {
            this.Id = config.id;
            this.Name = config.name;
            this.DisplayLevel = config.progress;
            this.StageLevel = config.level;
            this.Rebirth = config.reborn;
            this.BossId = config.bossid;
            this.MapName = config.map;
            this.TemplateMapId = config.map_id;
            this.MonsterLevel = config.monster_level;

            // The float bounds are truncated toward zero by the casts: a parsed range of 3.0 to
            // 5.0 gives min 3 and max 5, and 2.7 gives 2.
            float_range range = DataParserHelper.getRangeFromString(config.monster_number);
            this.MonsterCountMin = (int)range.min;
            this.MonsterCountMax = (int)range.max;

            List<int> typeList = DataParserHelper.getIntListFromString(config.monster_type);
            this.MonsterGroups.Clear();
            MonsterGroup group = new MonsterGroup();
            Dictionary<int, monster_config> dict = PrototypeStorage.Instance.dict_monster_config;
            // Ids missing from the monster config dictionary are skipped, so types 101, 999 and
            // 102 with no entry for 999 yield a group of 101 and 102.
            for (int i = 0; i < typeList.Count; i++) {
                int monsterId = typeList[i];
                if (dict.ContainsKey(monsterId)) {
                    monster_config monsterConfig = dict[monsterId];
                    group.AddMonster(monsterConfig.id);
                }
            }
            // The single group is added even when it ends up empty, so the list always holds
            // exactly one group after this overload.
            MonsterGroups.Add(group);
        }

        /// <summary>
        /// Meant to run after the stage_config overload. It discards that overload's group and
        /// rebuilds the groups from the ten monster_id columns.
        /// </summary>
        public void UpdateByPrototype(guild_stage_config config) {
            MonsterGroups.Clear();
            AddMonsterGroup(config.monster_id_1);
            AddMonsterGroup(config.monster_id_2);
            AddMonsterGroup(config.monster_id_3);
            AddMonsterGroup(config.monster_id_4);
            AddMonsterGroup(config.monster_id_5);
            AddMonsterGroup(config.monster_id_6);
            AddMonsterGroup(config.monster_id_7);
            AddMonsterGroup(config.monster_id_8);
            AddMonsterGroup(config.monster_id_9);
            AddMonsterGroup(config.monster_id_10);
            this.PlayerStartId = config.player_start;
            List<int> spawnList = DataParserHelper.getIntListFromString(config.monster_spawn);
            // Clearing first makes the spawner list an exact copy of the parsed list on each call.
            SpawnerIds.Clear();
            foreach (var monsterId in spawnList) {
                SpawnerIds.Add(monsterId);
            }

        }
        /// <summary>
        /// Adds one group per column. Ids of 0 or below are dropped and are not checked against the
        /// monster config, and a column with no positive ids adds nothing. For example, a parsed
        /// list of 101, 0, 102 adds a group of 101 and 102, while 0, 0 adds no group.
        /// </summary>
        private void AddMonsterGroup(string arg) {
            List<int> typeList = DataParserHelper.getIntListFromString(arg);
            if (typeList.Count > 0) {
                MonsterGroup group = new MonsterGroup();
                for (int i = 0; i < typeList.Count; i++) {
                    int monsterId = typeList[i];
                    if (monsterId > 0) {
                        group.AddMonster(monsterId);
                    }
                }
                if (group.MonsterIds.Count > 0) {
                    MonsterGroups.Add(group);
                }
            }
        }
    }
}
