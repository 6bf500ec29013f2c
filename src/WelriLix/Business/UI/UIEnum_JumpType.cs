namespace WelriLix.Business.UI
{
	/// <summary>
	/// Values start at 1 and have no None entry, so an unset field (0) matches no target.
	/// </summary>
	public enum UIEnum_JumpType
	{
		None = 0,
		/// <summary>
		/// 熔炉铸造
		/// </summary>
		MeltingShop = 1,
		/// <summary>
		/// 好友
		/// </summary>
		Friend = 2,
		/// <summary>
		/// 签到
		/// </summary>
		Sign = 3,
		/// <summary>
		/// 角色
		/// </summary>
		Chara = 4,
		/// <summary>
		/// pve关卡页
		/// </summary>
		Map_Pve = 5,
		/// <summary>
		/// 塔防关卡页
		/// </summary>
		Map_Tower = 6,
		/// <summary>
		/// 复仇关卡页
		/// </summary>
		Map_Evil = 7,
		/// <summary>
		/// 掠夺关卡页
		/// </summary>
		Map_Plunder = 8,
		/// <summary>
		/// 宝藏任务
		/// </summary>
		TaskTreasure = 9,
		/// <summary>
		/// 竞技场
		/// </summary>
		Arena = 10,
		/// <summary>
		/// 快速战斗
		/// </summary>
		BattleQuickFight = 11,
		/// <summary>
		/// 帮会列表
		/// </summary>
		Guild_List = 12,
		/// <summary>
		/// 帮会
		/// </summary>
		Guild_Army = 13,
		/// <summary>
		/// 副本
		/// </summary>
		Guild_Copy = 14,
		/// <summary>
		/// 祈福
		/// </summary>
		Guild_Blessing = 15,
		/// <summary>
		/// 帮会
		/// </summary>
		Guild_Main = 16,
		/// <summary>
		/// 推荐有奖
		/// </summary>
		SpreadShare = 17,
		/// <summary>
		/// 背包
		/// </summary>
		Bag = 18,
		/// <summary>
		/// 商城
		/// </summary>
		Shop = 19,
		/// <summary>
		/// 熔炉
		/// </summary>
		Melting = 20,
		/// <summary>
		/// 市场
		/// </summary>
		Marchet = 21,
		/// <summary>
		/// 神兽仓库
		/// </summary>
		PetStorage = 22,
		/// <summary>
		/// 任务
		/// </summary>
		Mission = 23,
		/// <summary>
		/// 成长基金
		/// </summary>
		GrowupShop = 24,
		/// <summary>
		/// 活动
		/// </summary>
		Activity = 25,
		/// <summary>
		/// 新手引导
		/// </summary>
		NewBie = 26,
		/// <summary>
		/// 角色技能
		/// </summary>
		CharaSkill = 27,
		/// <summary>
		/// 星阵
		/// </summary>
		StarArray = 28,
		/// <summary>
		/// 帮会捐献
		/// </summary>
		Guild_Donate = 29,
		/// <summary>
		/// 帮会战斗
		/// </summary>
		Guild_Battle = 30,
		/// <summary>
		/// 帮会科技
		/// </summary>
		Guild_Tech = 31,
		/// <summary>
		/// 商城-福利-首次充值
		/// </summary>
		First_Purchase = 32,
		/// <summary>
		/// New jump targets continue after 33.
		/// </summary>
		BattleMain = 33
	}
}
