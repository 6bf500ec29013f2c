/*
 * Lists two camera behaviour kinds: None is 0, Shake is 1.
 */
namespace GameSystem.SkillSystem
{
    public enum CameraBehaviourType
    {
        None,
        Shake,
    }
}
