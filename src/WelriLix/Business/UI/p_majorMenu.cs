namespace WelriLix.Business.UI
{
	/// <summary>
	/// No None entry; an unset value reads as Guest.
	/// </summary>
	public enum UIEnum_LoginSucc
	{
        /// <summary> 游客 </summary>
        Guest = 0,
        /// <summary> 微信 </summary>
        Wechat = 1,
        /// <summary> QQ </summary>
        QQ = 2,
    }

    public enum UIEnum_Missionstatus
	{
		None = -1,
		Ing = 0,
		G0 = 1,
		Reward = 2,
		Done = 3
	}

	public enum UIEnum_MajorMenu
	{
		None = -1,
		/// <summary>
		/// 掠夺地图
		/// </summary>
		Map_Plunder = 0,
		/// <summary>
		/// 每日任务
		/// </summary>
		Mission = 1,
		/// <summary>
		/// 复仇地图（恶魔森林/暗黑殿堂）
		/// </summary>
		Map_Evil = 2,
		/// <summary>
		/// 试炼塔地图
		/// </summary>
		Map_Tower = 3,
		/// <summary>
		/// 竞技场
		/// </summary>
		Map_Arena = 4,
		/// <summary>
		/// 交易所
		/// </summary>
		Market = 5,
		/// <summary>
		/// 帮会
		/// </summary>
		Guild = 6,
		/// <summary>
		/// 好友
		/// </summary>
		Friend = 7,
		/// <summary>
		/// 商城
		/// </summary>
		Shop = 8,
		/// <summary>
		/// 邮箱
		/// </summary>
		Mail = 9,
		/// <summary>
		/// 熔炉铸造
		/// </summary>
		Melt = 10
	}
	
	public enum UIEnum_MajorMenuSub
	{
		None = -1,
		/// <summary>
		/// 每日签到
		/// </summary>
		Sign = 0,
		/// <summary>
		/// 排行榜
		/// </summary>
		Rank = 1,
		/// <summary>
		/// 节日活动
		/// </summary>
		Activity = 2,
		/// <summary>
		/// 设置
		/// </summary>
		Setting = 3,
		/// <summary>
		/// 礼包页面
		/// </summary>
		GiftPack = 4,
		/// <summary>
		/// 推荐有奖
		/// </summary>
		SpreadShare = 5,
	}
	
	public enum UIEnum_ShopMenu
	{
		None = -1,
		/// <summary>
		/// 钻石
		/// </summary>
		Diamond = 0,
		/// <summary>
		/// 金币
		/// </summary>
		Gold = 1,
		/// <summary>
		/// 魔晶
		/// </summary>
		Treasure = 2,
		/// <summary>
		/// VIP
		/// </summary>
		Vip = 3,
		/// <summary>
		/// 时装
		/// </summary>
		Suit = 4
	}
}
