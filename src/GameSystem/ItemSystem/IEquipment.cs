/*
 * Declares an empty interface; an implementing type adds nothing to satisfy it.
 */
namespace GameSystem.ItemSystem
{
    public interface IEquipment
    {
    }
}
