/*
 * Holds one lazily created database of slot upgrade assets, built with new rather than loaded from
 * a resource path like the other databases here.
 */
using GameSystem.ItemSystem;

public class EquipmentSlotUpgradeDatabase : BaseDatabase<EquipmentSlotUpgradeAsset>
{
    private static EquipmentSlotUpgradeDatabase _instance;

    public static EquipmentSlotUpgradeDatabase Instance
    {
        get
        {
            if (_instance == null)
            {
                // The instance starts with whatever BaseDatabase's constructor provides, so it
                // holds no loaded assets.
                _instance = new EquipmentSlotUpgradeDatabase();
            }
            return _instance;
        }
    }
}
