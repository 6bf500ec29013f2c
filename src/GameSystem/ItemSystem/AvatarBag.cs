/*
 * Inventory subclass with no added members, built for InventoryType.AvatarBag.
 */
using UnityEngine;

namespace GameSystem.ItemSystem
{
    public class AvatarBag : Inventory
    {
        public AvatarBag()
        {
        }
    }
}
