/*
 * Connects the guild ranking panel to the UI framework. A factory creates its binder, a storage
 * notification refreshes the guild list in every open copy, and action 1 closes one copy found by
 * instance ID.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_RankMain)]
        public UIBinder GetUIData4GuildRank(int instanceID) {
            return new UIBinderGuildInfo_RankMain(1830, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildRank() {
            // This uses the parameterless Register overload. The handler gets no error code and
            // refreshes every time this notification fires.
            UINotifyMgr.Register(Refresh_GuildInfo_RankMain, "Storage_dict_lb_guild_info");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildRank() {
            UINotifyMgr.Remove(Refresh_GuildInfo_RankMain);
        }

        private void Refresh_GuildInfo_RankMain() {
            UIHub.instance.GetBinders<UIBinderGuildInfo_RankMain>(UIPanelType.GuildInfo_RankMain).ForEach(i => {
                i.UpdateGuilds();
            });
        }

        [UIActionAtt(1, UIPanelType.GuildInfo_RankMain)]
        public void Close_GuildRank(params object[] arr) {
            // arr[0] is the instance ID of the ranking panel to close.
            UIHub.instance.GetBinder<UIBinderGuildInfo_RankMain>((int)arr[0]).OnBtnClose();
        }
    }
}
