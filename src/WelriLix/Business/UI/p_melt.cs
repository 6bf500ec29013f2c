namespace WelriLix.Business.UI
{
	/// <summary>
	/// No None entry; an unset value reads as Up.
	/// </summary>
	public enum UIEnum_EquipLvState
	{
		/// <summary>
		/// 正常升级
		/// </summary>
		Up = 0,
		/// <summary>
		/// 突破升级
		/// </summary>
		SectionUp = 1,
		/// <summary>
		/// 已到最高级
		/// </summary>
		Topest = 2,
	}

	/// <summary>
	/// Numbering differs from UIEnum_EquipLvState, so do not cast between the two.
	/// </summary>
	public enum UIEnum_EquipLvUp
	{
		None = -1,
		/// <summary>
		/// 突破
		/// </summary>
		Section = 0,
		/// <summary>
		/// 升级
		/// </summary>
		One = 1,
		/// <summary>
		/// 一键升级
		/// </summary>
		OneOrMulti = 2,
		/// <summary>
		/// 已满级
		/// </summary>
		Topest = 3,
	}
}
