/*
 * Binds the guild science detail item. The factory builds its binder, and actions 1 and 2 send
 * upgrade and unlock presses to the binder found by the instance ID in arr[0].
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.ItemGuildScienceDetail)]
        public UIBinder GetUIData4ItemGuildScienceDetail(int instanceID) {
            return new UIBinderItemGuildScienceDetail(1840, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemGuildScienceDetail)]
        public void Upgrade_ItemGuildScienceDetail(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderItemGuildScienceDetail>((int)arr[0]).Upgrade();
        }

        [UIActionAtt(2, UIPanelType.ItemGuildScienceDetail)]
        public void Lock_ItemGuildScienceDetail(params object[] arr) {
            // Action 2 calls UnLock on the binder and, like action 1, reads only arr[0].
            UIHub.instance.GetBinder<UIBinderItemGuildScienceDetail>((int)arr[0]).UnLock();
        }
    }
}
