/*
 * Wires the CharaInfoSocialS panel the same way as CharaInfoSocial, through
 * UIBinderCharaInfoSocialS, and adds action 6 to open the detail view. Each action reads the
 * instance id from arr[0]. The same server event names are subscribed here with separate methods,
 * so each panel type keeps its own subscriptions and refreshes only its own binders.
 */
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler {
		/// <summary>
		/// A new binder is created for each instance id this factory receives.
		/// </summary>
		[UIBinderAtt(UIPanelType.CharaInfoSocialS) ]
		public UIBinder GetUIData4UserInfo(int instanceID) { return new UIBinderCharaInfoSocialS(104, instanceID); }
		[UIActionAtt(1, UIPanelType.CharaInfoSocialS)]
		public void Close_CharaInfoSocialS(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocialS>((int)arr[0]).OnBtnClose();
		}
		[UIActionAtt(2, UIPanelType.CharaInfoSocialS)]
		public void AddFriend_CharaInfoSocialS(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocialS>((int)arr[0]).AddFriend();
		}
		[UIActionAtt(3, UIPanelType.CharaInfoSocialS)]
		public void Challenge_CharaInfoSocialS(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocialS>((int)arr[0]).DoChallenge();
		}
		[UIActionAtt(4, UIPanelType.CharaInfoSocialS)]
		public void Private_CharaInfoSocialS(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocialS>((int)arr[0]).DoPrivate();
		}
		[UIActionAtt(5, UIPanelType.CharaInfoSocialS)]
		public void Shield_CharaInfoSocialS(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocialS>((int)arr[0]).DoShield();
		}
		[UIActionAtt(6, UIPanelType.CharaInfoSocialS)]
		public void DetailPro_CharaInfoSocialS(params object[] arr) {
			// This is the only action that has no counterpart in the CharaInfoSocial handlers.
			UIHub.instance.GetBinder<UIBinderCharaInfoSocialS>((int)arr[0]).ToDetailPro();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_UserInfo() {
			// The block reply goes through the friend handler, so both events share its success
			// check.
			UINotifyMgr.Register<int>(UpdateFriendStatus_CharaInfoSocialS1, "Server_FriendApply");
			UINotifyMgr.Register<int>(UpdateShieldStatus_CharaInfoSocialS2, "Server_BlockCharacter");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_UserInfo() {
			UINotifyMgr.Remove<int>(UpdateFriendStatus_CharaInfoSocialS1);
			UINotifyMgr.Remove<int>(UpdateShieldStatus_CharaInfoSocialS2);
		}

		private void UpdateFriendStatus_CharaInfoSocialS1(int errorCode) {
			// Only error code 0 refreshes the binders, and that 0 is what UpdateFriendStatus
			// receives. Any other code is ignored here.
			if (errorCode == 0) {
				UIHub.instance.GetBinders<UIBinderCharaInfoSocialS>(UIPanelType.CharaInfoSocialS).ForEach(i => {
					i.UpdateFriendStatus(errorCode);
				});
			}
		}

		private void UpdateShieldStatus_CharaInfoSocialS2(int errorCode) { UpdateFriendStatus_CharaInfoSocialS1(errorCode); }
	}
}
