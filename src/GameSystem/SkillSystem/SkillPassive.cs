/*
 * SkillBase subtype with an empty constructor and no members of its own.
 */
namespace GameSystem.SkillSystem
{
    public class SkillPassive : SkillBase
    {
        public SkillPassive()
        {
        }
    }
}
