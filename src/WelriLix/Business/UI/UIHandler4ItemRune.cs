/*
 * Drives each rune item. Two button actions forward select and unlock to the binder found for
 * arr[0], and two notifications refresh every open rune item. An unlock result refreshes items
 * only when its code is 0. Any change to the stored item array re-evaluates lock status.
 */
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemRune)]
        public UIBinder GetUIData4ItemRune(int instanceID)
        {
            return new UIBinderItemRune(573, instanceID);
        }

        /// <summary>
        /// 响应点击方法
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemRune)]
        public void SelectRune_ItemRune(params object[] arr)
        {
            UIBinderItemRune binder = UIHub.instance.GetBinder<UIBinderItemRune>((int)arr[0]);
            binder.SelectRune();
        }

        [UIActionAtt(2, UIPanelType.ItemRune)]
        public void UnLockRune_ItemRune(params object[] arr)
        {
            UIBinderItemRune binder = UIHub.instance.GetBinder<UIBinderItemRune>((int)arr[0]);
            binder.UnLockRune();
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemRune()
        {
            // The same Server_UnlockRune event is also subscribed by the character-skills and
            // skill-rune handlers. Each of those refreshes only its own binder type.
            UINotifyMgr.Register<int>(this.UpdateRunesByUnLock_ItemRune, "Server_UnlockRune");
            UINotifyMgr.Register(this.UpdateRunesLockStatus_ItemRune, "Storage_my_item_info_arr");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemRune()
        {
            UINotifyMgr.Remove<int>(this.UpdateRunesByUnLock_ItemRune);
            UINotifyMgr.Remove(this.UpdateRunesLockStatus_ItemRune);
        }

        private void UpdateRunesByUnLock_ItemRune(int errorcode)
        {
            // Nonzero codes are dropped. For example, 0 refreshes every rune item, while 3 leaves
            // them as they were.
            if(errorcode==0)
                UIHub.instance.GetBinders<UIBinderItemRune>(UIPanelType.ItemRune).ForEach(i => i.UpdateRuneByUnLock());
        }

        private void UpdateRunesLockStatus_ItemRune()
        {
            // This handler has no payload. It refreshes lock state on every open rune item.
            UIHub.instance.GetBinders<UIBinderItemRune>(UIPanelType.ItemRune).ForEach(i => i.UpdateRuneLockStatus());
        }
    }
}
