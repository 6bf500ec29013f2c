/*
 * Draws one lucky-cat log line by filling message 4429's %name%, %num1% and %num2% placeholders
 * with the entry's character_name, cost and award. Example: cost 50 and award 120 replace %num1%
 * with "50" and %num2% with "120".
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
	public class UIBinderItemActivityTxt : UIBinder {
		#region Methods

		public UIBinderItemActivityTxt(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID) {
		}

		#region 生命周期

		private luckcat_log_info luckcat_log;

		private string _Txt {
			set { onUpdateTxt(1, value); }
		}

		public override void OnStart(object info) {
			base.OnStart(info);
			luckcat_log = info as luckcat_log_info;
			string str = DataParserHelper.getMessage(4429);
			str = str.Replace("%name%", luckcat_log.character_name);
			str = str.Replace("%num1%", luckcat_log.cost.ToString());
			str = str.Replace("%num2%", luckcat_log.award.ToString());
			_Txt = str;
		}

		#endregion

		#endregion
	}
}
