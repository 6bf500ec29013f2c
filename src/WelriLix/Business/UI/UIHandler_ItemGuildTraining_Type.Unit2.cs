/*
 * Binds the training friend-select item. The factory creates its binder, the notify pair registers
 * nothing, and action 1 calls Toggle on one item.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_ItemTrainingFriendSelect)]
        public UIBinder GetUIData4GuildInfo_ItemTrainingFriendSelect(int instanceID) {
            return new UIBinderGuildInfo_ItemTrainingFriendSelect(1853, instanceID);
        }
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildInfo_ItemTrainingFriendSelect() {
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildInfo_ItemTrainingFriendSelect() {
        }
        [UIActionAtt(1, UIPanelType.GuildInfo_ItemTrainingFriendSelect)]
        public void Toggle_GuildInfo_ItemTrainingFriendSelect(params object[] arr) {
            // Only arr[1], the instance ID, is read. Unlike the award item's action, no state from
            // arr[0] reaches Toggle, which takes no argument.
            UIHub.instance.GetBinder<UIBinderGuildInfo_ItemTrainingFriendSelect>((int)arr[1]).Toggle();
        }
    }
}
