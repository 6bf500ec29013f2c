/*
 * Event data naming a Damage value and the Character it lands on. Both can be given to the
 * constructor or assigned later through the settable properties.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class DamageEventArgs : System.EventArgs
    {
        private Damage _damage;
        private Character _damageTarget;

        /// <summary>
        /// Leaves damage and DamageTarget null until a caller assigns them.
        /// </summary>
        public DamageEventArgs()
        {
        }
        public DamageEventArgs(Damage dmg, Character target)
        {
            this.damage = dmg;
            this.DamageTarget = target;
        }

        public Damage damage
        {
            get
            {
                return _damage;
            }
            set
            {
                _damage = value;
            }
        }

        public Character DamageTarget
        {
            get
            {
                return _damageTarget;
            }
            set
            {
                _damageTarget = value;
            }
        }
    }
}
