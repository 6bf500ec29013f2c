/*
 * Asset classes for stat linkers: each one records which actor stat to watch (LinkStat), which
 * linker kind it stands for (LinkerType) and, through its inherited parameter list, the numbers or
 * extra stat types that kind needs. CreateStatLinkerAsset turns a linker kind into the matching
 * asset subclass. At run time, CreateLinker resolves the asset's stats inside a given
 * ActorStatsCollection and takes a linker of the matching class from its object pool. It copies
 * the asset's settings into that linker and calls BindEvents last, so the linker subscribes to
 * stats that are already set. When a needed stat cannot be resolved, no linker is taken from the
 * pool and null is returned.
 */
using System;

namespace GameSystem
{
    /// <summary>
    /// Builds ActorStatLinkerAgilityAttackSpeed linkers, whose formula reads three float parameters
    /// from slots 0, 1 and 2 of this asset's parameter list.
    /// </summary>
    public class StatLinkerASAsset : StatLinkerAsset
    {
        public StatLinkerASAsset()
        {
        }

        public override ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            // Each CreateLinker override forces LinkerType to its own kind, so an asset whose
            // stored type disagrees with its class is corrected on first use.
            this.LinkerType = ActorStatLinkerType.AgilityAttackSpeed;

            // The stat is resolved before the pool is touched, so a null result returns early
            // without taking a pooled linker.
            var statAttr = stats.CreateOrGetStat(LinkStat);
            if (statAttr == null)
                return null;

            var linker = ObjectPool<ActorStatLinkerAgilityAttackSpeed>.Instance.GetObjectFromPool();
            linker.Stat = statAttr;
            linker.ParentCollection = stats;
            // The parameters are copied as float values, so later edits to the asset do not reach
            // a linker that was already created.
            linker.Param0 = this.GetParamFloat(0);
            linker.Param1 = this.GetParamFloat(1);
            linker.Param2 = this.GetParamFloat(2);
            // Binding must follow the Stat assignment, since BindEvents only subscribes when a
            // stat is set.
            linker.BindEvents();

