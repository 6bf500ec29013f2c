/*
 * Plain Inventory subclass holding unworn Dress items for InventoryManager.
 */
namespace GameSystem.ItemSystem
{
    public class DressBag : Inventory
    {
        public DressBag()
        {
        }
    }
}
