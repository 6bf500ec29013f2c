namespace WelriLix
{
	/// <summary>
	/// The server-synced clock, reached as WelriLix.TimeManager from the UI; it is the global TimeManager.
	/// </summary>
	public class TimeManager : global::TimeManager
	{
	}
}