            return linker;
        }
    }

    /// <summary>
    /// Base asset for every stat linker kind; on its own, CreateLinker returns null, so only
    /// subclasses produce linkers. Unity serializes both private fields because they carry
    /// SerializeField.
    /// </summary>
    [Serializable]
    public class StatLinkerAsset : ValueListAssets
    {
        [UnityEngine.SerializeField]
        private ActorStatType _linkStat;
        [UnityEngine.SerializeField]
        private ActorStatLinkerType _linkerType;

        public ActorStatType LinkStat
        {
            get { return _linkStat; }
            set { _linkStat = value; }
        }

        public ActorStatLinkerType LinkerType
        {
            get { return _linkerType; }
            set { _linkerType = value; }
        }

        /// <summary>
        /// Default for kinds without their own override: no linker is produced and callers receive
        /// null.
        /// </summary>
        public virtual ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            return null;
        }

        /// <summary>
        /// Maps a linker kind to a new, unpooled asset of the matching subclass, then stamps the
        /// kind into LinkerType and its enum name into Name. For example, DodgeRate yields a
        /// StatLinkerDodgeRateAsset named "DodgeRate".
        /// </summary>
        public static StatLinkerAsset CreateStatLinkerAsset(ActorStatLinkerType type)
        {
            StatLinkerAsset asset = null;
            switch (type)
            {
                case ActorStatLinkerType.Ratio:
                    asset = new StatLinkerNormalAsset();
                    break;
                case ActorStatLinkerType.AgilityAttackSpeed:
                    asset = new StatLinkerASAsset();
                    break;
                case ActorStatLinkerType.CriticalRate:
                    asset = new StatLinkerCriticalRateAsset();
                    break;
                case ActorStatLinkerType.DamageReduce:
                    asset = new StatLinkerDamageReduceAsset();
                    break;
                case ActorStatLinkerType.DodgeRate:
                    asset = new StatLinkerDodgeRateAsset();
                    break;
                case ActorStatLinkerType.DPS:
                    asset = new StatLinkerDPSAsset();
                    break;
                case ActorStatLinkerType.HitRate:
                    asset = new StatLinkerHitRateAsset();
                    break;
                case ActorStatLinkerType.MagicalDamageReduce:
                    asset = new StatLinkerMagicalDamageReduceAsset();
                    break;
                case ActorStatLinkerType.ParryRate:
                    asset = new StatLinkerParryRateAsset();
                    break;
                case ActorStatLinkerType.Power:
                    asset = new StatLinkerPowerAsset();
                    break;
                case ActorStatLinkerType.ResistenceRate:
                    asset = new StatLinkerResistenceRateAsset();
                    break;
                case ActorStatLinkerType.SkillHitRate:
                    asset = new StatLinkerSkillHitRateAsset();
                    break;
                // Any kind not listed here leaves asset null, and null is returned without a name
                // being set.
                default:
                    break;
            }

            if (asset != null)
            {
                asset.LinkerType = type;
                asset.Name = type.ToString();
            }
            return asset;
        }

        /// <summary>
        /// Runs the base copy first, then copies the link fields only when the source is also a
        /// StatLinkerAsset; for any other asset, only the base copy applies.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);

            var linkerAsset = asset as StatLinkerAsset;
            if (linkerAsset != null)
            {
                this.Id = linkerAsset.Id;
                this.Name = linkerAsset.Name;
                this.LinkStat = linkerAsset.LinkStat;
                this.LinkerType = linkerAsset.LinkerType;
            }
        }
    }

    [Serializable]
    public class StatLinkerNormalAsset : StatLinkerAsset
    {
        public StatLinkerNormalAsset()
        {
        }

        public override ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            // The profiler samples split the work into stat lookup, linker setup and event
            // binding; each BeginSample is closed by an EndSample before the early null return can
            // be reached.
            GameDebug.BeginSample("CreateLinker get stat");
            this.LinkerType = ActorStatLinkerType.Ratio;

            var statAttr = stats.CreateOrGetStat(LinkStat);
            GameDebug.EndSample();
            if (statAttr == null)
                return null;


            GameDebug.BeginSample("CreateLinker Create Linker");
            var linker = ObjectPool<ActorStatLinkerBasic>.Instance.GetObjectFromPool();
            linker.Stat = statAttr;
            linker.ParentCollection = stats;
            // Ratio comes from parameter slot 0; the resulting linker's Value is the stat value
            // times this ratio.
            linker.Ratio = this.GetParamFloat(0);
            GameDebug.EndSample();
            GameDebug.BeginSample("CreateLinker Bind Event");
            linker.BindEvents();
            GameDebug.EndSample();

            return linker;
        }
    }

    /// <summary>
    /// Like the other level-parameter assets, this one needs two stats: the linked stat and the one
    /// named by LevelParam in parameter slot 0.
    /// </summary>
    public class StatLinkerCriticalRateAsset : StatLinkerLevelParamAsset
    {
        public StatLinkerCriticalRateAsset()
        {
        }

        public override ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            this.LinkerType = ActorStatLinkerType.CriticalRate;

            var statAttr = stats.CreateOrGetStat(LinkStat);
            // Both stats are resolved before the null check, so a missing level stat still gives a
            // null result even when the linked stat was found.
            var statLevel = stats.CreateOrGetStat(LevelParam);
            if (statAttr == null || statLevel == null)
                return null;

            var linker = ObjectPool<ActorStatLinkerCriticalRate>.Instance.GetObjectFromPool();
            linker.Stat = statAttr;
            linker.LevelParam = statLevel;
            linker.ParentCollection = stats;
            linker.BindEvents();

            return linker;
        }
    }

    public class StatLinkerDPSAsset : StatLinkerAsset
    {
        public StatLinkerDPSAsset()
        {
        }

        /// <summary>
        /// Stored as an int in parameter slot 0 and cast back to the enum on read; CreateLinker
        /// here does not use it.
        /// </summary>
        public CharacterClassType ClassType
        {
            get { return (CharacterClassType)this.GetParamInt(0); }
            set { this.SetParamInt(0, (int)value); }
        }

        public override ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            this.LinkerType = ActorStatLinkerType.DPS;

            var statAttr = stats.CreateOrGetStat(LinkStat);
            if (statAttr == null)
                return null;

            var linker = ObjectPool<ActorStatLinkerDPS>.Instance.GetObjectFromPool();
            linker.Stat = statAttr;
            linker.ParentCollection = stats;
            linker.BindEvents();

            return linker;
        }
    }

    public class StatLinkerDamageReduceAsset : StatLinkerLevelParamAsset
    {
        public StatLinkerDamageReduceAsset()
        {
        }

        public override ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            this.LinkerType = ActorStatLinkerType.DamageReduce;

            var statAttr = stats.CreateOrGetStat(LinkStat);
            var statLevel = stats.CreateOrGetStat(LevelParam);
            if (statAttr == null || statLevel == null)
                return null;

            var linker = ObjectPool<ActorStatLinkerDamageReduce>.Instance.GetObjectFromPool();
            linker.Stat = statAttr;
            linker.LevelParam = statLevel;
            linker.ParentCollection = stats;
            linker.BindEvents();

            return linker;
        }
    }

    public class StatLinkerDodgeRateAsset : StatLinkerLevelParamAsset
    {
        public StatLinkerDodgeRateAsset()
        {
        }

        public override ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            this.LinkerType = ActorStatLinkerType.DodgeRate;

            var statAttr = stats.CreateOrGetStat(LinkStat);
            var statLevel = stats.CreateOrGetStat(LevelParam);
            if (statAttr == null || statLevel == null)
                return null;

            var linker = ObjectPool<ActorStatLinkerDodgeRate>.Instance.GetObjectFromPool();
            linker.Stat = statAttr;
            linker.LevelParam = statLevel;
            linker.ParentCollection = stats;
            linker.BindEvents();

            return linker;
        }
    }

    public class StatLinkerHitRateAsset : StatLinkerLevelParamAsset
    {
        public StatLinkerHitRateAsset()
        {
        }

        public override ActorStatLinker CreateLinker(ActorStatsCollection stats)
        {
            this.LinkerType = ActorStatLinkerType.HitRate;

            var statAttr = stats.CreateOrGetStat(LinkStat);
            var statLevel = stats.CreateOrGetStat(LevelParam);
            if (statAttr == null || statLevel == null)
                return null;

            var linker = ObjectPool<ActorStatLinkerHitRate>.Instance.GetObjectFromPool();
            linker.Stat = statAttr;
            linker.LevelParam = statLevel;
            linker.ParentCollection = stats;
            linker.BindEvents();

            return linker;
        }
    }

    /// <summary>
    /// Shared base for linker assets that also need a level stat: slot 0 of the parameter list
    /// holds the level stat type and slot 1 holds the class type, both stored as ints and cast on
    /// read.
    /// </summary>
    [Serializable]
    public class StatLinkerLevelParamAsset : StatLinkerAsset
    {
        public StatLinkerLevelParamAsset()
        {
        }

        public ActorStatType LevelParam
        {
            get { return (ActorStatType)this.GetParamInt(0); }
            set { this.SetParamInt(0, (int)value); }
        }

        public CharacterClassType ClassType
        {
            get { return (CharacterClassType)this.GetParamInt(1); }
            set { this.SetParamInt(1, (int)value); }
        }
    }
}
