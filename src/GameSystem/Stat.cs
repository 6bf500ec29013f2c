/*
 * Stat linkers turn one actor stat, and for some kinds a second level stat, into a derived float
 * Value. They re-raise change events from those stats as their own OnValueChange, so listeners
 * learn when Value may have changed. Linkers are pooled: a pooled instance is filled by setting
 * Stat, ParentCollection and any parameters, and BindEvents then subscribes to the watched stats;
 * Recycle unsubscribes, drops all listeners and references, and raises Disposing. Most Value
 * formulas find the owning character through ParentCollection.Id in CharacterDatabase and combine
 * stat values with that character's AttributeAsset ValueA and ValueC. Value is recomputed on every
 * read and nothing is cached.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    #region ActorStatLinker
    /// <summary>
    /// Base class holding the watched stat, the collection it belongs to and the event plumbing;
    /// subclasses supply the Value formula and any extra parameters.
    /// </summary>
    public abstract class ActorStatLinker : IStatValueChange, IObjectPoolMethods
    {
        private ActorStatsCollection _parentCollection;
        private ActorStat _parentStat;
        private ActorStat _stat;

        public abstract float Value { get; }
        public event EventHandler OnValueChange;

        #region ctors
        /// <summary>
        /// Used by the object pool; the instance stays unbound until the caller sets Stat and calls
        /// BindEvents.
        /// </summary>
        public ActorStatLinker()
        {

        }

        /// <summary>
        /// Binds straight away, so a linker built this way is already forwarding change events when
        /// the constructor returns.
        /// </summary>
        public ActorStatLinker(ActorStat stat, ActorStatsCollection parentStats)
        {
            this._stat = stat;
            this.ParentCollection = parentStats;
            this.BindEvents();
        }
        #endregion ctors

        #region IObjectPoolMethods
        public void SetupObject(params object[] setupParameters)
        {
        }

        /// <summary>
        /// UnbindEvents runs while _stat is still set, so the handler can actually be removed from
        /// the stat; the fields are cleared only afterwards, and Disposing is raised last with null
        /// arguments.
        /// </summary>
        public virtual void Recycle()
        {
            this.UnbindEvents();
            // Dropping all listeners keeps a linker reused from the pool from notifying whoever
            // held it before.
            this.ClearEvents();
            _parentCollection = null;
            _parentStat = null;
            this._stat = null;

            if (Disposing != null)
                Disposing(this, null);
        }

        public event EventHandler Disposing;
        #endregion IObjectPoolMethods

        #region Property
        public ActorStatsCollection ParentCollection
        {
            get { return _parentCollection; }
            set { _parentCollection = value; }
        }

        /// <summary>
        /// Only the agility/attack-speed linker reads this, subtracting its BaseValueRaw from its
        /// result.
        /// </summary>
        public ActorStat ParentStat
        {
            get { return _parentStat; }
            set { _parentStat = value; }
        }

        public ActorStat Stat
        {
            get
            {
                return _stat;
            }
            set
            {
                _stat = value;
            }
        }
        #endregion Property

        #region Method

        /// <summary>
        /// Each call adds the handler once more, since C# events accept duplicate handlers; each
        /// UnbindEvents call removes one copy.
        /// </summary>
        public virtual void BindEvents()
        {
            if(_stat != null)
            {
                _stat.OnValueChange += OnLinkedStatValueChanged;
            }
        }

        public virtual void UnbindEvents()
        {
            if(_stat != null)
            {
                _stat.OnValueChange -= OnLinkedStatValueChanged;
            }
        }

        public virtual void ClearEvents()
        {
            this.OnValueChange = null;
        }

        /// <summary>
        /// Resolves a stat of the same type as the source's Stat within this linker's own
        /// collection, rather than sharing the source's stat object, then binds. With no
        /// ParentCollection, _stat keeps its current value; when a collection is set, the source's
        /// Stat must be non-null because its StatType is read.
        /// </summary>
        public virtual void CopyFrom(ActorStatLinker linker)
        {
            if(ParentCollection != null)
            {
                this._stat = ParentCollection.CreateOrGetStat(linker.Stat.StatType);
            }

            BindEvents();
        }

        /// <summary>
        /// Shared handler for every watched stat: it ignores which stat sent the change and raises
        /// this linker's own event, so listeners see the linker as the sender.
        /// </summary>
        protected void OnLinkedStatValueChanged(object stat, EventArgs args)
        {
            TriggerOnValueChange();
        }

        private void TriggerOnValueChange()
        {
            if(OnValueChange != null)
            {
                // Raised with null event args, so listeners must read Value themselves to get the
                // new number.
                OnValueChange(this, null);
            }
        }
        #endregion Method
    }
    #endregion linker classes

    /// <summary>
    /// Linker with three float parameters filled from its asset; Recycle zeroes them before the
    /// base cleanup runs.
    /// </summary>
    public class ActorStatLinkerAgilityAttackSpeed : ActorStatLinker
    {
        private float _param0;
        private float _param1;
        private float _param2;

        public ActorStatLinkerAgilityAttackSpeed() : base()
        {
        }

        public ActorStatLinkerAgilityAttackSpeed(ActorStat stat, ActorStatsCollection parent, float param0, float param1, float param2) : base(stat, parent)
        {
            this.Param0 = param0;
            this.Param1 = param1;
            this.Param2 = param2;
        }

        public float Param0
        {
            get { return _param0; }
            set { _param0 = value; }
        }

        public float Param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        public float Param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        public override float Value
        {
            get
            {
                // Example: StatValue 16, Param0 0.5, Param1 4, Param2 2 and a parent base value of
                // 1 give (4 + 4) / 2 - 1 = 3. A Param2 of 0 makes the float division give infinity
                // or NaN.
                return (Mathf.Pow(Stat.StatValue, Param0) + Param1) / Param2 - ParentStat.BaseValueRaw;
            }
        }

        public override void CopyFrom(ActorStatLinker linker)
        {
            base.CopyFrom(linker);

            var linkerCasted = (ActorStatLinkerAgilityAttackSpeed)linker;
            if (linkerCasted != null)
            {
                _param0 = linkerCasted._param0;
                _param1 = linkerCasted._param1;
                _param2 = linkerCasted._param2;
            }
        }

        public override void Recycle()
        {
            _param0 = 0;
            _param1 = 0;
            _param2 = 0;
            base.Recycle();
        }
    }

    public class ActorStatLinkerBasic : ActorStatLinker
    {
        private float _ratio;

        #region Ctor
        public ActorStatLinkerBasic() : base()
        {
        }

        public ActorStatLinkerBasic(ActorStat stat, ActorStatsCollection parent, float ratio) : base(stat, parent)
        {
            _ratio = ratio;
        }

        /// <summary>
        /// Takes the ratio from parameter slot 0 of the asset, the same slot StatLinkerNormalAsset
        /// reads.
        /// </summary>
        public ActorStatLinkerBasic(ActorStat stat, ActorStatsCollection parent, StatLinkerAsset asset) : base(stat, parent)
        {
            _ratio = asset.GetParamFloat(0);
        }
        #endregion Ctor

        #region Property
        public float Ratio
        {
            get { return _ratio; }
            set { _ratio = value; }
        }

        public override float Value
        {
            get
            {
                // Example: StatValue 40 with ratio 0.25 gives 10. Any exception while reading,
                // such as Stat being null after Recycle, is swallowed and 0 is returned.
                try
                {
                    return this.Stat.StatValue * _ratio;
                }
                catch
                {
                }
                return 0;
            }
        }
        #endregion Property

        #region Method
        public override void CopyFrom(ActorStatLinker linker)
        {
            base.CopyFrom(linker);

            var linkerCasted = (ActorStatLinkerBasic)linker;
            if (linkerCasted != null)
            {
                _ratio = linkerCasted._ratio;
            }
        }

        public override void Recycle()
        {
            this._ratio = 0;
            base.Recycle();
        }
        #endregion Method
    }

    public class ActorStatLinkerCriticalRate : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerCriticalRate()
        {
        }

        public ActorStatLinkerCriticalRate(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // Value = StatValue / (level stat value * ValueA); for example, 50 / (10 * 2)
                    // = 2.5. A zero denominator, a missing attribute entry or a character without
                    // a StatAsset gives 0.
                    if (attrAsset == null || (this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    return this.Stat.StatValue / (this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

    public class ActorStatLinkerDPS : ActorStatLinker
    {
        public ActorStatLinkerDPS() : base()
        {
        }

        public ActorStatLinkerDPS(ActorStat stat, ActorStatsCollection parent) : base(stat, parent)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // No level stat here: Value = StatValue / ValueA, so 30 / 3 = 10, and the
                    // result is 0 when ValueA is 0 or the attribute is missing.
                    if (attrAsset == null || (attrAsset.ValueA == 0))
                        return 0;
                    return this.Stat.StatValue / attrAsset.ValueA;
                }
                return 0;
            }
        }
    }

    public class ActorStatLinkerDamageReduce : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerDamageReduce() : base()
        {
        }

        public ActorStatLinkerDamageReduce(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // Value = ValueC * StatValue / (StatValue + level * ValueA), which for
                    // positive inputs rises toward ValueC as the stat grows. Example: ValueC 0.8,
                    // StatValue 100, level 10 and ValueA 10 give 0.8 * 100 / 200 = 0.4.
                    if (attrAsset == null || (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    return attrAsset.ValueC * this.Stat.StatValue / (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

    public class ActorStatLinkerDodgeRate : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerDodgeRate()
        {
        }

        public ActorStatLinkerDodgeRate(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // Same curve as the damage-reduce linker, with ValueC as the ceiling and 0
                    // when the denominator is 0.
                    if (attrAsset == null || (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    return attrAsset.ValueC * this.Stat.StatValue / (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

    public class ActorStatLinkerHitRate : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerHitRate()
        {
        }

        public ActorStatLinkerHitRate(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // Same formula as the critical-rate linker; for example, 90 / (30 * 1.5) = 2.
                    if (attrAsset == null || (this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    return this.Stat.StatValue / (this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

    /// <summary>
    /// Adds a second watched stat, LevelParam, whose changes are forwarded the same way as the main
    /// stat's; its own Value is 0 and subclasses replace it.
    /// </summary>
    public class ActorStatLinkerLevelParam : ActorStatLinker
    {
        private ActorStat _flvl;

        #region Ctor
        public ActorStatLinkerLevelParam() : base()
        {
        }

        /// <summary>
        /// The base constructor calls the virtual BindEvents before LevelParam is assigned, so that
        /// call only subscribes the main stat; the level stat is subscribed here instead.
        /// </summary>
        public ActorStatLinkerLevelParam(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, stats)
        {
            this.LevelParam = fLvl;
            if (fLvl != null)
                fLvl.OnValueChange += OnLinkedStatValueChanged;
        }
        #endregion Ctor

        #region Proeprty
        public ActorStat LevelParam
        {
            get { return _flvl; }
            set { _flvl = value; }
        }
        public override float Value
        {
            get { return 0; }
        }
        #endregion Proeprty

        #region Method
        public override void CopyFrom(ActorStatLinker linker)
        {
            base.CopyFrom(linker);

            var linkerCasted = (ActorStatLinkerLevelParam)linker;
            if (linkerCasted != null)
            {
                // This keeps the source's level stat object itself instead of resolving one in
                // this collection, unlike the main stat in the base CopyFrom. The base CopyFrom
                // has already called BindEvents, when _flvl still held its old value, so the newly
                // copied level stat is subscribed here.
                _flvl = linkerCasted._flvl;
                if (_flvl != null)
                    _flvl.OnValueChange += OnLinkedStatValueChanged;
            }
        }

        public override void BindEvents()
        {
            base.BindEvents();
            // The cast yields null when LevelParam is null, which skips the subscription.
            var valueChange = LevelParam as IStatValueChange;
            if(valueChange != null)
            {
                valueChange.OnValueChange += OnLinkedStatValueChanged;
            }
        }

        public override void UnbindEvents()
        {
            // The base Recycle reaches this through the virtual call, so both stats are
            // unsubscribed before any field is cleared.
            base.UnbindEvents();
            var valueChange = LevelParam as IStatValueChange;
            if(valueChange != null)
            {
                valueChange.OnValueChange -= OnLinkedStatValueChanged;
            }
        }

        /// <summary>
        /// Clearing _flvl after base.Recycle lets the base unbind see the level stat, so the
        /// handler attached to that stat is removed.
        /// </summary>
        public override void Recycle()
        {
            base.Recycle();
            _flvl = null;
        }
        #endregion Method
    }

    public class ActorStatLinkerMagicDamageReduce : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerMagicDamageReduce() : base()
        {
        }

        public ActorStatLinkerMagicDamageReduce(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // Same curve as the damage-reduce linker, applied to this character's
                    // attribute entry for the linked stat.
                    if (attrAsset == null || (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    return attrAsset.ValueC * this.Stat.StatValue / (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

    public class ActorStatLinkerParryRate : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerParryRate() : base()
        {
        }

        public ActorStatLinkerParryRate(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // Same ValueC-capped curve as the damage-reduce linker.
                    if (attrAsset == null || (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    return attrAsset.ValueC * this.Stat.StatValue / (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

    public class ActorStatLinkerPower : ActorStatLinker
    {
        private float _power;

        #region Ctor
        public ActorStatLinkerPower() : base()
        {
        }

        public ActorStatLinkerPower(ActorStat stat, ActorStatsCollection parent, float power) : base(stat, parent)
        {
            this.Power = power;
        }
        #endregion Ctor

        #region Property
        public float Power
        {
            get { return _power; }
            set { _power = value; }
        }

        public override float Value
        {
            // The power is computed in double and narrowed to float; 9 ^ 0.5 = 3, and a negative
            // stat with a fractional power gives NaN.
            get { return (float)Math.Pow(this.Stat.StatValue, Power); }
        }
        #endregion Property

        #region Method
        public override void CopyFrom(ActorStatLinker linker)
        {
            base.CopyFrom(linker);

            var linkerCasted = (ActorStatLinkerPower)linker;
            if (linkerCasted != null)
            {
                _power = linkerCasted._power;
            }
        }

        public override void Recycle()
        {
            // Zeroed before the base cleanup so a pooled instance starts with no exponent.
            _power = 0;
            base.Recycle();
        }
        #endregion Method
    }

    public class ActorStatLinkerResistenceRate : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerResistenceRate() : base()
        {
        }

        public ActorStatLinkerResistenceRate(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    // Same ValueC-capped curve as the damage-reduce linker.
                    if (attrAsset == null || (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    return attrAsset.ValueC * this.Stat.StatValue / (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

    public class ActorStatLinkerSkillHitRate : ActorStatLinkerLevelParam
    {
        public ActorStatLinkerSkillHitRate() : base()
        {
        }

        public ActorStatLinkerSkillHitRate(ActorStat stat, ActorStat fLvl, ActorStatsCollection stats) : base(stat, fLvl, stats)
        {
        }

        public override float Value
        {
            get
            {
                CharacterAsset chara = CharacterDatabase.Instance.GetById(ParentCollection.Id);
                StatConfigAsset config = chara.StatAsset;
                if (config != null)
                {
                    AttributeAsset attrAsset = config.GetAttribute(this.Stat.StatType);
                    if (attrAsset == null || (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA == 0))
                        return 0;

                    // Same curve without ValueC, so the result approaches 1: StatValue 100, level
                    // 10 and ValueA 10 give 100 / 200 = 0.5.
                    return this.Stat.StatValue / (this.Stat.StatValue + this.LevelParam.StatValue * attrAsset.ValueA);
                }
                return 0;
            }
        }
    }

}
