/*
 * Drives the profession upgrade panel. Action 1 closes the binder named by arr[0], and action 2
 * starts the profession change through UIFeatureChara. Character data and evolve quest
 * notifications refresh the profile part and the quest part of every open binder.
 */
using GameSystem;
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler {

		[UIBinderAtt(UIPanelType.CharaProfUp) ]
		public UIBinder GetUIData4CharaProfUp(int instanceID) { return new UIBinderCharaProfUp(531, instanceID); }

		[UIActionAtt(1, UIPanelType.CharaProfUp) ]
		public void Close_CharaProfUp(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaProfUp>((int)arr[0]).OnBtnClose();
		}
		[UIActionAtt(2, UIPanelType.CharaProfUp)]
		public void Up_CharaProfUp(params object[] arr) {
			// The arguments are not read. The panel refreshes through the notifications registered
			// below, not through this call.
			UIFeatureChara.ProfessionChange();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_CharaProfUp() {
			// Two events refresh separate sections, so a quest update does not redraw the
			// profession info.
			UINotifyMgr.Register(Update_CharaProfUp, "Storage_my_character_info");
			UINotifyMgr.Register(UpdateQuest_CharaProfUp, "game_evolve_quest_update");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_CharaProfUp() {
			UINotifyMgr.Remove(Update_CharaProfUp);
			UINotifyMgr.Remove(UpdateQuest_CharaProfUp);
		}

		private void Update_CharaProfUp() {
			UIHub.instance.GetBinders<UIBinderCharaProfUp>(UIPanelType.CharaProfUp).ForEach(i => i.RefreshProfInfo());
		}

		private void UpdateQuest_CharaProfUp() {
			UIHub.instance.GetBinders<UIBinderCharaProfUp>(UIPanelType.CharaProfUp).ForEach(i => i.RefreshQuestInfo());
		}
	}
}
