/*
 * Concrete value strategies for the caster side, plus the flat ratio kind. Each reports its
 * SkillDamageModValueType and computes Value from the owning DamageModifier, reading Ratio and
 * SubType and, depending on the kind, its buff, skill or Caster. A null modifier, or a null
 * Caster, skill or buff where one is needed, gives 0.
 */
using System;

namespace GameSystem.SkillSystem
{
    public class RatioValue : SkillDamageModValue
    {

        public RatioValue()
        {

        }

        public RatioValue( DamageModifier mod ) : base( mod )
        {

        }


        public override SkillDamageModValueType ModValueType
        {
            get
            {
                return SkillDamageModValueType.Value;
            }
        }
        public override float Value
        {
            get
            {
                // Flat value: the modifier's Ratio itself, so a Ratio of 15 gives 15.
                if( modifier != null )
                {
                    return modifier.Ratio;

                }
                return 0f;
            }
        }
    }



    public class SelfBuffSavedValue : SkillDamageModValue
    {
        public SelfBuffSavedValue() : base()
        {

        }

        public SelfBuffSavedValue( DamageModifier mod ) : base( mod )
        {

        }

        public override SkillDamageModValueType ModValueType
        {
            get
            {
                return SkillDamageModValueType.SelfBuff;
            }
        }
        public override float Value
        {
            get
            {
                // SubType 0 reads the saved value of the modifier's own buff. A positive SubType
                // instead looks up the buff with that id on the caster, and also requires the
                // modifier to have a skill. Example: a SavedValue of 40 with Ratio 0.5 gives 20.
                if( modifier != null )
                {
                    // 自己身上的buff 存储的保存值
                    if( modifier.buff != null && modifier.SubType == 0 )
                    {
                        return modifier.buff.SavedValue * modifier.Ratio;
                    }
                    if( modifier.SubType > 0 && modifier.skill != null && modifier.Caster != null )
                    {
                        Buff buffItem   = modifier.Caster.Buffs.GetBuff( modifier.SubType );
                        if( buffItem != null )
                        {
                            return buffItem.SavedValue * modifier.Ratio;
                        }
                    }
                }
                return 0f;
            }
        }

    }


    public class SelfHasBuffValue : SkillDamageModValue
    {

        public SelfHasBuffValue() : base()
        {

        }


        public SelfHasBuffValue( DamageModifier mod ) : base( mod )
        {

        }


        public override SkillDamageModValueType ModValueType
        {
            get
            {
                return SkillDamageModValueType.SelfHasBuff;
            }
        }
        public override float Value
        {
            get
            {
                if( modifier != null && modifier.Caster != null )
                {
                    // Presence check only: the full Ratio when the caster carries the buff with id
                    // SubType, otherwise 0. A SubType of 0 or less always gives 0.
                    if( modifier.SubType > 0 && modifier.Caster.Buffs.GetBuff( modifier.SubType ) != null )
                    {
                        return modifier.Ratio;
                    }
                }
                return 0f;
            }
        }

    }



    public class SelfSkillValue : SkillDamageModValue
    {
        public SelfSkillValue() : base()
        {

        }

        public SelfSkillValue( DamageModifier mod ) : base( mod )
        {

        }

        public override SkillDamageModValueType ModValueType
        {
            get
            {
                return SkillDamageModValueType.SelfSkill;
            }
        }
        public override float Value
        {
            get
            {
                if( modifier != null && modifier.skill != null )
                {
                    // Scales the saved value of the modifier's skill by Ratio; for example, 12 and
                    // 1.5 give 18.
                    return modifier.skill.SavedValue * modifier.Ratio;
                }
                return 0f;
            }
        }
    }


    public class SelfStatsValue : SkillDamageModValue
    {
        public SelfStatsValue() : base()
        {

        }

        public SelfStatsValue( DamageModifier mod ) : base( mod )
        {

        }
        public override SkillDamageModValueType ModValueType
        {
            get
            {
                return SkillDamageModValueType.SelfStats;
            }
        }
        public override float Value
        {

            get
            {
                if( modifier != null && modifier.Caster != null )
                {
                    // SubType is reinterpreted as the stat to read. Vital stats go through
                    // ValueType and ValueExtend, other stats give StatValue times Ratio, and a
                    // missing attribute gives 0.
                    ActorStatType statType          = (ActorStatType)modifier.SubType;
                    if( ActorStat.IsVital( statType ) )
                    {
                        ActorVital tmpValue         = modifier.Caster.Stats.GetStat<ActorVital>( statType );

                        float reval                 = 0f;
                        // Picks the maximum, the current value, or current over maximum; any other
                        // ValueType also uses the ratio.
                        switch( modifier.ValueType )
                        {
                            case ActorStatValueType.MaxValue:
                                reval               = tmpValue.StatValue;
                                break;
                            case ActorStatValueType.CurrentValue:
                                reval               = tmpValue.CurrentValue;
                                break;
                            case ActorStatValueType.Ratio:
                                reval               = tmpValue.CurrentValue / tmpValue.StatValue;
                                break;
                            default:
                                reval               = tmpValue.CurrentValue / tmpValue.StatValue;
                                break;
                        }

                        // Example: 30 of 120 health is 0.25, OneMinus makes it 0.75, and Ratio 0.4
                        // gives 0.3. Any other ValueExtend leaves the value as read.
                        switch( modifier.ValueExtend )
                        {
                            case ValueModifyType.OneMinus:
                                reval   = 1f - reval;
                                break;
                            case ValueModifyType.OneDivide:
                                reval   = 1f / reval;
                                break;
                        }


                        return reval * modifier.Ratio;
                    }
                    else
                    {
                        ActorAttribute attr = modifier.Caster.Stats.GetStat<ActorAttribute>( statType );
                        if( attr != null )
                        {
                            return attr.StatValue * modifier.Ratio;
                        }
                    }
                }
                return 0f;
            }
        }
    }
}
