using System;

using UnityEngine;

using WelriLix.Business;
using WelriLix.Business.UI;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 绑定 登录インデックス(主界面) 马甲包 界面
	/// </summary>
	public class UIBinderLoginMain_BS:UIBinder
	{
		public UIBinderLoginMain_BS(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
		{
			
		}
		
		public override void OnStart()
		{
			base.OnStart();
			
			onUpdateTxt(1, DataParserHelper.getMessage(4991));
		
			onUpdateTxt(2, DataParserHelper.getMessage(4992));
			
			onUpdateName(3, DataParserHelper.getMessage(4990));
			
			onUpdateTxt(4, DataParserHelper.getMessage(4586) + System.DateTime.Now.Year);
			
			onUpdateTxt(5, "1.0");
		}

		private string usr = string.Empty;
		private string psw = string.Empty;

		public void SetUsr(string usr) {
			this.usr = usr;
		}

		public void SetPsw(string psw) {
			this.psw = psw;
		}

		public void Login() {
			// If either field is empty, dialog 4993 is shown with no buttons or callback and no
			// request is sent.
			if (usr == string.Empty || psw == string.Empty) {
				UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4993), null, null);
				return;
			}
			Protocol_login.LoginAccount(usr, psw);
		}
	}
}
