/*
 * Holds one pooled damage adjustment that a SkillDamage applies to its base value. Its numeric
 * contribution comes from a SkillDamageModValue that is chosen by ModValueType and built lazily on
 * the first read of ModValue. That object reads Ratio, SubType, ValueType, ValueExtend and the
 * Caster, Target, skill and buff references held here. Concrete subclasses supply ModType, Order
 * and ApplyModifier. CreateDamageModifiery maps a ModType to a pooled subclass, so Clone and asset
 * loading can rebuild the right kind. Recycle clears the references before notifying Disposing
 * subscribers.
 */
using System;
using System.Reflection;

using UnityEngine;


namespace GameSystem.SkillSystem
{
    public abstract class DamageModifier : IObjectPoolMethods
    {
        /// <summary>
        /// Identifies this modifier inside a SkillDamage, where ApplyDamageModifierParam and
        /// AddDamageModifierParam find a modifier by this value.
        /// </summary>
        private int _id                                     = 0;
        private SkillDamageModValueType _modValueType       = SkillDamageModValueType.Value;
        /// <summary>
        /// Its meaning depends on the value strategy: a buff id for the buff-based kinds, or an
        /// ActorStatType cast to int for the stats-based kinds.
        /// </summary>
        private int _subType                                = 0;
        /// <summary>
        /// Scale factor read by every value strategy, either as a multiplier or, for RatioValue and
        /// the has-buff kinds, returned as it is.
        /// </summary>
        private float _ratio                                = 0f;

        /// <summary>
        /// Copied by Clone, but not stored in or loaded from DamageModifierAsset.
        /// </summary>
        private bool _stack                                 = true;




        private ActorStatValueType _valueType;
        private ValueModifyType _valueExtend                = ValueModifyType.None;

        private Character _caster                           = null;
        private Character _target                           = null;
        private Skill _skill                                = null;
        private Buff _buff                                  = null;


        /// <summary>
        /// Cached strategy object. ModValue rebuilds it when it is missing or when its type no
        /// longer matches ModValueType, and Recycle drops it.
        /// </summary>
        private SkillDamageModValue _modValue               = null;

        protected DamageModifier()
        {

        }


        public event EventHandler Disposing;


        public abstract DamageModifierType ModType
        {
            get;
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id     = value;
            }
        }


        public SkillDamageModValue ModValue
        {
            get
            {
                // Comparing the types lets a change to ModValueType, for example through
                // ApplyParam, take effect on the next read without any explicit invalidation.
                if( _modValue == null || _modValue.ModValueType != ModValueType )
                {
                    _modValue   = SkillDamageModValue.CreateModValue( ModValueType, this );
                }

                return _modValue;
            }
        }


        public SkillDamageModValueType ModValueType
        {
            get
            {
                return _modValueType;
            }

            set
            {
                _modValueType   = value;
            }
        }


        public int SubType
        {
            get
            {
                return _subType;
            }
            set
            {
                _subType   = value;
            }
        }


        [GameParameter("DamageModifier")]
        public float Ratio
        {
            get
            {
                return _ratio;
            }

            set
            {
                _ratio  = value;
            }
        }



        public ActorStatValueType ValueType
        {
            get
            {
                return _valueType;
            }

            set
            {
                _valueType  = value;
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
                _caster     = value;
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
                _target     = value;
            }
        }
        public Skill skill
        {
            get
            {
                return _skill;
            }
            set
            {
                _skill  = value;
            }
        }
        public Buff buff
        {
            get
            {
                return _buff;
            }
            set
            {
                _buff   = value;
            }
        }


        public virtual float Value
        {
            get
            {
                // CreateModValue returns null for a type it does not map, so such a modifier
                // contributes 0.
                if( ModValue == null )
                {
                    return 0f;
                }
                return ModValue.Value;
            }
        }


        public bool Stacks
        {
            get
            {
                return _stack;
            }
            set
            {
                _stack  = value;
            }
        }



