using UnityEngine;

namespace WelriLix
{
	/// <summary>
	/// None is -1 so that 0 can be Login.
	/// </summary>
	public enum GameState
	{
		None = -1,
		/// <summary>
		/// 登录时处理事情
		/// </summary>
		Login = 0,
		/// <summary>
		/// 大厅处理事情
		/// </summary>
		Lobby = 1,
		/// <summary>
		/// 登录到大厅切换时的处理事情
		/// </summary>
		LobbyToLogin = 2,
		/// <summary>
		/// 测试状态
		/// </summary>
		Test = 3,
		/// <summary>
		/// 从登录开始 (GameEntry: starts at login as LobbyToLogin does)
		/// </summary>
		Walk = 4,
	}
}
