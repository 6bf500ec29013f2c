/*
 * Target-side value strategies that mirror the caster-side has-buff and stats kinds, reading the
 * owning DamageModifier's Target instead of its Caster. Each returns 0 when the modifier or its
 * Target is null.
 */
using System;

namespace GameSystem.SkillSystem
{
    public class TargetHasBuffValue : SkillDamageModValue
    {

        public TargetHasBuffValue() : base()
        {

        }


        public TargetHasBuffValue( DamageModifier mod ) : base( mod )
        {

        }


        public override SkillDamageModValueType ModValueType
        {
            get
            {
                return SkillDamageModValueType.TargetHasBuff;
            }
        }
        public override float Value
        {
            get
            {
                if( modifier != null && modifier.Target != null  )
                {
                    // Returns the full Ratio when the target carries the buff with id SubType. A
                    // SubType of 0 or less gives 0.
                    if( modifier.SubType > 0 && modifier.Target.Buffs.GetBuff( modifier.SubType ) != null )
                    {
                        return modifier.Ratio;
                    }
                }
                return 0f;
            }
        }
    }


    public class TargetStatsValue : SkillDamageModValue
    {
        public TargetStatsValue() : base()
        {

        }

        public TargetStatsValue( DamageModifier mod ) : base( mod )
        {

        }
        public override SkillDamageModValueType ModValueType
        {
            get
            {
                return SkillDamageModValueType.TargetStats;
            }
        }
        public override float Value
        {

            get
            {
                if( modifier != null && modifier.Target != null  )
                {
                    // SubType is cast to the stat type to read. Vital stats pass through ValueType
                    // and ValueExtend before Ratio is applied, other stats give StatValue times
                    // Ratio, and a missing attribute gives 0.
                    ActorStatType statType          = (ActorStatType)modifier.SubType;
                    if( ActorStat.IsVital( statType ) )
                    {
                        ActorVital tmpValue         = modifier.Target.Stats.GetStat<ActorVital>( statType );

                        float reval                 = 0f;
                        // Picks the maximum, the current value, or current over maximum; any other
                        // ValueType also uses the ratio. Example: a target at 50 of 200 health
                        // under Ratio gives 0.25.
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

                        // OneMinus turns 0.25 health left into 0.75, so with Ratio 2 the result is
                        // 1.5, and the value grows as the target's health drops. OneDivide uses
                        // the reciprocal instead.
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
                        ActorAttribute attr = modifier.Target.Stats.GetStat<ActorAttribute>( statType );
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
