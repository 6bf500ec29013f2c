/*
 * Declares an empty interface with no members, so implementing costs nothing.
 */
namespace GameSystem.SkillSystem
{
    public interface IAnimationStrikeBehaviour
    {
    }
}
