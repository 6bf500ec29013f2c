/*
 * Models one equipment slot on a character: it holds the equipped item, a slot level capped by a
 * level maximum, a growable list of jewel slots and an EquipmentStats set whose modifiers come
 * from the slot's grade and level and from socketed jewels. Changing the equipment, Level or
 * LevelMax, or a jewel in any jewel slot created through GetJewelSlot, runs UpdateStatValue, which
 * rebuilds those modifiers, raises OnEquipmentSlotUpdate and marks the power score stale so
 * SlotScore recomputes it on its next read. UpdateByStorage applies a saved record and then
 * refreshes the upgrade, level-up and jewel-unlock costs from PrototypeStorage tables. Recycle
 * detaches jewel handlers and returns the stats before the slot is discarded.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using WelriLix.Util.Notify;
using Utility;


namespace GameSystem
{
    namespace ItemSystem
    {
        public class EquipmentSlot : SlotBase
        {
            /// <summary>
            /// Starts at 10, so a new slot has Grade 1 and Level is clamped to 10 until LevelMax
            /// changes.
            /// </summary>
            private int _levelMax = 10;

            private Character _parentChara;

            private EquipmentSlotType _slotType;

            private Equipment _equipment = null;

            private int _level;

            private float _levelRatio;

            private float _levelMaxRatio;

            /// <summary>
            /// Cached power score; only SlotScore writes it, and only while scoreDirty is set.
            /// </summary>
            int _score = 0;

            private ActorStatType _statType = ActorStatType.None;

            private EquipmentStats _stats = null;

            private List<JewelSlot> _jewelSlots;

            #region EquipmentSlot升级条件和消耗

            /// <summary>
            /// Requirements and costs for raising the level maximum, rebuilt by
            /// UpdateUpgradeByPrototype.
            /// </summary>
            private ObjectiveCollection _levelMaxUpConditions;

            private CostCollection _levelMaxUpCosts;

            private CostCollection _jewelSlotUnlockCosts;

            /// <summary>
            /// One cost collection per remaining level up, filled by UpgradeLevelupByPrototype in
            /// ascending level order.
            /// </summary>
            private List<CostCollection> _levelUpCosts;

            private EquipmentSet _equipmentSet;

            #endregion
            //Prefabs
            private GameObject _defaultModel;

            private string _defaultModelName;

            /// <summary>
            /// Set at the end of each UpdateStatValue and cleared by SlotScore after recomputing;
            /// it starts false, so SlotScore returns 0 until the stats have been rebuilt at least
            /// once.
            /// </summary>
            private bool scoreDirty;

            #region EquipmentSlot升级回调
            // 等级发生变化时的回调，通常是代表穿上或卸下装备，或装备升级
            public event EventHandler OnLevelChange;

            // 等级上限发生变化时的回调，通常因为装备槽升级
            public event EventHandler OnLevelMaxChange;

            // 装备发生变化时的回调
            public event EventHandler<EquipmentSlotArgs> OnEquipmentChange;

            // 装备属性更新时的回调
            public event EventHandler<EquipmentSlotUpdateArgs> OnEquipmentSlotUpdate;
            #endregion

            //初始化装备槽
            public EquipmentSlot(EquipmentSlotType slotType)
            {
                // The asset is looked up by the enum's numeric value, while InitWithAsset takes
                // SlotType back from the asset's name; a missing asset leaves every field at its
                // default.
                EquipmentSlotAsset asset = EquipmentSlotDatabase.Instance.GetById((int)slotType);
                InitWithAsset(asset);
            }

            /// <summary>
            /// 从资源中初始化
            /// </summary>
            /// <param name="asset"></param>
            private void InitWithAsset(EquipmentSlotAsset asset)
            {
                if (asset != null)
                {
                    Name = asset.Name;
                    // Enum.Parse throws ArgumentException when the asset name is not an
                    // EquipmentSlotType member name, so asset names must match the enum exactly.
                    SlotType = (EquipmentSlotType)Enum.Parse(typeof(EquipmentSlotType), asset.Name);
                    StatType = asset.StatType;
                    LevelRatio = asset.LevelRatio;
                    LevelMaxRatio = asset.LevelMaxRatio;
                }
            }

            /// <summary>
            /// Detaches OnEquipJewel from every existing jewel slot so jewel changes no longer
            /// trigger this slot's stat rebuilds; Recycle calls it before dropping the list.
            /// </summary>
            public void UnbindCallbacks()
            {
                for (int i = 0; i < JewelSlots.Count; i++)
                {
                    JewelSlots[i].OnEquip -= OnEquipJewel;
                }
            }

            /// <summary>
            /// 清除回调
            /// </summary>
            public void ClearCallbacks()
            {
                // OnEquipmentChange is left attached here; the finalizer is the only place in this
                // class that clears it.
                OnLevelChange = null;

                OnLevelMaxChange = null;

                OnEquipmentSlotUpdate = null;
            }

            ~EquipmentSlot()
            {
                OnLevelChange = null;

                OnLevelMaxChange = null;

                OnEquipmentChange = null;

                OnEquipmentSlotUpdate = null;
            }
            /// <summary>
            /// 触发一个等级发生变化的事件
            /// </summary>
            private void TriggerLevelChangeEvent()
            {
                // Raised with null event args, so handlers read the new level from the sender.
                if (OnLevelChange != null)
                {
                    OnLevelChange(this, null);
                }
            }

            /// <summary>
            /// 触发一个等级上限发生变化的事件
            /// </summary>
            private void TriggerLevelMaxChangeEvent()
            {
                if (OnLevelMaxChange != null)
                {
                    OnLevelMaxChange(this, null);
                }
            }

            /// <summary>
            /// 所属角色
            /// </summary>
            public Character ParentChara
            {
                get { return _parentChara; }
                set { _parentChara = value; }
            }

            /// <summary>
            /// 装备槽位类型
            /// </summary>
            public EquipmentSlotType SlotType
            {
                get { return _slotType; }
                set { _slotType = value; }
            }

            /// <summary>
            /// 装备增强类型
            /// </summary>
            public ActorStatType StatType
            {
                get { return _statType; }
                set { _statType = value; }
            }

            /// <summary>
            /// 装备属性
            /// </summary>
            public EquipmentStats Stats
            {
                get
                {
                    // Created on first read from the object pool, with the owner's character level
                    // copied in when a parent exists.
                    if (_stats == null)
                    {
                        _stats = ObjectPool<EquipmentStats>.Instance.GetObjectFromPool();
                        if (ParentChara != null)
                        {
                            _stats.CharacterLevel = ParentChara.Stats.CharacterLevel;
                        }
                        _stats.Parent = ParentChara;
                        // ClassType is read through Parent, so ParentChara must be set before
                        // Stats is first touched, and every path into UpdateStatValue touches it.
                        _stats.ConfigurateStats((int)_stats.Parent.ClassType);
                    }
                    return _stats;
                }
            }

            public int SlotScore
            {
                get
                {
                    // The score is a weighted sum: each stat value times the PowerRatio for that
                    // stat in the character's class asset, falling back to the asset with id 1
                    // when the class has none. For example, values 100 and 30 with ratios 0.5 and
                    // 2 give 50 + 60 = 110 after rounding.
                    if (scoreDirty)
                    {
                        int id = (int)ParentChara.ClassType;
                        CharacterAsset charAsset = CharacterDatabase.Instance.GetById(id);
                        if (charAsset == null)
                        {
                            charAsset = CharacterDatabase.Instance.GetById(1);
                        }
                        float score = 0f;
                        foreach (var baseStat in Stats.Stats.Values)
                        {
                            var attributeAsset = charAsset.StatAsset.GetAttribute(baseStat.StatType);
                            score += baseStat.StatValue * attributeAsset.PowerRatio;
                        }
                        int scoreInt = Mathf.RoundToInt(score);
                        // The broadcast fires only when the rounded score actually changes and the
                        // slot belongs to the local player, carrying the slot type.
                        if (_score != scoreInt)
                        {
                            _score = scoreInt;
                            if (PlayerManager.Instance != null && this.ParentChara == PlayerManager.Instance.player)
                            {
                                NotifyMgr.Broadcast("game_equipment_slot_score_update", this.SlotType);
                            }
                        }
                        scoreDirty = false;
                    }
                    return _score;
                }
            }

            

            private ActorAttribute MainAttribute
            {
                get { return Stats.CreateOrGetAttribute(StatType); }
            }

            #region 装备槽包含的物品部分
            /// <summary>
            /// 获取或设置装备槽中包含的装备
            /// </summary>
            /// <value>装备实例</value>
            public Equipment equipment
            {
                get { return _equipment; }
                set
                {
                    // Assigning the same instance raises no change event; a new one recomputes the
                    // slot's stats first.
                    if (_equipment != value)
                    {
                        _equipment = value;
                        UpdateStatValue();
                        TriggerEquipmentChange(this);
                    }
                }
            }
            #endregion

            #region 升级后会使装备的属性发生变化
            /// <summary>
            /// 装备槽等级，这将影响到装备槽中装备的基础属性值
            /// </summary>
            /// <value>等级值</value>
            public int Level
            {
                get { return _level; }
                set
                {
                    // The comparison uses the unclamped value: with LevelMax 10 and Level already
                    // 10, setting 12 passes the check, is clamped back to 10, and still rebuilds
                    // stats and raises OnLevelChange.
                    if (_level != value)
                    {
                        _level = value;
                        if (_level > _levelMax)
                        {
                            _level = _levelMax;
                        }
                        UpdateStatValue();
                        TriggerLevelChangeEvent();
                    }
                }
            }

            /// <summary>
            /// 装备槽等级上限
            /// </summary>
            /// <value>等级上限值</value>
            public int LevelMax
            {
                get { return _levelMax; }
                set
                {
                    // Lowering the maximum does not clamp the current Level; only the Level setter
                    // applies the cap. Grade derives from this value, so a change here also
                    // changes the slot bonus rebuilt below.
                    if (_levelMax != value)
                    {
                        _levelMax = value;
                        UpdateStatValue();
                        TriggerLevelMaxChangeEvent();
                    }
                }
            }
            //品质
            public int Grade
            {
                // Integer division: LevelMax 30 gives grade 3, 25 gives grade 2 and anything below
                // 10 gives 0; UpdateByStorage sets LevelMax to grade times 10, so the round trip
                // is exact.
                get { return _levelMax / 10; }
            }
        
            //等级的比率，这将影响内部装备
            public float LevelRatio
            {
                get { return _levelRatio; }
                set { _levelRatio = value; }
            }

            //等级上限的比率，这将影响内部装备
            public float LevelMaxRatio
            {
                get { return _levelMaxRatio; }
                set { _levelMaxRatio = value; }
            }

            /// <summary>
            /// 当前装备槽中的符文槽
            /// </summary>
            public List<JewelSlot> JewelSlots
            {
                get
                {
                    // Jewel slots added through GetJewelSlot also get their OnEquip wired to this
                    // slot; slots added to this list directly do not trigger stat rebuilds.
                    if (_jewelSlots == null)
                    {
                        _jewelSlots = new List<JewelSlot>();
                    }

                    return _jewelSlots;
                }
            }

            public EquipmentSet equipmentSet
            {
                get
                {
                    // Created empty on first read; UpdateByStorage fills it from the enchant
                    // table.
                    if (_equipmentSet == null)
                    {
                        _equipmentSet = new EquipmentSet();
                    }
                    return _equipmentSet;
                }
            }
            /// <summary>
            /// 升级条件
            /// </summary>
            /// <value>升级条件列表</value>
            public ObjectiveCollection UpgradeObjectives
            {
                get
                {
                    if (_levelMaxUpConditions == null)
                    {
                        _levelMaxUpConditions = new ObjectiveCollection();
                    }

                    return _levelMaxUpConditions;
                }
            }

            /// <summary>
            /// 升级消耗
            /// </summary>
            /// <value>消耗列表</value>
            public CostCollection UpgradeCost
            {
                get
                {
                    if (_levelMaxUpCosts == null)
                    {
                        _levelMaxUpCosts = new CostCollection();
                    }
                    return _levelMaxUpCosts;
                }
            }

            /// <summary>
            /// 符文槽解锁消耗
            /// </summary>
            /// <value>消耗列表</value>
            public CostCollection JewelSlotUnlockCosts
            {
                get
                {
                    if (_jewelSlotUnlockCosts == null)
                    {
                        _jewelSlotUnlockCosts = new CostCollection();
                    }
                    return _jewelSlotUnlockCosts;
                }
            }



            /// <summary>
            /// EquipmentSlot升级消耗
            /// </summary>
            /// <value></value>
            public List<CostCollection> LevelUpCost
            {
                get
                {
                    if (_levelUpCosts == null)
                    {
                        _levelUpCosts = new List<CostCollection>();
                    }
                    return _levelUpCosts;
                }
            }
            #endregion

            #region 装备默认模型，挂载在角色身上
            public GameObject DefaultModel
            {
                get
                {
                    return _defaultModel;
                }
                set
                {
                    _defaultModel = value;
                }
            }

            public string DefaultModelName
            {
                get
                {
                    return _defaultModelName;
                }
                set
                {
                    _defaultModelName = value;
                }
            }
            #endregion

            /// <summary>
            /// Rebuilds the slot's stats from scratch: modifiers from the EquipmentSlot and Jewel
            /// sources are cleared and re-added, then all modifiers are applied at once, so
            /// repeated calls do not stack bonuses.
            /// </summary>
            private void UpdateStatValue()
            {
                #region 装备槽对装备的提升部分，情况额外的缓存预留

                // clean up slot mods
                Stats.ClearAllModifiersBySource(StatModifierSource.EquipmentSlot, false);

                // The slot bonus goes only to the attribute named by StatType and only while an
                // item is equipped; an empty slot keeps its level but contributes nothing.
                if (StatType != ActorStatType.None)
                {
                    ActorAttribute mainAttr = Stats.CreateOrGetAttribute(StatType);
                    if (mainAttr != null && equipment != null)
                    {
                        // The value is the cumulative total from GetEquipmentSlotStat for this
                        // class, slot, grade and level, added as one base-add modifier tagged with
                        // the EquipmentSlot source so the next rebuild can remove it.
                        float statValue = GetEquipmentSlotStat(ParentChara.ClassType, SlotType, Grade, Level);
                        StatModifier statMod = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, statValue);
                        statMod.Source = StatModifierSource.EquipmentSlot;
                        mainAttr.AddModifier(statMod);
                    }
                }
                #endregion

                #region 符文槽对装备的提升部分
                Stats.ClearAllModifiersBySource(StatModifierSource.Jewel, false);

                for (int i=0;i< JewelSlots.Count;i++)
                {
                    var jewelSlot = JewelSlots[i];
                   
                    if (jewelSlot != null && jewelSlot.jewel != null)
                    {
                        foreach (var key in jewelSlot.jewel.Stats.Stats.Keys)
                        {
                            // Each jewel attribute's modifiers are copied into fresh StatModifier
                            // instances on this slot's matching attribute, which is created if
                            // absent, rather than sharing the jewel's instances.
                            ActorAttribute statMod = (ActorAttribute)jewelSlot.jewel.Stats.Stats[key];
                            if(statMod!=null)
                            {
                                ActorAttribute attr = Stats.CreateOrGetAttribute(statMod.StatType);
                                for(int j=0;j< statMod.StatMods.Count;j++)
                                {
                                    var mod = StatModifier.CreateInstance(statMod.StatMods[j].ModType);
                                    mod.CopyFrom(statMod.StatMods[j]);
                                    attr.AddModifier(mod);
                                }  
                            }
                        }
                    }
                }
                #endregion 符文槽对属性的影响

                // Applied only after both sources are re-added; the update event then fires and
                // the score is only marked stale, not recomputed here.
                Stats.UpdateAllStatModifiers();
                if (OnEquipmentSlotUpdate != null)
                {
                    OnEquipmentSlotUpdate(this, new EquipmentSlotUpdateArgs(this));
                }

                scoreDirty = true;
            }

            /// <summary>
            /// 升级条件更新并且创建
            /// </summary>
            public void UpdateUpgradeByPrototype()
            {
                // Both collections are rebuilt from rows that match the local player's class (not
                // ParentChara's), the current Grade and this slot type; every matching row adds
                // its costs and a level objective, and Init runs once after all rows are added.
                UpgradeCost.Clear();
                UpgradeObjectives.Clear();
                foreach (var it in PrototypeStorage.Instance.dict_equipslot_upgrade_config.Values)
                {
                    if (it.career == (int)PlayerManager.Instance.player.ClassType && it.grade == Grade && it.part == (int)this.SlotType )
                    {
                        List<id_and_num> costList = DataParserHelper.getIdAndNumsFromString(it.upgrade_cost);
                        foreach (var cost in costList)
                        {
                            CommonCost c = ItemManager.Instance.CreateCost(cost.id, cost.num);
                            UpgradeCost.AddCost(c);
                        }

                        CommonObjective o = QuestManager.CreateObjective(ENUM_CONDITION.ENUM_CONDITION_LEVEL, it.levellimit);
                        UpgradeObjectives.AddObjective(o);
                    }
                }
                UpgradeObjectives.Init();
            }

            public void UpdateJewelSlotByPrototype()
            {
                
                JewelSlotUnlockCosts.Clear();
                // slotNum is the one-based number of the next slot to unlock, one plus the
                // unlocked count. With two slots unlocked it is 3, so only rows with slot_num 3
                // contribute costs; if no row matches, the collection stays empty.
                int slotNum = 1;
                for (int i = 0; i < JewelSlots.Count; i++)
                {
                    var jewelSlot = JewelSlots[i];
                    if (!jewelSlot.Locked)
                    {
                        slotNum++;
                    }
                }

                foreach (var it in PrototypeStorage.Instance.dict_jewelslot_unlock_config.Values)
                {
                    if (it.slot_num == slotNum)  //升级后的值
                    {
                        List<id_and_num> costList = DataParserHelper.getIdAndNumsFromString(it.slot_cost);
                        for (int i = 0; i < costList.Count; i++)
                        {
                            var cost = costList[i];
                            CommonCost c = ItemManager.Instance.CreateCost(cost.id, cost.num);
                            JewelSlotUnlockCosts.AddCost(c);
                        }
                    }
                    
                }
            }

            /// <summary>
            /// Returns the effect of the first config row matching class, exact level and exact
            /// grade, read from the column for the slot type; 0 when no row matches or the slot
            /// type has no column. Parameters are level then grade, the reverse of
            /// GetEquipmentSlotStat.
            /// </summary>
            public static float GetStatValue(CharacterClassType classType, EquipmentSlotType slot, int level, int grade)
            {
                foreach (var it in PrototypeStorage.Instance.dict_equipslot_levelup_config.Values)
                {
                    if (it.career == (int)classType && it.level == level && it.grade == grade)
                    {
                        switch (slot)
                        {
                            // Invariant culture makes a decimal point parse the same on every
                            // device locale; a malformed entry makes float.Parse throw
                            // FormatException.
                            case EquipmentSlotType.Weapon: return float.Parse(it.effect1, CultureInfo.InvariantCulture);
                            case EquipmentSlotType.Head: return float.Parse(it.effect2, CultureInfo.InvariantCulture);
                            case EquipmentSlotType.Torso: return float.Parse(it.effect3, CultureInfo.InvariantCulture);
                            case EquipmentSlotType.Legs: return float.Parse(it.effect4, CultureInfo.InvariantCulture);
                            case EquipmentSlotType.Feets: return float.Parse(it.effect5, CultureInfo.InvariantCulture);
                            case EquipmentSlotType.Finger: return float.Parse(it.effect6, CultureInfo.InvariantCulture);
                            case EquipmentSlotType.Neck: return float.Parse(it.effect7, CultureInfo.InvariantCulture);
                            case EquipmentSlotType.Wings: return float.Parse(it.effect8, CultureInfo.InvariantCulture);
                        }
                    }
                }
                return 0;
            }
            /// <summary>
            /// Sums rather than picks: every level-up row for the class with grade and level at or
            /// below the given ones adds its slot column, then every upgrade row for the class and
            /// slot with a lower grade adds effect_value. For grade 2 and level 3, level-up rows up
            /// to grade 2 and level 3 and upgrade rows of grade 1 or lower count.
            /// </summary>
            public static float GetEquipmentSlotStat(CharacterClassType classType, EquipmentSlotType slotType, int grade, int level)
            {
                float total = 0;
                foreach (var it in PrototypeStorage.Instance.dict_equipslot_levelup_config.Values)
                {
                    if(it.career==(int)classType && it.grade<=grade && it.level<=level)
                    {
                        switch(slotType)
                        {
                            case EquipmentSlotType.Weapon: total += float.Parse(it.effect1, CultureInfo.InvariantCulture); break;
                            case EquipmentSlotType.Head: total += float.Parse(it.effect2, CultureInfo.InvariantCulture); break;
                            case EquipmentSlotType.Torso: total += float.Parse(it.effect3, CultureInfo.InvariantCulture); break;
                            case EquipmentSlotType.Legs: total += float.Parse(it.effect4, CultureInfo.InvariantCulture); break;
                            case EquipmentSlotType.Feets: total += float.Parse(it.effect5, CultureInfo.InvariantCulture); break;
                            case EquipmentSlotType.Finger: total += float.Parse(it.effect6, CultureInfo.InvariantCulture); break;
                            case EquipmentSlotType.Neck: total += float.Parse(it.effect7, CultureInfo.InvariantCulture); break;
                            case EquipmentSlotType.Wings: total += float.Parse(it.effect8, CultureInfo.InvariantCulture); break;
                        }
                    }
                }
                foreach(var it in PrototypeStorage.Instance.dict_equipslot_upgrade_config.Values)
                {
                    if (it.career == (int)classType && it.grade <= grade-1 && it.part==(int)slotType)
                    {
                        total += it.effect_value; 
                    }
                }
                return total;
            }
            /// <summary>
            /// 等级升级条件更新并且创建
            /// </summary>
            public void UpgradeLevelupByPrototype()
            {
                // Builds one CostCollection per matching row for each level from Level + 1 up to
                // LevelMax. At Level 7 with LevelMax 10 it covers levels 8, 9 and 10; at the cap
                // the list stays empty. Rows are filtered by the local player's class and the
                // level, not by grade.
                LevelUpCost.Clear();
                for (int i = Level+1; i <= LevelMax; i++)
                {
                    foreach (var it in PrototypeStorage.Instance.dict_equipslot_levelup_config.Values)
                    {
                        if (it.level == i && (int)PlayerManager.Instance.player.ClassType == it.career )
                        {
                            CostCollection costList = new CostCollection();
                            costList.CreateCostByString(it.levelup_cost);
                            LevelUpCost.Add(costList);
                        }
                    }
                }
            }

            public void UpdateByStorage(equipslot_info info)
            {
                GameDebug.BeginSample("EquipmentSlot.UpdateByStorage");
                UID = info.id;
                // LevelMax is applied before Level so the clamp uses the stored maximum: with a
                // saved grade 3 and level 25, setting Level first against the old maximum of 10
                // would store 10. Each of these setters can rebuild stats.
                LevelMax = info.grade * 10;
                Level = info.level;
                Locked = info.locked > 0;

                // The set is loaded only when the suit id exists in the suit table, from the first
                // enchant row for that suit and this record's equip_type, and is then registered
                // on the parent character's slot collection.
                if (PrototypeStorage.Instance.dict_suit_config.ContainsKey(info.suit))
                {
                    var dic=PrototypeStorage.Instance.dict_enchant_config.Values;
                    foreach (var item in dic)
                    {
                        if (item.suitid == info.suit && item.part == info.equip_type)
                        {
                            equipmentSet.UpdateByStorage(item);
                            ParentChara.equipmentSlots.AddEquipmentSet(equipmentSet);
                            break;

                        }
                    }
                }
                    
                #region 符文槽更新信息
                JewelSlot slot = GetJewelSlot(0);
                // This lock state is overwritten by the loop over slot_num further down.
                slot.Locked = info.slot1 == -1; //锁定条件
                Jewel jewel = null;
                // A positive id creates a new jewel item, while zero or negative clears the slot;
                // each actual change fires the jewel slot's OnEquip, which rebuilds this slot's
                // stats.
                if (info.slot1 > 0)
                {
                    jewel = ItemManager.Instance.CreateItem(info.slot1) as Jewel;
                    slot.jewel = jewel;
                }
                else
                {
                    slot.jewel = null;
                }

                slot = GetJewelSlot(1);
                if (info.slot2 > 0)
                {
                    jewel = ItemManager.Instance.CreateItem(info.slot2) as Jewel;
                    slot.jewel = jewel;
                }
                else
                {
                    slot.jewel = null;
                }

                slot = GetJewelSlot(2);
                if (info.slot3 > 0)
                {
                    jewel = ItemManager.Instance.CreateItem(info.slot3) as Jewel;
                    slot.jewel = jewel;
                }
                else
                {
                    slot.jewel = null;
                }

                slot = GetJewelSlot(3);
                if (info.slot4 > 0)
                {
                    jewel = ItemManager.Instance.CreateItem(info.slot4) as Jewel;
                    slot.jewel = jewel;
                }
                else
                {
                    slot.jewel = null;
                }

                // slot_num is the number of unlocked jewel slots: with slot_num 2, slots 0 and 1
                // unlock and slots 2 and 3 lock.
                for (int i = 0; i < 4; i++)
                {
                    slot = GetJewelSlot(i);
                    slot.Locked = info.slot_num <= i;  //几个符文槽被解锁
                }
                #endregion

                // These refreshes run after level and lock state are applied, since they read
                // Grade, Level, LevelMax and the jewel slots' Locked flags.
                UpdateUpgradeByPrototype();
                UpgradeLevelupByPrototype();
                UpdateJewelSlotByPrototype();

                // Item id 0 clears the equipment; any other id never assigns it here, and a
                // different equipped UId is only logged.
                if (info.item_id == 0)
                {
                    equipment = null;
                }
                else
                {
                    if (this.equipment != null && this.equipment.UId != info.item_id)
                    {
                        Debug.Log("Equipment Slot Equipment Error");
                    }

                }
                GameDebug.EndSample();
            }

            /// <summary>
            /// Grows the list on demand up to the requested index, giving each new slot its index
            /// as SlotId, this slot's type and an OnEquip handler; an index already in range
            /// returns the existing slot. Requesting index 3 on an empty list creates slots 0 to 3.
            /// </summary>
            public JewelSlot GetJewelSlot(int slot)
            {
                if (slot > JewelSlots.Count - 1)
                {
                    int index = 0;
                    while (slot > JewelSlots.Count - 1)
                    {
                        index = JewelSlots.Count;
                        JewelSlots.Add(new JewelSlot());
                        JewelSlots[index].SlotId = index;
                        JewelSlots[index].EquipSlot = SlotType;
                        JewelSlots[index].OnEquip += OnEquipJewel;
                    }
                }
                return JewelSlots[slot];
            }

            private void OnEquipJewel(object sender, JewelSlotEventArgs args)
            {
                UpdateStatValue();
            }

            public void Recycle()
            {
                // Handlers are detached before the list is dropped, because once _jewelSlots is
                // null the JewelSlots getter returns a new empty list and the old slots could no
                // longer be reached.
                UnbindCallbacks();
                ClearCallbacks();

                if (_jewelSlots != null)
                {
                    _jewelSlots.Clear();
                    _jewelSlots = null;
                }

                if (_stats != null)
                {
                    // Clearing the field lets the next Stats read take a fresh instance from the
                    // pool.
                    _stats.Recycle();
                    _stats = null;
                }
            }

            public void TriggerEquipmentChange(EquipmentSlot slot)
            {
                // The arguments carry the given slot, while the sender is always this instance.
                if (OnEquipmentChange != null)
                {
                    OnEquipmentChange(this, new EquipmentSlotArgs(slot));
                }
            }
            /// <summary>
            /// Slot indexes are zero-based but unlock config keys are one-based, so slot 2 checks
            /// key 3. Returns true only for a currently locked slot when the local player's level
            /// and rebirth level both reach that row's level and reborn values; indexes outside 0
            /// to 3 return false before any lookup, and the call may create the jewel slot.
            /// </summary>
            public bool CheckUnlockJewelSlot(int slot)
            {
                if (slot < 0 || slot > 3) return false;
                var jewelSlot = GetJewelSlot(slot);
                if (jewelSlot.Locked && PlayerManager.Instance.player.Level.Level >= PrototypeStorage.Instance.dict_jewelslot_unlock_config[slot + 1].level //等级
                    && PlayerManager.Instance.player.RebirthLevel >= PrototypeStorage.Instance.dict_jewelslot_unlock_config[slot + 1].reborn)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Payload for OnEquipmentChange, holding the slot whose equipment changed.
        /// </summary>
        public class EquipmentSlotArgs : EventArgs
        {
            EquipmentSlot _slot;

            public EquipmentSlotArgs(EquipmentSlot slot)
            {
                _slot = slot;
            }

            public EquipmentSlot Slot
            {
                get { return _slot; }
            }
        }
    }
}
