/*
 * Holds an actor's stats keyed by stat type and routes modifier add, remove, clear and recompute
 * requests to the stat that owns them. Each stat is created on demand from its object pool and
 * named from the stat-type database. Subclasses fill the collection in ConfigurateStats. Lookups
 * return null for absent types rather than throwing, while the modifier helpers log and do
 * nothing. Recycle empties the collection, returns every stat to its pool, resets Id to 0 and
 * raises Disposing, so a pooled collection can be configured again from scratch.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace GameSystem
{
    [Serializable]
    public class ActorStatsCollection : IObjectPoolMethods
    {
        /// <summary>
        /// Owner whose power is recomputed after a full modifier update; may be null.
        /// </summary>
        private Character _parent;
        private int _id;
        private Dictionary<ActorStatType, ActorStat> _stats;

        /// <summary>
        /// When false, subclasses skip building and raising change events; CharacterStats turns it
        /// off for the length of its CopyFrom.
        /// </summary>
        private bool _isSendEvent = true;

        public event EventHandler Disposing;

        public ActorStatsCollection() { }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Character Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public bool IsSendEvent
        {
            get { return _isSendEvent; }
            set { _isSendEvent = value; }
        }

        /// <summary>
        /// Created lazily, so a collection that was never filled allocates nothing; Clear checks
        /// the raw field so it does not allocate just to empty it.
        /// </summary>
        public Dictionary<ActorStatType, ActorStat> Stats
        {
            get
            {
                if (_stats == null)
                {
                    _stats = new Dictionary<ActorStatType, ActorStat>();
                }
                return _stats;
            }
        }

        /// <summary>
        /// Builds a new display map on every read, leaving out null stats and stats whose value is
        /// exactly 0; a stat with DisplayName "X" and value 12 becomes "X +12".
        /// </summary>
        public virtual Dictionary<ActorStatType, string> StatsStringList
        {
            get 
            {

                Dictionary<ActorStatType, string> statsList = new Dictionary<ActorStatType,string>();
                foreach (var stat in Stats.Values)
                {
                    if (stat == null || stat.StatValue == 0)
                    {
                        continue;
                    }
                    statsList.Add(stat.StatType, stat.DisplayName + " +" + stat.StatValue);
                }
                return statsList;
            }
        }

        /// <summary>
        /// Same filter as StatsStringList but returns the stat objects; the map is a fresh copy, so
        /// adding to it does not change the collection.
        /// </summary>
        public virtual Dictionary<ActorStatType, ActorStat> StatsList
        {
            get
            {
                Dictionary<ActorStatType, ActorStat> statsList = new Dictionary<ActorStatType, ActorStat>();
                foreach (var stat in Stats.Values)
                {
                    if (stat == null || stat.StatValue == 0)
                    {
                        continue;
                    }
                    statsList.Add(stat.StatType, stat);
                }
                return statsList;
            }
        }

        public virtual void ConfigurateStats() { }

        public bool ContainStat(ActorStatType statType)
        {
            return Stats.ContainsKey(statType);
        }

        public ActorStat GetStat(ActorStatType statType)
        {
            if (Stats.ContainsKey(statType))
            {
                return Stats[statType];
            }
            return null;
        }

        public T GetStat<T>(ActorStatType statType) where T : ActorStat
        {
            return GetStat(statType) as T;
        }

        /// <summary>
        /// Returns null for None and for types at or past Max. Vital types come from the ActorVital
        /// pool, all others from the ActorAttribute pool. Display data is read at index
        /// (int)statType - 1, so the type with numeric value 3 uses database entry 2.
        /// Dictionary.Add throws if the type is already present, so callers that may repeat a type
        /// should use CreateOrGetStat.
        /// </summary>
        public ActorStat CreateStat(ActorStatType statType)
        {
            if (statType == ActorStatType.None || statType >= ActorStatType.Max)
            {
                return null;
            }

            ActorStat stat = null;
            if (ActorStat.IsVital(statType))
            {
                stat = ObjectPool<ActorVital>.Instance.GetObjectFromPool();
            }
            else
            {
                stat = ObjectPool<ActorAttribute>.Instance.GetObjectFromPool();
            }

            ActorStatTypeAsset statAsset = ActorStatTypeDatabase.Instance.GetAtIndex((int)statType - 1);
            stat.StatName = statAsset.DisplayName;
            stat.ParentStats = this;
            stat.DisplayName = statAsset.DisplayName;
            stat.StatType = statType;

            Stats.Add(statType, stat);

            return stat;
        }

        public ActorStat CreateOrGetStat(ActorStatType statType)
        {
            ActorStat stat = GetStat(statType);
            if (stat == null)
            {
                stat = CreateStat(statType);
            }
            return stat;
        }

        /// <summary>
        /// Reuses an existing attribute; ConfigurateStats and CopyFrom go through here, so running
        /// them again updates stats in place instead of adding duplicates.
        /// </summary>
        public ActorAttribute CreateOrGetAttribute(ActorStatType statType)
        {
            ActorAttribute attr = GetStat(statType) as ActorAttribute;
            if (attr == null)
            {
                attr = CreateStat(statType) as ActorAttribute;
            }
            return attr;
        }

        /// <summary>
        /// Modifiers whose value is exactly 0 are dropped here. The stat is not recomputed, so
        /// callers must call UpdateStatModifiers or UpdateAllStatModifiers afterwards.
        /// </summary>
        public void AddModifier(ActorStatType target, StatModifier mod)
        {
            if (mod.Value == 0)
            {
                return;
            }
            AddModifier(target, mod, false);
        }

        /// <summary>
        /// With update false the modifier is only stored, which lets callers batch several changes
        /// before one recompute. Missing types, and stats that do not implement IStatModifiable,
        /// are logged and ignored.
        /// </summary>
        public void AddModifier(ActorStatType target, StatModifier mod, bool update)
        {
            if (ContainStat(target))
            {
                IStatModifiable modStat = this.GetStat(target) as IStatModifiable;
                if (modStat != null)
                {
                    modStat.AddModifier(mod);
                    if (update)
                    {
                        modStat.UpdateModifiers();
                    }
                }
                else
                {
                    Debug.Log("[Stats]Failed to add modifier to stat " + target.ToString());
                }
            }
            else
            {
                Debug.Log("[Stats]Collector do not contain statType " + target.ToString());
            }
        }

        public void RemoveModifier(ActorStatType target, StatModifier mod, bool update)
        {
            if (ContainStat(target))
            {
                IStatModifiable modStat = this.GetStat(target) as IStatModifiable;
                if (modStat != null)
                {
                    modStat.RemoveModifier(mod);
                    if (update)
                    {
                        modStat.UpdateModifiers();
                    }
                }
                else
                {
                    Debug.Log("[Stats]Failed to remove modifier to stat " + target.ToString());
                }
            }
            else
            {
                Debug.Log("[Stats]Collector do not contain statType " + target.ToString());
            }
        }

        public float GetModifiedValue(ActorStatType type, StatModifierType modType)
        {
            return GetModifiedValue(type, modType, StatModifierSource.None);
        }

        /// <summary>
        /// Sums the raw values of the attribute's modifiers of the given type without recomputing
        /// the stat. StatModifierSource.None matches every source: with two matching modifiers of
        /// 0.1 and 0.2 from different sources, None yields 0.3, while naming one source yields only
        /// that source's value. Returns 0 when the stat is absent or is not an attribute.
        /// </summary>
        public float GetModifiedValue(ActorStatType type, StatModifierType modType, StatModifierSource source)
        {
            ActorAttribute attr = this.GetStat<ActorAttribute>(type);
            if (attr == null)
            {
                return 0;
            }

            float modValue = 0;
            foreach (var mod in attr.StatMods)
            {
                if (mod.ModType == modType)
                {
                    if (source == StatModifierSource.None || mod.Source == source)
                    {
                        modValue += mod.Value;
                    }
                }
            }
            return modValue;
        }

        /// <summary>
        /// Each stat is recycled before the map is emptied; a collection that never created its map
        /// returns at once.
        /// </summary>
        public virtual void Clear()
        {
            if (_stats == null)
            {
                return;
            }
            foreach (var type in Stats.Keys)
            {
                Stats[type].Recycle();
            }
            Stats.Clear();
        }

        public void ClearAllModifiers()
        {
            ClearAllModifiers(false);
        }

        /// <summary>
        /// Only attribute-backed stats carry linkers; other stat kinds are skipped.
        /// </summary>
        public virtual void ClearAllLinkers()
        {
            foreach (var type in Stats.Keys)
            {
                ActorAttribute attr = Stats[type] as ActorAttribute;
                if (attr != null)
                {
                    attr.ClearLinkers();
                }
            }
        }

        /// <summary>
        /// Walks each attribute's modifier list by index. After a matching modifier is recycled and
        /// removed, i stays put because the next modifier has shifted into slot i. With update true
        /// the stat is recomputed once per removed modifier, not once per stat.
        /// </summary>
        public void ClearAllModifiersBySource(StatModifierSource source, bool update)
        {
            foreach (var type in Stats.Keys)
            {
                ActorAttribute attr = Stats[type] as ActorAttribute;
                for (int i = 0; i < attr.StatMods.Count; )
                {
                    var mod = attr.StatMods[i];
                    if (mod.Source == source)
                    {
                        mod.Recycle();
                        attr.RemoveModifier(mod);
                        if (update)
                        {
                            UpdateStatModifiers(type);
                        }
                        continue;
                    }
                    ++i;
                }
            }
        }

        /// <summary>
        /// Delegates to the per-stat overload, which logs for any stat that is not IStatModifiable.
        /// </summary>
        public void ClearAllModifiers(bool update)
        {
            foreach (var type in Stats.Keys)
            {
                ClearModifiers(type, update);
            }
        }

        public void ClearModifiers(ActorStatType target)
        {
            ClearModifiers(target, false);
        }

        public void ClearModifiers(ActorStatType target, bool update)
        {
            if (ContainStat(target))
            {
                IStatModifiable modStat = this.GetStat(target) as IStatModifiable;
                if (modStat != null)
                {
                    modStat.ClearModifier();
                    if (update)
                    {
                        modStat.UpdateModifiers();
                    }
                }
                else
                {
                    Debug.Log("[Stats]Failed to remove modifier to stat " + target.ToString());
                }
            }
            else
            {
                Debug.Log("[Stats]Collector do not contain statType " + target.ToString());
            }
        }

        /// <summary>
        /// Recomputes every stat, then asks the parent to refresh its power, a step the per-stat
        /// overload does not take.
        /// </summary>
        public void UpdateAllStatModifiers()
        {
            foreach (var type in Stats.Keys)
            {
                UpdateStatModifiers(type);
            }
            if (Parent != null)
            {
                Parent.UpdatePower();
            }
        }

        public void UpdateStatModifiers(ActorStatType target)
        {
            if (ContainStat(target))
            {
                IStatModifiable modStat = this.GetStat(target) as IStatModifiable;
                if (modStat != null)
                {
                    modStat.UpdateModifiers();
                }
                else
                {
                    Debug.Log("[Stats]Failed to remove modifier to stat " + target.ToString());
                }
            }
            else
            {
                Debug.Log("[Stats]Collector do not contain statType " + target.ToString());
            }
        }

        /// <summary>
        /// Rebuilds this collection as a copy of another. Everything here is cleared and recycled
        /// first. Each source stat then gets a matching attribute, created from the vital or
        /// attribute pool by its type, which copies the source's data through its own CopyFrom
        /// override.
        /// </summary>
        public virtual void CopyFrom(ActorStatsCollection stats)
        {
            Clear();
            Id = stats.Id;
            ActorStat myStat = null;
            foreach (var type in stats.Stats.Keys)
            {
                ActorStat stat = stats.Stats[type];
                myStat = CreateOrGetAttribute(stat.StatType);
                myStat.CopyFrom(stat);
            }
        }

        public void SetupObject(params object[] setupParameters)
        {

        }

        /// <summary>
        /// Resetting Id to 0 makes the subclasses' ConfigurateStats(int) overloads, which skip an
        /// unchanged id, reload a recycled collection. Disposing is raised last with null event
        /// args, after the stats are already gone.
        /// </summary>
        public virtual void Recycle()
        {
            Id = 0;
            Clear();

            if (Disposing != null)
            {
                Disposing(this, null);
            }
        }
    }
}
