namespace WelriLix.Business.UI
{
	/// <summary>
	/// Panels UIMainTown tells apart when it reads the topmost holder: MainTown is the lobby's
	/// main menu (MajorMain), over which the town can be panned.
	/// </summary>
	public enum UIEnum_Special
	{
		None = 0,
		MainTown = UIPanelType.MajorMain,
	}
}
