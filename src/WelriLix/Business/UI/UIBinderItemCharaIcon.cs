/*
 * Icon list item. OnStart takes an AvatarItem and shows its IconName in Id1, and SelectIcon
 * broadcasts this item's position in the list.
 */
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaIcon : UIBinder
    {
        public UIBinderItemCharaIcon(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        #region IUIBinder

        public override void OnStart(object info)
        {
            base.OnStart(info);

            _icon = (info as GameSystem.ItemSystem.AvatarItem).IconName;
        }

        #endregion IUIBinder

        #region 属性
        /// <summary>
        /// Write-only. Each assignment updates image Id1.
        /// </summary>
        private string _icon { set { onUpdateImg(UIPComn.Id1, value); } }

        #endregion

        #region 方法


        public void SelectIcon()
        {
            // curIdxInList comes from the base binder and is sent on the
            // "u2u_role_create-select-icon" event.
            UINotifyMgr.Broadcast<int>("u2u_role_create-select-icon", curIdxInList);
        }
        #endregion
    }
}
