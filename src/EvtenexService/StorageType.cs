namespace EvtenexService
{
	/// <summary>
	/// Bags of item_info.bag. Packing is the jewel bag (ENUM_ITEM_TYPE_JEWEL): conditions 2101..2110 count
	/// jewels by level with it.
	/// </summary>
	public enum StorageType
	{
		Packing = (int)ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_JEWEL,
	}
}
