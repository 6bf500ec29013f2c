/*
 * Background panel for login; its only behavior beyond the base lifecycle is ShowLogo toggling
 * element 1.
 */
using UnityEngine;

using WelriLix.Business;
using WelriLix.Business.UI;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 绑定 登录背景 界面
	/// </summary>
	public class UIBinderLoginBg:UIBinder
	{
	
		public UIBinderLoginBg(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
		{
			
		}
		public override void OnStart()
		{
			base.OnStart();
		}
		public override void OnEnd()
		{
			base.OnEnd();
		}
		
		public void ShowLogo(bool isShow)
		{
			// The argument is inverted: ShowLogo(true) passes false for element 1.
			onUpdateState_ShowOrHide(1,!isShow);
		}
	}
}
