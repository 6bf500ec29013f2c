/*
 * Declares an empty interface; implementing it requires no members at all.
 */
namespace GameSystem
{
    public interface IAICharacter
    {
    }
}
