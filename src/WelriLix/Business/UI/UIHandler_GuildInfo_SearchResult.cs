/*
 * Registers the guild search-result panel. A factory creates its binder for each instance, and
 * action 1 looks up that instance by the ID in arr[0] and closes it. No server notifications are
 * handled here.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_SearchResult)]
        public UIBinder GetUIData4GuildInfo_SearchResult(int instanceID) {
            return new UIBinderGuildInfo_SearchResult(1833, instanceID);
        }

        [UIActionAtt(1, UIPanelType.GuildInfo_SearchResult)]
        public void Close_GuildInfo_SearchResult(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_SearchResult>((int)arr[0]).OnBtnClose();
        }
    }
}
