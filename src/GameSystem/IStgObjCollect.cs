/*
 * Declares an empty interface with no members for implementers to provide.
 */
namespace GameSystem
{
    public interface IStgObjCollect
    {
    }
}
