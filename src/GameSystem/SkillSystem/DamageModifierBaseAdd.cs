/*
 * Additive damage modifier with Order 2, so ApplyModifier with value 100 and modValue 20 gives
 * 120.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    [System.Serializable]
    public class DamageModifierBaseAdd : DamageModifier
    {
        public override DamageModifierType ModType
        {
            get
            {
                return DamageModifierType.DamageModifierBaseAdd;
            }
        }

        public override int Order
        {
            get
            {
                // This ordering value sits one above DamageModifierBasePercent's 1.
                return 2;
            }
        }

        public override float ApplyModifier(float value, float modValue)
        {
            return value + modValue;
        }
    }
}
