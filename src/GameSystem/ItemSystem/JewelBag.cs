/*
 * Plain Inventory subclass that holds jewels for InventoryManager.
 */
namespace GameSystem.ItemSystem
{
    public class JewelBag : Inventory
    {
        public JewelBag()
        {
        }
    }
}
