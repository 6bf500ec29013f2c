namespace WelriLix.Business.UI
{
	// Basic系UI
	public enum UIPanelClass
	{
		None = 0,

		Test = 1,

		// <MODULE>
		Module = 21,

		// <BASIC>
		Basic = 51,

		// <DIALOG>
		Dlg = 71,

		// <NOTIFY>
		Notify = 81,

		// <AWARD>
		Award = 91,

		// <COMMON>                -- 公共
		Comn = 101,

		// Splash
		Splash = 200,

		// MajorMenu  || 500以上应该是二级菜单
		Major = 201,
		/// <summary>
		/// A band's base value is its root panel and base + 1 its main page.
		/// </summary>
		MajorMain = 202,

		// MainMenu
		Bag = 301,
		BagMain = 302,
		MeltShop = 311,

		Battle = 401,

		/// <summary>
		/// Character sub-panels sit inside the 500 band, from 531 to 591.
		/// </summary>
		Chara = 501,
		CharaMain = 502,
		CharaProf = 531,
		CharaReborn = 541,
		CharaEquip = 561,
		CharaSkill = 581,
		StarArray = 591,

		Pet = 601,
		PetMain = 602,

		// Submenu 800号段开始
		Sign = 801,
		Rank = 901,
		Activity = 1001,

		Settings = 1101,

		/// <summary> 掠夺关卡 </summary>
		Map_Plunder = 1201,
		/// <summary> 镜像关卡 </summary>
		Map_Evil = 1301,
		/// <summary> 试炼塔 </summary>
		Map_Tower = 1401,
		/// <summary> 竞技场 </summary>
		Map_Arena = 1501,

		/// <summary>
		/// // 赚钱大计
		/// </summary>
		Mission = 1601,
		/// <summary>
		/// // 交易所
		/// </summary>
		Macket = 1701,

		/// <summary> 行会 </summary>
		Guild = 1801,
		/// <summary>
		/// Guild sub-panels use steps of 10 inside the 1800 band, following UIEnum_GuildMainFunc
		/// order.
		/// </summary>
		GuildPray = 1841,
		GuildTraining = 1851,
		GuildScience = 1861,
		GuildCopy = 1871,
		GuildShop = 1881,
		GuildPet = 1891,

		/// <summary> 好友 </summary>
		Friend = 1901,

		/// <summary> 充值 </summary>
		RMBShop = 2001,

		/// <summary> 邮箱 </summary>
		Mail = 2101,

		/// <summary> 登录 </summary>
		Login = 2201,

		Map_PVE = 2401,
		Story = 2501,

		Chat = 2601,

		// <BASIC>
		Comn_Map = 4001,
	}
}
