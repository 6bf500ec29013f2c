using System;

using UnityEngine;

using WelriLix.Business;
using WelriLix.Business.UI;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 绑定 登录インデックス(主界面) 界面
	/// </summary>
	public class UIBinderLoginMain:UIBinder
	{
		public UIBinderLoginMain(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
		{
			
		}
		
		public override void OnStart()
		{
			base.OnStart();
			
			onUpdateTxt(1, DataParserHelper.getMessage(4583));
		
			onUpdateTxt(2, DataParserHelper.getMessage(4584));
			
			onUpdateTxt(3, DataParserHelper.getMessage(4585));
			
			onUpdateTxt(8, DataParserHelper.getMessage(4586) + System.DateTime.Now.Year);
			
			// 显示版本号
			onUpdateTxt(9, GameSystem.GameManager.ClientVersion);
			
			onUpdateState(3, UIStateType.Enable);
			
			// 内部资料显示隐藏
			onUpdateState_ShowOrHide(10, false);
			
			// 左下角版本号
			onUpdateState_ShowOrHide(11, false);
		}
		
		private void ShowAllBtns(bool isShow)
		{
			// Combines flags so buttons 5, 6 and 7 are shown and enabled together, or hidden and
			// disabled together.
			var v = isShow ?
					UIStateType.Show | UIStateType.Enable :
					UIStateType.Hide | UIStateType.Disable;
			onUpdateState(6, v);
			onUpdateState(5, v);
			onUpdateState(7, v);
		}
		
		int cheatCount = 0;
		#region Btn
		/// <summary>
		/// 账户登录
		/// </summary>
		public void LoginByAnonymous()
		{
			// Button 3 is disabled before the login call, and nothing in this class enables it
			// again.
			onUpdateState(3, UIStateType.Disable);
			UIScene_Login.instance.LoginByAnonymous();
		}
		
		public void Cheat()
		{
			// The checks all run on each tap: tap 5 sets 1, tap 10 sets 2, and tap 15 sets 0 and
			// resets the counter, so the cycle repeats every 15 taps.
			cheatCount ++;
			if (cheatCount >= 5)
			{
				GameDebug.CheatOpen = 1;
			}
			if (cheatCount >= 10)
			{
				GameDebug.CheatOpen = 2;
			}
			if (cheatCount >= 15)
			{
				GameDebug.CheatOpen = 0;
				cheatCount = 0;
			}
		}
		#endregion
	}
}
