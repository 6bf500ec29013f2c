/*
 * Plain Inventory subclass refilled from temp-bag server notifications.
 */
namespace GameSystem.ItemSystem
{
    public class TempBag : Inventory
    {
        public TempBag()
        {
        }
    }
}
