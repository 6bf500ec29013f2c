/*
 * Contract for a character that exposes a read-only EntityLevel.
 */
namespace GameSystem
{
    public interface ILevelupCharacter
    {
        EntityLevel Level { get; }

    }
}
