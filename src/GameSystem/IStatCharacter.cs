/*
 * Contract for a character with CharacterStats that accepts Damage and raises damage events.
 */
using GameSystem.SkillSystem;
using System;

namespace GameSystem
{
    public interface IStatCharacter
    {
        CharacterStats Stats { get; }
        event EventHandler<DamageEventArgs> OnTakeDamage;

        void ApplyDamage(Damage dmg);

    }
}
