/*
 * Handles the range selection dialog for automation prompts. The slider action updates the
 * binder's progress value, confirm hands off to the binder's DoConfirm, and close reports
 * string.Empty to InputCallback before closing the panel by type.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanel_SelectRangeDialog

        [UIBinderAtt(UIPanelType.SelectRangeDialog)]
        public UIBinder GetUIData4SelectRangeDialog(int instanceID)
        {
            return new UIBinderSelectRangeDialog(5, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_SelectRangeDialog()
        {

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_SelectRangeDialog()
        {

        }


        private void UpdateList_SelectRangeDialog()
        {

        }

        [UIActionAtt(3, UIPanelType.SelectRangeDialog)]
        public void Close_SelectRangeDialog(params object[] arr)
        {
            AutomationManager.Instance.InputCallback(string.Empty);
            UIHub.instance.CloseUI(UIPanelType.SelectRangeDialog);
        }


        [UIActionAtt(2, UIPanelType.SelectRangeDialog)]
        public void Confirm_SelectRangeDialog(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderSelectRangeDialog>((int)arr[0]);
            binder.DoConfirm();
        }

        [UIActionAtt(1, UIPanelType.SelectRangeDialog)]
        public void SetProc_SelectRangeDialog(params object[] arr)
        {
            // Slider actions put the value in arr[0] and the instance id in arr[1]. The (float)
            // cast unboxes, so arr[0] must hold a boxed float, not a double or int, or an
            // InvalidCastException is thrown.
            var binder = UIHub.instance.GetBinder<UIBinderSelectRangeDialog>((int)arr[1]);
            binder.SetProc((float)arr[0]);
        }

        #endregion
    }
}
