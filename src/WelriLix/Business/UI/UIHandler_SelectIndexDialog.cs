/*
 * Creates the SelectIndexDialog binder. Its only action, close, reports string.Empty to
 * AutomationManager's InputCallback and then closes the panel by type. The notify hooks and
 * UpdateList are empty.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanel_SelectIndexDialog

        [UIBinderAtt(UIPanelType.SelectIndexDialog)]
        public UIBinder GetUIData4SelectIndexDialog(int instanceID)
        {
            return new UIBinderSelectIndexDialog(7, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_SelectIndexDialog()
        {

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_SelectIndexDialog()
        {

        }


        private void UpdateList_SelectIndexDialog()
        {

        }

        [UIActionAtt(1, UIPanelType.SelectIndexDialog)]
        public void Close_SelectIndexDialog(params object[] arr)
        {
            // As in the other automation dialogs, the answer is sent first and the panel is closed
            // after.
            AutomationManager.Instance.InputCallback(string.Empty);
            UIHub.instance.CloseUI(UIPanelType.SelectIndexDialog);
        }

        #endregion
    }
}
