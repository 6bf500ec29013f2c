/*
 * Handles the input dialog used for automation prompts. Close sends string.Empty to
 * AutomationManager's InputCallback and closes the panel by type. Confirm hands off to the
 * binder's DoConfirm, and the input field updates the binder's name text on each value change. The
 * notify hooks and UpdateList are empty.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanel_InputDialog

        [UIBinderAtt(UIPanelType.InputDialog)]
        public UIBinder GetUIData4InputDialog(int instanceID)
        {
            return new UIBinderInputDialog(6, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_InputDialog()
        {

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_InputDialog()
        {

        }


        private void UpdateList_InputDialog()
        {

        }

        [UIActionAtt(2, UIPanelType.InputDialog)]
        public void Close_InputDialog(params object[] arr)
        {
            AutomationManager.Instance.InputCallback(string.Empty);
            UIHub.instance.CloseUI(UIPanelType.InputDialog);
        }

        [UIActionAtt(1, UIPanelType.InputDialog)]
        public void DoConfirm_InputDialog(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderInputDialog>((int)arr[0]);
            binder.DoConfirm();
        }

        [UIActionAtt(3, UIPanelType.InputDialog)]
        public void Imput_UserNameOrId_InputDialog(params object[] arr)
        {
            // Input actions pass the text in arr[0], the event type in arr[1] and the instance id
            // in arr[2]. Only ON_VALUE_CHANGE is handled, so end-of-edit events do nothing here.
            if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.ON_VALUE_CHANGE)
            {
                var binder = UIHub.instance.GetBinder<UIBinderInputDialog>((int)arr[2]);
                binder.SetInputName(arr[0].ToString());
            }
        }

        #endregion
    }
}
