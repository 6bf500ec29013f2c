/*
 * Answers an automation prompt from the CheckConfirmDialog panel. Each of its three buttons passes
 * its own string to AutomationManager's InputCallback and then closes the panel by type rather
 * than by instance id. Confirm sends "1", cancel sends "0" and close sends string.Empty. The
 * notify hooks and UpdateList are empty.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanel_CheckConfirmDialog

        [UIBinderAtt(UIPanelType.CheckConfirmDialog)]
        public UIBinder GetUIData4CheckConfirmDialog(int instanceID)
        {
            return new UIBinderCheckConfirmDialog(9, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CheckConfirmDialog()
        {

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CheckConfirmDialog()
        {

        }


        private void UpdateList_CheckConfirmDialog()
        {

        }

        [UIActionAtt(2, UIPanelType.CheckConfirmDialog)]
        public void Close_CheckConfirmDialog(params object[] arr)
        {
            // The answer is sent before CloseUI, so InputCallback runs while the dialog is still
            // open.
            AutomationManager.Instance.InputCallback(string.Empty);
            UIHub.instance.CloseUI(UIPanelType.CheckConfirmDialog);
        }

        [UIActionAtt(3, UIPanelType.CheckConfirmDialog)]
        public void DoCanCel_CheckConfirmDialog(params object[] arr)
        {
            AutomationManager.Instance.InputCallback("0");
            UIHub.instance.CloseUI(UIPanelType.CheckConfirmDialog);
        }

        [UIActionAtt(1, UIPanelType.CheckConfirmDialog)]
        public void Confirm_CheckConfirmDialog(params object[] arr)
        {
            AutomationManager.Instance.InputCallback("1");
            UIHub.instance.CloseUI(UIPanelType.CheckConfirmDialog);
        }

        #endregion
    }
}
