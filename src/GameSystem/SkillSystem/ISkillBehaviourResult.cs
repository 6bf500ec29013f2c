/*
 * Declares an empty interface; implementers need provide no members at all.
 */
namespace GameSystem.SkillSystem
{
    public interface ISkillBehaviourResult
    {
    }
}
