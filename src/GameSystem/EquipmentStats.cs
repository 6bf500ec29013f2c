/*
 * Stats for a piece of equipment, built from the same CharacterDatabase entries as characters but
 * with every base value forced to 0, so only linkers and modifiers give a stat its value. The
 * level scales stats and refills vitals without events or clamping. The display lists filter and
 * format by modifier value instead of total value.
 */
using System.Collections.Generic;

namespace GameSystem
{
    public class EquipmentStats : ActorStatsCollection
    {
        private CharacterClassType _classType;
        private int _characterLevel;

        public EquipmentStats() { }

        /// <summary>
        /// At construction the collection is still empty, so setting the level here only records
        /// the owner's level for later scaling.
        /// </summary>
        public EquipmentStats(Character owner)
        {
            if (owner != null)
            {
                CharacterLevel = owner.Stats.CharacterLevel;
            }
        }

        public CharacterClassType ClassType
        {
            get { return _classType; }
            set { _classType = value; }
        }

        /// <summary>
        /// Unlike CharacterStats, there is no lower bound, snapshot or event; the setter runs only
        /// when the level actually changes.
        /// </summary>
        public int CharacterLevel
        {
            get { return _characterLevel; }
            set
            {
                if (_characterLevel != value)
                {
                    _characterLevel = value;
                    foreach (ActorAttribute attr in Stats.Values)
                    {
                        attr.ScaleStat(value);
                    }
                    foreach (ActorAttribute attr in Stats.Values)
                    {
                        var vital = attr as ActorVital;
                        if (vital != null)
                        {
                            vital.SetToMax();
                        }
                    }
                }
            }
        }

        public virtual void ConfigurateStats(int id)
        {
            if (Id == id)
            {
                return;
            }

            Id = id;

            ConfigurateStats();
        }

        /// <summary>
        /// Follows the same type range and linker steps as CharacterStats.ConfigurateStats, but
        /// applies no level scaler and neither creates Health nor adjusts default values.
        /// </summary>
        public override void ConfigurateStats()
        {
            base.ConfigurateStats();
            CharacterAsset chara = CharacterDatabase.Instance.GetById(Id);
            foreach (AttributeAsset statConfig in chara.StatAsset.StatConfigs)
            {
                if (statConfig.StatType == ActorStatType.None || statConfig.StatType >= ActorStatType.Max)
                {
                    continue;
                }
                ActorAttribute attr = CreateOrGetAttribute(statConfig.StatType);

                attr.StatBaseValue = 0;
                if (statConfig.StatLinkers.Count > 0)
                {
                    foreach (StatLinkerAsset linkerConfig in statConfig.StatLinkers)
                    {
                        ActorStatLinker linker = linkerConfig.CreateLinker(this);
                        if (linker != null)
                        {
                            attr.AddLinker(linker);
                        }
                    }
                    attr.UpdateLinkers();
                }
            }
        }

        /// <summary>
        /// Lists attributes whose StatModifierValue is non-zero, formatted with that value: an
        /// attribute with DisplayName "X" and StatModifierValue 8 shows "X +8". Non-attribute stats
        /// are skipped.
        /// </summary>
        public override Dictionary<ActorStatType, string> StatsStringList
        {
            get 
            {

                Dictionary<ActorStatType, string> statsList = new Dictionary<ActorStatType,string>();
                foreach (var stat in Stats.Values)
                {
                    ActorAttribute attr = stat as ActorAttribute;
                    if (attr == null || attr.StatModifierValue == 0)
                    {
                        continue;
                    }
                    statsList.Add(stat.StatType, stat.DisplayName + " +" + attr.StatModifierValue);
                }
                return statsList;
            }
        }

        /// <summary>
        /// Same filter as StatsStringList, returning the stat objects themselves.
        /// </summary>
        public override Dictionary<ActorStatType, ActorStat> StatsList
        {
            get
            {
                Dictionary<ActorStatType, ActorStat> statsList = new Dictionary<ActorStatType, ActorStat>();
                foreach (var stat in Stats.Values)
                {
                    ActorAttribute attr = stat as ActorAttribute;
                    if (attr == null || attr.StatModifierValue == 0)
                    {
                        continue;
                    }
                    statsList.Add(stat.StatType, stat);
                }
                return statsList;
            }
        }
    }
}