        /// <summary>
        /// Returns a pooled instance of the subclass for modType, or null for any other value.
        /// InitWithAsset callers and Clone depend on this mapping.
        /// </summary>
        public static DamageModifier CreateDamageModifiery( DamageModifierType modType )
        {
            DamageModifier newMod   = null;
            switch( modType )
            {
                case DamageModifierType.DamageModifierBaseAdd:
                {
                    newMod          = ObjectPool<DamageModifierBaseAdd>.GetInstance().GetObjectFromPool();
                }
                break;
                case DamageModifierType.DamageModifierBasePercent:
                {
                    newMod          = ObjectPool<DamageModifierBasePercent>.GetInstance().GetObjectFromPool();
                }
                break;
            }
            return newMod;
        }

        public virtual DamageModifier Clone()
        {
            // The cached value strategy is not copied; the clone builds its own from ModValueType
            // on its first read.
            DamageModifier newMod   = DamageModifier.CreateDamageModifiery( ModType );
            newMod.Id               = Id;
            newMod.Caster           = Caster;
            newMod.Target           = Target;
            newMod.buff             = buff;
            newMod.skill            = skill;
            newMod.Stacks           = Stacks;
            newMod.ModValueType     = ModValueType;
            newMod.SubType          = SubType;
            newMod.Ratio            = Ratio;
            newMod.ValueExtend      = ValueExtend;
            newMod.ValueType        = ValueType;
            return newMod;
        }

        public virtual void InitWithAsset( DamageModifierAsset asset )
        {
            // Caster, Target, skill, buff and Stacks are not part of the asset; the owning
            // SkillDamage supplies the references.
            Id              = asset.Id;
            ModValueType    = asset.ModValueType;
            SubType         = asset.SubType;
            Ratio           = asset.Ratio;
            ValueExtend     = asset.ValueExtend;
            ValueType       = asset.ValueType;
        }


        public virtual void MakeAsset( DamageModifierAsset asset )
        {
            asset.Id            = Id;
            // ModType is written so that CreateDamageModifiery can pick the same subclass when the
            // asset is loaded again.
            asset.ModType       = ModType;
            asset.ModValueType  = ModValueType;
            asset.Ratio         = Ratio;
            asset.SubType       = SubType;
            asset.ValueExtend   = ValueExtend;
            asset.ValueType     = ValueType;
        }


        public virtual void SetupObject( params object[] setupParameters )
        {

        }

        public virtual void Recycle()
        {
            // References are cleared before Disposing fires, so a reused instance carries no
            // characters, skill or buff from its last use.
            Caster                      = null;
            Target                      = null;
            skill                       = null;
            buff                        = null;
            _modValue                   = null;
            EventHandler handler        = Disposing;
            if( handler != null )
            {
                handler( this, null );
            }
        }


        public virtual bool ApplyParam( PropertyInfo propInfo, object param )
        {
            if( propInfo == null )
            {
                return false;
            }
            // The property is matched by name on the runtime type, so propInfo may come from
            // another type as long as the name matches. param must be assignable to that
            // property's type.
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
                // Both the current value and param are unboxed as float, so this is meant for
                // float properties such as Ratio. With Ratio 0.5 and param 0.25, the stored Ratio
                // becomes 0.75.
                object value    = prop.GetValue( this, null );
                float floatValue    = (float)value;
                floatValue          += (float)param;
                prop.SetValue( this, floatValue, null );
                return true;
            }
            return false;
        }

        /// 伤害计算是按照加算、乘算、固定值进行计算的,实际伤害修正计算公式为：
        /// Damage = (base + baseAdd) * (1+percent)*modifier
        ///
        public abstract int Order
        {
            // SkillDamage.UpdateModifiers sorts modifiers by this value, sums the Value of all
            // modifiers with equal Order, and applies that sum once through the first modifier of
            // the group.
            get;
        }



        /// <summary>
        /// 计算伤害，将伤害修正效果，叠加到伤害中。伤害修正效果实作类实现此方法.
        /// </summary>
        public abstract float ApplyModifier( float value, float modValue );

    };
}
