/*
 * Contract for a stat holding StatModifier objects that can be added, removed or cleared, with
 * UpdateModifiers and StatModifierValue.
 */
namespace GameSystem
{
    public interface IStatModifiable
    {
        float StatModifierValue { get; }

        void AddModifier(StatModifier mod);

        void RemoveModifier(StatModifier mod);

        void ClearModifier();

        void UpdateModifiers();

    }
}
