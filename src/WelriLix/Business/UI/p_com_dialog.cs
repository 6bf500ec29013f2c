namespace WelriLix.Business.UI
{
	/// <summary>
	/// UI对象。
	/// </summary>
	public enum UIObjects4CommonDialogBG
	{
		None = 0,
	}

	/// <summary>
	/// 事件
	/// </summary>
	public enum UIEvents4CommonDialogBG
	{
		/// <summary>
		/// Btn_ClickBG is raised by the bg_Mask object.
		/// </summary>
		None = 0,
		/// <summary> Key:bg_Mask </summary>
		Btn_ClickBG = 1,
	}
}
