/*
 * Binds the guild shop main panel. The factory builds its binder, and shop refresh and buy replies
 * share one handler that redraws every open shop panel on success. Its actions close a panel or
 * request a diamond refresh.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildFn_ShopMain)]
        public UIBinder GetUIData4GuildShop(int instanceID) {
            return new UIBinderGuildFn_ShopMain(1816, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildShop() {
            UINotifyMgr.Register<int>(Refresh_GuildShop, "Server_GuildShopRefresh");
            // The buy reply reuses the refresh handler, so the panel redraws through the same
            // Refresh call after a purchase.
            UINotifyMgr.Register<int>(Refresh_GuildShop, "Server_GuildShopBuy");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildShop() {
            UINotifyMgr.Remove<int>(Refresh_GuildShop);
        }

        /// <summary>
        /// This int overload is the one chosen by Register&lt;int&gt; and Remove&lt;int&gt;. The
        /// params object[] overload below is the action for button 2.
        /// </summary>
        private void Refresh_GuildShop(int error_code) {
            // Only error code 0 refreshes, and it refreshes every open shop panel of this type.
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderGuildFn_ShopMain>(UIPanelType.GuildFn_ShopMain).ForEach(i => {
                    i.Refresh();
                });
            }
        }

        [UIActionAtt(1, UIPanelType.GuildFn_ShopMain)]
        public void Close_GuildShop(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildFn_ShopMain>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// Shares its name with the notify handler above and differs only by parameter type, so
        /// code that expects an Action&lt;int&gt; binds to the other overload.
        /// </summary>
        [UIActionAtt(2, UIPanelType.GuildFn_ShopMain)]
        public void Refresh_GuildShop(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildFn_ShopMain>((int)arr[0]).DiamondRefresh();
        }
    }
}
