namespace WelriLix.Business.UI
{
	/// <summary>
	/// Values start at 1, not 0.
	/// </summary>
	public enum UIEnum_GuildListType
	{
		None = -1,
		/// <summary>
		/// 推荐的帮会（服务器推荐的）
		/// </summary>
		Recommend = 1,
		/// <summary>
		/// 前X个（前20名）
		/// </summary>
		Top = 2,
		/// <summary>
		/// 搜索的帮会
		/// </summary>
		Search = 3,
	}

	public enum UIEnum_GuildMainFunc
	{
		None = -1,
		/// <summary>
		/// 祈福
		/// </summary>
		Pray = 0,
		/// <summary>
		/// 训练场
		/// </summary>
		Training = 1,
		/// <summary>
		/// 科技
		/// </summary>
		Science = 2,
		/// <summary>
		/// 副本
		/// </summary>
		Copy = 3,
		/// <summary>
		/// 商店
		/// </summary>
		Shop = 4,
		/// <summary>
		/// 神兽
		/// </summary>
		Pet = 5,
	}

	public enum UIEnum_GuildMemberApplyTab
	{
		None = -1,
		/// <summary>
		/// 等级排序
		/// </summary>
		Lv = 0,
		/// <summary>
		/// 转生排序
		/// </summary>
		Rebirth = 1,
		/// <summary>
		/// 战力排序
		/// </summary>
		Power = 2,
	}

	/// <summary>
	/// No None entry; an unset value reads as CAN_UNLOCK.
	/// </summary>
	public enum Guild_Tech_State
	{
		/// <summary>
		/// 可解锁
		/// </summary>
		CAN_UNLOCK = 0,
		/// <summary>
		/// 可强化
		/// </summary>
		CAN_UPGRADE = 1,
		/// <summary>
		/// 不可强化，提升公会或解锁前置依赖
		/// </summary>
		CANT_UPGRADE = 2,
		/// <summary>
		/// 不可解锁，元素前置不符合
		/// </summary>
		CANT_UNLOCK = 3,
		/// <summary>
		/// 进度满级
		/// </summary>
		MAX = 4,
	}
}
