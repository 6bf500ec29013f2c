namespace WelriLix.Business.UI
{
	public enum UIEnum_MainMenu
	{
		None = -1,
		/// <summary>
		/// 主菜单（造成浪费）
		/// </summary>
		Major = 0,
		/// <summary>
		/// 背包
		/// </summary>
		Bag = 1,
		/// <summary>
		/// 战斗
		/// </summary>
		Battle = 2,
		/// <summary>
		/// 角色
		/// </summary>
		Chara = 3,
		/// <summary>
		/// 神兽 
		/// </summary>
		Pet = 4,
	}
}
