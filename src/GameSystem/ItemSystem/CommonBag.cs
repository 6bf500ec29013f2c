/*
 * Plain Inventory subclass that takes items no other bag claims.
 */
namespace GameSystem.ItemSystem
{
    public class CommonBag : Inventory
    {
        public CommonBag()
        {
        }
    }
}
