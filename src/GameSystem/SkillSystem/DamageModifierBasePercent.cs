/*
 * Multiplicative damage modifier with Order 1, one below the additive modifier's 2.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    [System.Serializable]
    public class DamageModifierBasePercent : DamageModifier
    {
        public override DamageModifierType ModType
        {
            get
            {
                return DamageModifierType.DamageModifierBasePercent;
            }
        }

        public override int Order
        {
            get
            {
                return 1;
            }
        }

        public override float ApplyModifier(float value, float modValue)
        {
            // modValue acts as a plain factor, not a percentage number: 100 with 1.5 gives 150,
            // and 0 wipes the value.
            return value * modValue;
        }
    }
}
