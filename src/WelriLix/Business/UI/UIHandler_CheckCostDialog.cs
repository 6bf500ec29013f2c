/*
 * Handles the three buttons of the cost confirmation dialog, each identified by the instance id in
 * arr[0]. Close only closes that instance. Confirm and cancel record the pressed button on the
 * binder, close the instance and then run the binder's registered method.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanel_CheckCostDialog

        [UIBinderAtt(UIPanelType.CheckCostDialog)]
        public UIBinder GetUIData4CheckCostDialog(int instanceID)
        {
            return new UIBinderCheckCostDialog(57, instanceID);
        }

        [UIActionAtt(3, UIPanelType.CheckCostDialog)]
        public void OnCloseCheckCostDialog(params object[] arr)
        {

            UIHub.instance.CloseUI((int)arr[0]);

        }

        [UIActionAtt(1, UIPanelType.CheckCostDialog)]
        public void OnConfirmCheckCostDialog(params object[] arr)
        {
            // The binder is looked up before CloseUI and held in a local. buttonPressed is set
            // first, so it is already in place when CallRegistMethod runs after the close.
            var binder = UIHub.instance.GetBinder<UIBinderCheckCostDialog>((int)arr[0]);
            if (binder != null)
            {
                binder.buttonPressed = UIEnum_CheckDlgBtnType.Confirm;
            }
            UIHub.instance.CloseUI((int)arr[0]);
            if (binder != null)
            {
                binder.CallRegistMethod();
            }
        }

        [UIActionAtt(2, UIPanelType.CheckCostDialog)]
        public void OnCancelCheckCostDialog(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderCheckCostDialog>((int)arr[0]);
            if (binder != null)
            {
                binder.buttonPressed = UIEnum_CheckDlgBtnType.Cancel;
            }
            UIHub.instance.CloseUI((int)arr[0]);
            if (binder != null)
            {
                binder.CallRegistMethod();
            }
        }

        #endregion
    }
}
