/*
 * Builds and tracks one equipment set owned by a character. Tiered bonuses come either from an
 * EquipmentSetAsset or from a suit_config row. Each entry in Attributes is one tier's stat block.
 * Every AddEquipmentSet call appends a piece and rebuilds Stats from the first N tiers, where N is
 * the number of pieces, capped at the number of tiers. Recycle releases the pieces and tier blocks
 * and drops the character link.
 */
using System.Collections.Generic;
using System.Reflection;

using UnityEngine;

namespace GameSystem.ItemSystem
{
    public class EquipmentSetCollection
    {
        private Character _parentChara;

        private int _id;

        private string _name;

        private int _collectionMax;

        private List<EquipmentSet> _sets;

        /// <summary>
        /// One EquipmentStats per bonus tier; index 0 is the tier granted by the first piece, index
        /// 1 by the second, and so on.
        /// </summary>
        private List<EquipmentStats> _attributes;

        /// <summary>
        /// The combined bonus for the pieces currently held, rebuilt in full by AddEquipmentSet.
        /// </summary>
        private EquipmentStats _stats;

        public EquipmentSetCollection()
        {
        }

        /// <summary>
        /// ParentChara cannot be set before this call, so InitWithAsset runs with a null character,
        /// skips ConfigurateStats and passes null into each EquipmentStats.
        /// </summary>
        public EquipmentSetCollection(EquipmentSetAsset asset)
        {
            InitWithAsset(asset);
        }

        public Character ParentChara
        {
            get
            {
                return _parentChara;
            }
            set
            {
                _parentChara = value;
            }
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public int CollectionMax
        {
            get
            {
                return _collectionMax;
            }
            set
            {
                _collectionMax = value;
            }
        }

        public List<EquipmentSet> Sets
        {
            get
            {
                if (_sets == null)
                {
                    _sets = new List<EquipmentSet>();
                }
                return _sets;
            }
        }

        public List<EquipmentStats> Attributes
        {
            get
            {
                if (_attributes == null)
                {
                    _attributes = new List<EquipmentStats>();
                }
                return _attributes;
            }
        }

        public EquipmentStats Stats
        {
            get
            {
                if (_stats == null)
                {
                    _stats = new EquipmentStats();
                }
                return _stats;
            }
        }

        /// <summary>
        /// Builds one tier per asset attribute, each holding a single base-add modifier, then
        /// empties Sets so no pieces carry over. For class-specific stat setup, set ParentChara
        /// before calling.
        /// </summary>
        public void InitWithAsset(EquipmentSetAsset asset)
        {
            Id = asset.Id;
            Name = asset.Name;

            Attributes.Clear();
            foreach (var setAttribute in asset.Attributes)
            {
                var attributesCollection = new EquipmentStats(ParentChara);
                if (ParentChara != null)
                {
                    attributesCollection.ConfigurateStats((int)ParentChara.ClassType);
                }
                var attr = attributesCollection.CreateOrGetAttribute(setAttribute.StatType);
                attr.AddModifier(StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, setAttribute.Value));

                Attributes.Add(attributesCollection);
            }

            Sets.Clear();
        }

        /// <summary>
        /// An id missing from dict_suit_config leaves the collection unchanged and raises no error.
        /// </summary>
        public void InitByPrototype(int id)
        {
            if (PrototypeStorage.Instance.dict_suit_config.ContainsKey(id))
            {
                var config = PrototypeStorage.Instance.dict_suit_config[id];
                InitByPrototype(config);
            }
        }

        /// <summary>
        /// Reads up to eight effect strings through reflection on fields named effect1 to effect8,
        /// so suit_config must declare all eight as fields. An effect that is null or not a string
        /// adds no tier, and later effects move down. For example, if effect1 is null and effect2
        /// is set, Attributes[0] holds effect2's bonus.
        /// </summary>
        public void InitByPrototype(suit_config config)
        {
            Id = config.id;
            Name = config.name;
            CollectionMax = config.maxnum;

            Attributes.Clear();
            for (var i = 1; i <= 8; i++)
            {
                FieldInfo fieldA = config.GetType().GetField("effect" + i);
                string effectStr = fieldA.GetValue(config) as string;
                if (effectStr != null)
                {
                    var attributesCollection = new EquipmentStats(ParentChara);
                    SetupAttribute(attributesCollection, effectStr);

                    Attributes.Add(attributesCollection);
                }
            }
        }

        /// <summary>
        /// Parses the string into id and number pairs and adds each positive number as a base-add
        /// modifier, tagged with the EquipmentSet source, on the stat named by the id. Pairs with
        /// zero or negative numbers are skipped.
        /// </summary>
        public void SetupAttribute(EquipmentStats stats, string args)
        {
            var idAndNums = DataParserHelper.getIdAndNumsFromString(args);
            foreach (var idAndNum in idAndNums)
            {
                if (idAndNum.num > 0)
                {
                    ActorStatType propertyType = (ActorStatType)idAndNum.id;
                    var attributeVal = idAndNum.num;
                    if (attributeVal != 0)
                    {
                        // Add attribute
                        ActorAttribute propAttr = stats.CreateOrGetAttribute(propertyType);
                        var attrMod = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, (float)attributeVal);
                        attrMod.Source = StatModifierSource.EquipmentSet;

                        propAttr.AddModifier(attrMod);
                        // Refreshes the attribute at once so its StatValue includes the new
                        // modifier.
                        propAttr.UpdateModifiers();
                    }
                }
            }
        }

        /// <summary>
        /// Tiers stack. Each added piece unlocks the next tier, and all unlocked tiers are summed
        /// into Stats. For example, with 3 pieces and 2 tiers, index 0 and 1 apply and index 2
        /// breaks out. No duplicate check runs, so each call counts as one more piece.
        /// </summary>
        public void AddEquipmentSet(EquipmentSet set)
        {
            Sets.Add(set);

            // Clearing first keeps earlier calls from stacking the same tier bonus twice.
            Stats.Clear();
            for (var index = 0; index < Sets.Count; index++)
            {
                // Stops at Attributes.Count, so pieces beyond the last tier add no further bonus.
                if (index >= Attributes.Count)
                {
                    break;
                }
                EquipmentStats stats = Attributes[index];
                foreach (var type in stats.Stats.Keys)
                {
                    ActorAttribute attr = stats.GetStat<ActorAttribute>(type);
                    var attrMod = (StatModifierBaseAdd)StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd);
                    // Copies the tier attribute's current computed value, not its list of
                    // modifiers.
                    attrMod.Value = attr.StatValue;
                    attrMod.Source = StatModifierSource.EquipmentSet;

                    ActorAttribute propAttr = Stats.CreateOrGetAttribute(type);
                    propAttr.AddModifier(attrMod);
                }
            }

            Stats.UpdateAllStatModifiers();
        }

        //---------------------BreakCircularReference-----------------------------
        public virtual void Recycle()
        {
            foreach (var set in Sets)
            {
                set.Recycle();
            }
            Sets.Clear();

            foreach (var stats in Attributes)
            {
                stats.Recycle();
            }
            Attributes.Clear();

            ParentChara = null;
        }
        //-------------------------!BreakCircularReference------------------------
    }
}
