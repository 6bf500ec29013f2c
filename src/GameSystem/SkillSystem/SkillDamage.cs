/*
 * Describes one damage entry of a skill or buff and turns it into a concrete number for a caster
 * and target. An instance loaded through InitWithAsset acts as a template. MakeDamage clones it
 * from the pool; on the clone, UpdateLinkValue stores a stat-, damage- or attack-speed-derived
 * term in _value, and UpdateModifiers folds the ordered DamageModifier list into _modValue.
 * BaseValue combines the stored base, the skill level term and _value, and Value adds _modValue on
 * top. The Caster, Target, ParentSkill and ParentBuff setters push their reference into every
 * modifier in Mods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using UnityEngine;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class SkillDamage : IObjectPoolMethods
    {
        private Skill _parentSkill                      = null;
        private Buff _parentBuff                        = null;
        private SkillDamageType _damageType;
        /// <summary>
        /// Raw authored base. The BaseValue property adds the level and link terms on read, while
        /// MakeAsset and Clone use this raw value.
        /// </summary>
        private int _baseValue                          = 0; 

        private DamageLinkType      _linkType           = DamageLinkType.None;
        private ActorStatType       _linkStat           = ActorStatType.None;
        private ActorStatValueType  _statValueType;
        private SkillDamageLinkSubType _linkSubType     = SkillDamageLinkSubType.None;
        /// <summary>
        /// Raw link coefficient; the LinkValue property adds the skill level term to it on read.
        /// </summary>
        private float _linkValue                        = 0f;
        private ValueModifyType _valueExtend            = ValueModifyType.None;

        private List<DamageModifier> _mods              = null;

        /// <summary>
        /// Link term computed by UpdateLinkValue and rounded to int; it is counted inside
        /// BaseValue.
        /// </summary>
        private int _value                              = 0;
        /// <summary>
        /// Sum of the rounded increments produced by UpdateModifiers; Value adds it to BaseValue.
        /// </summary>
        private int _modValue                           = 0;

        private Damage _inputDamage                     = null;

        private Character _caster                       = null;
        private Character _target                       = null;

        private bool displayMods                        = false;
        private string displayName                      = null;


        public SkillDamage()
        {

        }


        public event EventHandler Disposing;

        public Skill ParentSkill
        {
            get
            {
                return _parentSkill;
            }

            set
            {
                // Because of the equality check, assigning the same skill again does not touch the
                // modifiers.
                if( _parentSkill != value )
                {
                    _parentSkill = value;

                    // 技能变化与buff 变化不是互斥选项
                    foreach( DamageModifier mod in Mods )
                    {
                        mod.skill   = _parentSkill;
                    }
                }
            }
        }

        public Buff ParentBuff
        {
            get
            {
                return _parentBuff;
            }

            set
            {
                if( _parentBuff != value )
                {
                    _parentBuff = value;

                    // 技能变化与buff 变化不是互斥选项
                    foreach( DamageModifier mod in Mods )
                    {
                        mod.buff   = _parentBuff;
                    }
                }
            }
        }


        public SkillDamageType DamageType
        {
            get
            {
                return _damageType;
            }

            set
            {
                _damageType = value;
            }
        }


        [GameParameter("SkillDamage")]
        public int BaseValue
        {
            get
            {
                // Example: _baseValue 100, a level term of 12.7 and a link term of 30 give 100 +
                // 12 + 30 = 142, since the cast truncates the level term.
                return _baseValue + (int)LevelDamageBaseValue + _value;
            }

            set
            {
                _baseValue  = value;
            }
        }


        [GameParameter("SkillDamage")]
        public float LinkValue
        {
            get
            {
                // Unlike in BaseValue, the level term stays a float here, so a raw 1.5 with a
                // level term of 0.25 gives 1.75.
                return _linkValue + LevelDamageLinkValue;
            }
            set
            {
                _linkValue  = value;
            }
        }



        public DamageLinkType LinkType
        {
            get
            {
                return _linkType;
            }

            set
            {
                _linkType   = value;
            }

        }


        public SkillDamageLinkSubType DamageLinkSubType
        {
            get
            {
                return _linkSubType;
            }
            set
            {
                _linkSubType    = value;
            }
        }


        public ActorStatType LinkStat
        {
            get
            {
                return _linkStat;
            }

            set
            {
                _linkStat   = value;
            }

        }

        public ActorStatValueType StatValueType
        {
            get
            {
                return _statValueType;
            }

            set
            {
                _statValueType  = value;
            }
        }

        public ValueModifyType ValueExtend
        {
            get
            {
                return _valueExtend;
            }

            set
            {
                _valueExtend    = value;
            }
        }


        public Character Caster
        {
            get
            {
                return _caster;
            }

            set
            {
                if( _caster != value )
                {
                    _caster    = value;

                    // 技能变化与buff 变化不是互斥选项
                    foreach( DamageModifier mod in Mods )
                    {
                        mod.Caster   = _caster;
                    }
                }
            }
        }

        public Damage InputDamage
        {
            get
            {
                return _inputDamage;
            }

            set
            {
                _inputDamage    = value;
            }
        }


        public Character Target
        {
            get
            {
                return _target;
            }

            set
            {
                if( _target != value )
                {
                    _target    = value;

                    // 技能变化与buff 变化不是互斥选项
                    foreach( DamageModifier mod in Mods )
                    {
                        mod.Target   = _target;
                    }
                }
            }
        }

        [GameParameter("ObjectList", typeof(DamageModifier))]
        public List<DamageModifier> Mods
        {
            get
            {
                if( _mods == null )
                {
                    // Created on first access, so Mods is never null and the setters above can
                    // iterate it on a fresh instance.
                    _mods       = new List<DamageModifier>();
                }
                return _mods;
            }
        }


        public float LevelDamageBaseValue
        {

            get
            {
                // Without a ParentSkill both level terms are 0, and BaseValue and LinkValue reduce
                // to their raw parts.
                if( ParentSkill != null )
                {
                    return ParentSkill.GetLevelScalerValue( SkillPropertyType.DamageBaseValue );
                }
                return 0f;
            }

        }


        public float LevelDamageLinkValue
        {

            get
            {
                if( ParentSkill != null )
                {
                    return ParentSkill.GetLevelScalerValue( SkillPropertyType.DamageLinkValue );
                }
                return 0f;
            }
        }


        public int ModValue
        {

            get
            {
                return _modValue;
            }

            set
            {
                _modValue    = value;
            }
        }


        public int Value
        {
            get
            {
                // Final damage after UpdateModifiers. Before that runs, _modValue holds whatever
                // was last stored, which is 0 after Release.
                return BaseValue + _modValue;
            }
        }

        public void AddModifier( DamageModifier mod )
        {
            // The modifier gets this damage's current Caster and Target, so its value strategy can
            // read their stats and buffs.
            mod.Caster      = Caster;
            mod.Target      = Target;
            Mods.Add( mod );
        }



        public void RemoveModifier( DamageModifier mod )
        {
            Mods.Remove( mod );
        }


        public void UpdateModifiers()
        {

            // 清 0
            _modValue    = 0;

            /////////////////////////////////////////////////////
            // 有排序的问题，首先按照order 排序，然后把order 值相同的， 放一起
            //
            GameDebug.BeginSample( "SkillDamage.UpdateModifiers.OrderMods" );
            // OrderBy sorts ascending by Order, and GroupBy keeps the order in which keys first
            // appear, so groups are visited from the lowest to the highest Order.
            IEnumerable<IGrouping<int, DamageModifier>> modes = Mods.OrderBy( ( DamageModifier m ) =>
                                                                {
                                                                    return m.Order;
                                                                } ).GroupBy( ( DamageModifier m ) =>
                                                                {
                                                                    return m.Order;
                                                                } );

            GameDebug.EndSample();

            GameDebug.BeginSample( "SkillDamage.UpdateModifiers.ApplyModifier" );


            foreach( IGrouping<int, DamageModifier> group in modes )
            {

                float totalValue    = 0f;

                foreach( DamageModifier mod in group )
                {
                    // Values of the modifiers in one group are summed before use, so two modifiers
                    // of 10 and 15 act as a single one of 25.
                    totalValue          +=  mod.Value;
                }

                // ApplyModifier receives the damage so far and the group total, and returns an
                // increment rather than a new total. If the first group turns 100 into an
                // increment of 20, _modValue is 20 and the next group receives 120. Only the first
                // modifier of a group decides how the sum is applied.
                _modValue   += Mathf.RoundToInt( group.First().ApplyModifier( BaseValue + _modValue, totalValue ) );

            }


            GameDebug.EndSample();
        }


        /// <summary>
        /// Computes the link term into _value. With a null caster it returns early and the previous
        /// _value stays, which for a clone is the template's value.
        /// </summary>
        public void UpdateLinkValue( Character caster, Character target, bool isNormalAttack )
        {
            GameDebug.BeginSample( "SkillDamage.UpdateLinkValue" );

            /// 如果是普通攻击， 那么就是计算攻速
            if( caster == null )
            {
                GameDebug.EndSample();
                return;
            }
            CharacterStats stats    = caster.Stats;

            float linkValue     = 0f;
            float statsValue    = 0f;
            // For normal attacks the term is damage per attack: a damage-per-second figure divided
            // by the caster's base attack speed. LinkValue is not used in this branch.
            if( isNormalAttack )
            {
                if( stats != null )
                {
                    /// 如果角色 属性里有 debug 设置的 dps
                    ActorStat debugTest     = caster.Stats.CreateOrGetStat( ActorStatType.DamagePerSecond );
                    ActorAttribute aspeed   = caster.Stats.GetStat<ActorAttribute>( ActorStatType.AttackSpeed );
                    // A nonzero DamagePerSecond stat takes precedence. Otherwise the DPS is
                    // derived from attack power, or from spell power for damage types ordered at
                    // or after DamageTypeMagic, divided by the attribute curve's ValueA.
                    float dps               = debugTest.StatValue;
                    if( dps == 0f )
                    {
                        CharacterAsset asset    = CharacterDatabase.Instance.GetById( caster.Stats.Id );
                        ActorAttribute attr     = caster.Stats.GetStat<ActorAttribute>( ActorStatType.AttackPower );
                        AttributeAsset curve    = asset.StatAsset.GetAttribute( ActorStatType.AttackPower );
                        if( DamageType >= SkillDamageType.DamageTypeMagic )
                        {
                            attr    = caster.Stats.GetStat<ActorAttribute>( ActorStatType.SpellPower );
                            curve   = asset.StatAsset.GetAttribute( ActorStatType.SpellPower );
                        }
                        if( curve.ValueA != 0 )
                        {
                            // Example: attack power 150 with ValueA 50 gives a DPS of 3. A ValueA
                            // of 0 leaves dps at 0, and no link term results.
                            dps     = attr.StatValue / curve.ValueA;
                        }
                    }
                    // Zero attack speed yields no link term. Otherwise the raw base speed is
                    // preferred, with StatBaseValue as the fallback when the raw value is not
                    // positive. Example: a DPS of 3 over a raw base speed of 1.5 gives 2.
                    if( aspeed.StatValue == 0f )
                    {
                        linkValue   = 0f;
                    }
                    else if( dps > 0f )
                    {
                        if( aspeed.BaseValueRaw > 0f )
                        {
                            linkValue   = dps / aspeed.BaseValueRaw;
                        }
                        else
                        {
                            linkValue   = dps / aspeed.StatBaseValue;
                        }
                    }
                }
            }
            else
            {
                // Damage links scale an incoming Damage by LinkValue, and give 0 when InputDamage
                // is null.
                if( LinkType == DamageLinkType.Damage )
                {
                    if( InputDamage != null )
                    {
                        // 如果不是普通攻击，那么就是继承的
                        linkValue   = InputDamage.DamageValue * LinkValue;
                    }
                }
                else
                {
                    // Stat links read LinkStat from the caster, or from the target when the sub
                    // type is TargetMultiple. A LinkStat of None gives no term.
                    if( LinkStat != ActorStatType.None )
                    {
                        Character actor     = caster;
                        if( DamageLinkSubType == SkillDamageLinkSubType.SelfMultiple )
                        {
                            actor           = caster;
                        }
                        else if( DamageLinkSubType == SkillDamageLinkSubType.TargetMultiple )
                        {
                            actor           = target;
                        }
                        if( ActorStat.IsVital( LinkStat ) )
                        {
                            ActorVital v    = actor.Stats.GetStat<ActorVital>( LinkStat );
                            if( v != null )
                            {
                                // Vital stats yield their current value, their maximum, or current
                                // divided by maximum; any other StatValueType also uses that
                                // ratio.
                                switch( StatValueType )
                                {
                                    case ActorStatValueType.CurrentValue:
                                    {
                                        statsValue  = v.CurrentValue;
                                    }
                                    break;
                                    case ActorStatValueType.MaxValue:
                                    {
                                        statsValue  = v.StatValue;
                                    }
                                    break;
                                    case ActorStatValueType.Ratio:
                                    {
                                        statsValue  = v.CurrentValue / v.StatValue;
                                    }
                                    break;
                                    default:
                                    {
                                        statsValue  = v.CurrentValue / v.StatValue;
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            ActorAttribute v    = actor.Stats.GetStat<ActorAttribute>( LinkStat );
                            if( v != null )
                            {
                                statsValue  = v.StatValue;
                            }
                        }

                        // OneMinus flips a ratio, so 0.25 health left becomes 0.75. OneDivide
                        // inverts the value unless it is 0. Any other value leaves it unchanged.
                        switch( ValueExtend )
                        {
                            case ValueModifyType.OneMinus:
                            {
                                statsValue  = 1f - statsValue;
                            }
                            break;
                            case ValueModifyType.OneDivide:
                            {
                                if( statsValue != 0f )
                                {
                                    statsValue  = 1f / statsValue;
                                }
                            }
                            break;
                        }

                        // Example: a ratio of 0.75 with LinkValue 40 gives 30.
                        linkValue   = statsValue * LinkValue;
                    }
                }
            }

            // Any positive term below 1 is raised to 1, so a small link still adds at least one
            // point after rounding; 0.4 becomes 1 rather than 0.
            if( linkValue > 0f && linkValue < 1f )
            {
                linkValue   = 1f;
            }

            // Rounded with Mathf.Round and stored as int; this term is read back through
            // BaseValue.
            _value          = (int)Mathf.Round( linkValue );

            GameDebug.EndSample();
        }


        public SkillDamage MakeDamage( Character caster, Character target, Damage inputDmg, bool isNormalAttack )
        {
            GameDebug.BeginSample( "MakeDamage" );
            // Setting these on the template first pushes them into its modifiers. Clone then
            // copies those references into the new instance and its cloned modifiers.
            Caster                      = caster;
            Target                      = target;
            InputDamage                 = inputDmg;
            // The clone copies the raw base value and this object's own _value. Its level and
            // link terms are then applied once on top of the raw base.
            SkillDamage instance        = Clone();
            Character linkchar          = caster;
            // A pet's stat and attack-speed links read from its master, while the target and the
            // modifiers keep the pet as caster.
            if( caster is Pet && caster != null && caster.Master != null)
            {
                linkchar                = caster.Master;
            }

            /////////////////////////////////////////////////////////////////
            // 伤害计算
            instance.UpdateLinkValue( linkchar, target, isNormalAttack );
            // UpdateModifiers runs after UpdateLinkValue because it reads BaseValue, which
            // includes the freshly computed _value.
            instance.UpdateModifiers();

            GameDebug.EndSample();
            // The result is a separate pooled instance; this template keeps the caster, target and
            // input damage that were just set.
            return instance;
        }


        public void InitWithAsset( SkillDamageAsset asset )
        {

            // The BaseValue setter stores only the raw value, so the level and link terms are not
            // baked in.
            BaseValue       = asset.BaseValue;
            DamageType      = asset.DamageType;
            LinkType        = asset.LinkType;
            LinkStat        = asset.LinkStat;
            DamageLinkSubType   = asset.LinkSubType;
            StatValueType       = asset.StatValueType;
            _linkValue      = asset.LinkValue;
            ValueExtend     = asset.ValueExtend;


            // Existing modifiers are dropped from the list before the asset's modifiers are built.
            // Each new one is created from its stored ModType and receives this damage's Caster
            // and Target through AddModifier.
            Mods.Clear();

            foreach( DamageModifierAsset damageModAsset in asset.ModAssets )
            {
                DamageModifier mod  = DamageModifier.CreateDamageModifiery( damageModAsset.ModType );
                mod.InitWithAsset( damageModAsset );
                AddModifier( mod );
            }

        }


        public void MakeAsset( SkillDamageAsset asset )
        {
            // Stores the raw _baseValue, without the level and link terms.
            asset.BaseValue     = _baseValue;
            asset.DamageType    = DamageType;
            asset.LinkType      = LinkType;
            asset.LinkStat      = LinkStat;
            asset.LinkSubType   = DamageLinkSubType;
            asset.StatValueType    = StatValueType;
            // The raw coefficient is stored, so the skill level term is not saved.
            asset.LinkValue     = _linkValue;
            asset.ValueExtend     = ValueExtend;

            asset.ModAssets.Clear();

            foreach( DamageModifier mod in Mods )
            {
                // Each modifier writes into a new asset, so the saved list shares no objects with
                // the live modifiers.
                DamageModifierAsset damageModAsset  = new DamageModifierAsset();
                mod.MakeAsset( damageModAsset );
                asset.ModAssets.Add( damageModAsset );
            }
        }


        public SkillDamage Clone()
        {
            GameDebug.BeginSample( "SkillDamage.Clone" );
            // The instance comes from the pool, and each field below overwrites whatever it held.
            // Modifiers are cloned one by one, so the copy never shares DamageModifier objects
            // with the template.
            SkillDamage instance                = ObjectPool<SkillDamage>.GetInstance().GetObjectFromPool();
            instance.Caster                     = Caster;
            instance.Target                     = Target;
            instance.ParentBuff                 = ParentBuff;
            instance.ParentSkill                = ParentSkill;

            instance.DamageType                 = DamageType;
            instance._baseValue                 = _baseValue;
            instance.LinkType                   = LinkType;
            instance.LinkStat                   = LinkStat;
            instance._linkValue                  = _linkValue;
            instance.ValueExtend                = ValueExtend;

            instance.StatValueType              = StatValueType;

            instance._value                     = _value;
            instance.DamageLinkSubType          = DamageLinkSubType;
            instance.InputDamage                = InputDamage;

            // Clearing before copying ensures a reused pooled instance holds only clones of this
            // template's modifiers.
            instance.Mods.Clear();

            foreach( DamageModifier mod in Mods )
            {
                DamageModifier newMod       = mod.Clone();
                instance.Mods.Add( newMod );
            }


            GameDebug.EndSample();
            return instance;
        }


        public void SetupObject( params object[] setupParameters )
        {

        }

        public void Release()
        {
            // Modifiers go back to their pool first. The list is then cleared before the reference
            // setters below run, so the loops in those setters no longer reach the recycled
            // modifiers.
            foreach( DamageModifier mod in Mods )
            {
                mod.Recycle();
            }

            Mods.Clear();
            InputDamage     = null;
            ParentBuff      = null;
            ParentSkill     = null;
            Caster          = null;
            Target          = null;

            // Resets the raw base, the link term and the modifier sum. The remaining settings are
            // overwritten by the next Clone or InitWithAsset.
            BaseValue       = 0;
            _value          = 0;
            ModValue        = 0;
        }


        public void Recycle()
        {
            // Release must run first, so Disposing subscribers receive an emptied instance.
            Release();

            Disposing( this, null );
        }


        public virtual bool ApplyParam( PropertyInfo propInfo, object param )
        {
            if( propInfo == null )
            {
                return false;
            }
            // Matches the property by name on the runtime type. param must already have the
            // property's type, for example an int for BaseValue.
            PropertyInfo prop   = GetType().GetProperty( propInfo.Name );
            if( prop != null )
            {
                prop.SetValue( this, param, null );
                return true;
            }
            return false;
        }

        public virtual bool AddParam( PropertyInfo propInfo, object param )
        {
            if( propInfo == null )
            {
                return false;
            }
            PropertyInfo prop   = GetType().GetProperty( propInfo.Name );
            if( prop != null )
            {
                object value    = prop.GetValue( this, null );
                // BaseValue and LinkValue are read from their stored parts, and the sum is
                // converted back to the property's own type.
                if( prop.Name == "BaseValue" )
                {
                    // Example: with _baseValue 10 and a level term of 4, adding 5 stores 15;
                    // reading through BaseValue would have stored 19.
                    value   = _baseValue;
                }
                else if( prop.Name == "LinkValue" )
                {
                    value   = _linkValue;
                }
                float floatValue    = Convert.ToSingle( value );
                floatValue          += Convert.ToSingle( param );
                // ChangeType converts the float sum back to int for BaseValue or keeps it float
                // for LinkValue, so SetValue receives a matching type.
                prop.SetValue( this, Convert.ChangeType( floatValue, prop.PropertyType ), null );
                return true;
            }
            return false;
        }

        public virtual bool ApplyDamageModifierParam( int id, PropertyInfo propInfo, object param )
        {
            // Only the first modifier with a matching Id is changed. False is returned when no
            // modifier matches or when its ApplyParam fails.
            foreach( DamageModifier mod in Mods )
            {
                if( mod.Id == id )
                {
                    return mod.ApplyParam( propInfo, param );
                }
            }
            return false;
        }


        public virtual bool AddDamageModifierParam( int id, PropertyInfo propInfo, object param )
        {
            // Uses the same lookup as above, but adds to the property through
            // DamageModifier.AddParam.
            foreach( DamageModifier mod in Mods )
            {
                if( mod.Id == id )
                {
                    return mod.AddParam( propInfo, param );
                }
            }
            return false;
        }

    }
}
