/*
 * Wires the CharaInfoSocial profile panel. Actions 1 to 5 cast arr[0] to an instance id and
 * forward close, add-friend, challenge, private and shield clicks to that UIBinderCharaInfoSocial.
 * Server replies to friend applications and blocking arrive as int error codes and refresh every
 * binder of the panel only on success.
 */
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler {
		[UIBinderAtt(UIPanelType.CharaInfoSocial) ]
		public UIBinder GetUIData4UserInfo1(int instanceID) { return new UIBinderCharaInfoSocial(101, instanceID); }
		[UIActionAtt(1, UIPanelType.CharaInfoSocial)]
		public void Close_CharaInfoSocial(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocial>((int)arr[0]).OnBtnClose();
		}
		[UIActionAtt(2, UIPanelType.CharaInfoSocial)]
		public void AddFriend_CharaInfoSocial(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocial>((int)arr[0]).AddFriend();
		}
		[UIActionAtt(3, UIPanelType.CharaInfoSocial)]
		public void DoChallenge_CharaInfoSocial(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocial>((int)arr[0]).DoChallenge();
		}
		[UIActionAtt(4, UIPanelType.CharaInfoSocial)]
		public void DoPrivate_CharaInfoSocial(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocial>((int)arr[0]).DoPrivate();
		}
		[UIActionAtt(5, UIPanelType.CharaInfoSocial)]
		public void Shield_CharaInfoSocial(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderCharaInfoSocial>((int)arr[0]).DoShield();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_UserInfo1() {
			// Both server events end in the same refresh, because the block handler forwards its
			// code to the friend handler.
			UINotifyMgr.Register<int>(UpdateFriendStatus_CharaInfoSocial1, "Server_FriendApply");
			UINotifyMgr.Register<int>(UpdateShieldStatus_CharaInfoSocial2, "Server_BlockCharacter");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_UserInfo1() {
			// These Remove calls must name the same methods and type arguments as the Register
			// calls above.
			UINotifyMgr.Remove<int>(UpdateFriendStatus_CharaInfoSocial1);
			UINotifyMgr.Remove<int>(UpdateShieldStatus_CharaInfoSocial2);
		}

		private void UpdateFriendStatus_CharaInfoSocial1(int errorCode) {
			// A nonzero code returns without touching the UI. Since only zero gets through,
			// UpdateFriendStatus always receives 0 here.
			if (errorCode == 0) {
				UIHub.instance.GetBinders<UIBinderCharaInfoSocial>(UIPanelType.CharaInfoSocial).ForEach(i => {
					i.UpdateFriendStatus(errorCode);
				});
			}
		}

		private void UpdateShieldStatus_CharaInfoSocial2(int errorCode) { UpdateFriendStatus_CharaInfoSocial1(errorCode); }
	}
}
