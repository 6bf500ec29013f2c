/*
 * Drives the reborn panel. It switches tabs, closes the panel, starts a reborn through
 * UIFeatureChara, and opens the rule popup. The last two actions ignore their arguments.
 */
using GameSystem;
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using UnityEngine;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler {
		[UIBinderAtt(UIPanelType.CharaReborn) ]
		public UIBinder GetUIData4CharaReborn(int instanceID) { return new UIBinderCharaReborn(541, instanceID); }

		[UIActionAtt(1,UIPanelType.CharaReborn) ]
		public void TabsUp4CharaReborn(params object[] arr) {
			// The tab index is arr[0] and the instance id is arr[1]: for {1, 5}, binder 5 selects
			// tab 1.
			UIHub.instance.GetBinder<UIBinderCharaReborn>((int)arr[1]).SelectTab((int)arr[0]);
		}
		[UIActionAtt(2, UIPanelType.CharaReborn)]
		public void Close4CharaReborn(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaReborn>((int)arr[0]).OnBtnClose();
		}
		[UIActionAtt(3, UIPanelType.CharaReborn)]
		public void Up4CharaReborn(params object[] arr) {
			UIFeatureChara.Reborn();
		}
		[UIActionAtt(4, UIPanelType.CharaReborn)]
		public void UpIntro4CharaReborn(params object[] arr) {
			UIHub.instance.LoadUI(UIPanelType.CharaRebornRule, null);
		}

	}
}
