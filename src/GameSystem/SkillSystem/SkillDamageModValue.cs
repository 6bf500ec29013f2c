/*
 * Abstract pooled strategy that turns a DamageModifier's settings and references into the float
 * returned by DamageModifier.Value. CreateModValue picks the subclass for a
 * SkillDamageModValueType, and each subclass reads its owning modifier through the protected
 * modifier field.
 */
using System;

namespace GameSystem.SkillSystem
{
    public abstract class SkillDamageModValue : IObjectPoolMethods
    {
        /// <summary>
        /// Owning modifier; the shown subclasses return 0 while it is null.
        /// </summary>
        protected DamageModifier modifier                          = null;

        public event EventHandler Disposing;

        public SkillDamageModValue()
        {

        }

        public SkillDamageModValue( DamageModifier mod )
        {
            modifier                = mod;
        }

        public abstract SkillDamageModValueType ModValueType
        {
            get;
        }


        public abstract float Value
        {
            get;
        }


        public static SkillDamageModValue CreateModValue( SkillDamageModValueType type, DamageModifier mod )
        {

            // The modifier is handed to GetObjectFromPool for each type. A type without a case
            // yields null, which DamageModifier.Value turns into 0.
            switch( type )
            {
                case SkillDamageModValueType.SelfBuff:
                {
                    return ObjectPool<SelfBuffSavedValue>.GetInstance().GetObjectFromPool( mod );
                }
                case SkillDamageModValueType.SelfHasBuff:
                {
                    return ObjectPool<SelfHasBuffValue>.GetInstance().GetObjectFromPool( mod );
                }
                case SkillDamageModValueType.SelfSkill:
                {
                    return ObjectPool<SelfSkillValue>.GetInstance().GetObjectFromPool( mod );
                }
                case SkillDamageModValueType.SelfStats:
                {
                    return ObjectPool<SelfStatsValue>.GetInstance().GetObjectFromPool( mod );
                }
                case SkillDamageModValueType.Value:
                {
                    return ObjectPool<RatioValue>.GetInstance().GetObjectFromPool( mod );
                }
                case SkillDamageModValueType.TargetStats:
                {
                    return ObjectPool<TargetStatsValue>.GetInstance().GetObjectFromPool( mod );
                }
                case SkillDamageModValueType.TargetHasBuff:
                {
                    return ObjectPool<TargetHasBuffValue>.GetInstance().GetObjectFromPool( mod );
                }
            }
            return null;
        }


        public virtual void SetupObject( params object[] setupParameters )
        {
            // Only a single argument is taken as the modifier. Any other count leaves the field as
            // it is, and an argument that is not a DamageModifier sets it to null.
            if( setupParameters.Length == 1 )
            {
                modifier        = setupParameters[0] as DamageModifier;
            }
        }



        public virtual void Recycle()
        {
            // Clears the owner before notifying Disposing subscribers, so a reused instance does
            // not read a stale modifier.
            modifier                    = null;
            Disposing( this, null );
        }

    }
}
