/*
 * A database asset that adds no fields or behaviour to BaseDatabaseAsset.
 */
using GameSystem.ItemSystem;

public class EquipmentSlotUpgradeAsset : BaseDatabaseAsset
{

}
