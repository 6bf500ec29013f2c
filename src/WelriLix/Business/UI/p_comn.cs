namespace WelriLix.Business.UI
{
	public enum Enum_Cutscene_Dialogue
	{
		/// <summary>
		/// 旁白对话预制定义
		/// </summary>
		Aside,
		/// <summary>
		/// 左侧对话预制定义
		/// </summary>
		Left,
		/// <summary>
		/// 右侧对话预制定义
		/// </summary>
		Right,
	}

	/// <summary>
	/// Values start at 1; -1 is None.
	/// </summary>
	public enum UIEnum_Color
	{
		None = -1,
		CharaAttr_Power_ValAdd = 1,
		CharaAttr_ValAdd = 2,
		CharaAttr_ValDecrease = 3,
	}
}
