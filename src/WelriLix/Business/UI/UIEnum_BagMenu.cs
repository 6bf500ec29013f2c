namespace WelriLix.Business.UI
{
	public enum UIEnum_BagMenu
	{
		None = -1,
		/// <summary>
		/// 装备
		/// </summary>
		Equip = 0,
		/// <summary>
		/// 宝石
		/// </summary>
		Jewel = 1,
		/// <summary>
		/// 道具
		/// </summary>
		Prop = 2,
	}
}
