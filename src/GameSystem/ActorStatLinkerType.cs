/*
 * Kinds of actor stat linker. No member is given a value, so they are numbered from 0 in
 * declaration order, and inserting a member renumbers every member after it.
 */
namespace GameSystem
{
    public enum ActorStatLinkerType
    {
        Ratio,
        AgilityAttackSpeed,
        CriticalRate,
        DamageReduce,
        DodgeRate,
        DPS,
        HitRate,
        MagicalDamageReduce,
        ParryRate,
        Power,
        ResistenceRate,
        SkillHitRate,
    }
}
