/*
 * Contract for a character that exposes its SkillManager and CoolDownCollection.
 */
using GameSystem.SkillSystem;

namespace GameSystem
{
    public interface ISkillCharacter
    {
        SkillManager SkillMgr { get; }
        CoolDownCollection CoolDowns { get; }

    }
}
