/*
 * Creates the ItemButton binder and forwards its one action, a selection click, to that binder's
 * onSelect; the notify hooks and UpdateList are empty.
 */
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemButton)]
        public UIBinder GetUIData4ItemButton(int instanceID)
        {
            return new UIBinderItemButton(8, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemButton()
        {

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemButton()
        {

        }

        private void UpdateList_ItemButton()
        {

        }

        [UIActionAtt(1, UIPanelType.ItemButton)]
        public void onSelect_ItemButton(params object[] arr)
        {
            // The instance id in arr[0] picks which button item receives the selection.
            UIBinderItemButton binder = UIHub.instance.GetBinder<UIBinderItemButton>((int)arr[0]);
            binder.onSelect();
        }

    }
}
