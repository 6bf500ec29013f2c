/*
 * Wires five dialog variants to the UI hub: CheckDialog, CheckDialog_Notify, CheckDialog_OneBtn,
 * CheckDialog_Shop and CheckDialog_Warning, plus a CheckDialog_Modal factory that returns null.
 * Most button handlers follow one sequence: look up the binder by the instance id in arr[0], set
 * buttonPressed to Confirm or Cancel, close that instance, then call CallRegistMethod after
 * CloseUI. Close buttons reuse the cancel path. The exception is OneBtn, which neither sets
 * buttonPressed nor closes the panel and instead calls separate confirm and cancel callbacks.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanel_CheckDialog

        [UIBinderAtt(UIPanelType.CheckDialog)]
        public UIBinder GetUIData4CheckDialog(int instanceID)
        {
            return new UIBinderCheckDialog(52, instanceID);
        }

        [UIActionAtt(3, UIPanelType.CheckDialog)]
        public void OnCloseCheckDialog(params object[] arr)
        {
            // Close is treated as cancel: it forwards the same arguments, so buttonPressed ends as
            // Cancel.
            OnCancelCheckDialog(arr);
        }

        [UIActionAtt(1, UIPanelType.CheckDialog)]
        public void OnConfirmCheckDialog(params object[] arr)
        {
            // The binder reference is taken before CloseUI because it is still needed for the
            // callback after the close. The null checks let the panel close even when the lookup
            // yields no binder.
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog>((int)arr[0]);
            if (binder != null)
            {
                binder.buttonPressed = UIEnum_CheckDlgBtnType.Confirm;
            }

            // Closing sits between setting the result and invoking the callback. Reordering would
            // run the callback before buttonPressed is set, or while the dialog is still open.
            UIHub.instance.CloseUI((int)arr[0]);

            if (binder != null)
            {
                binder.CallRegistMethod();
            }
        }

        [UIActionAtt(2, UIPanelType.CheckDialog)]
        public void OnCancelCheckDialog(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog>((int)arr[0]);

            if (binder != null)
            {
                binder.buttonPressed = UIEnum_CheckDlgBtnType.Cancel;
            }

            // Closes by the instance id from arr[0], not by panel type.
            UIHub.instance.CloseUI((int)arr[0]);

            if (binder != null)
            {
                binder.CallRegistMethod();
            }
        }

        [UIBinderAtt(UIPanelType.CheckDialog_Modal)]
        public UIBinder GetUIData4CheckDialog_Medal(int instanceID)
        {
            // No binder object is built for the modal variant; the hub receives null for it.
            return null;
        }

        #endregion

        #region UIPanel_CheckDialogNotice

        [UIBinderAtt(UIPanelType.CheckDialog_Notify)]
        public UIBinder GetUIData4CheckDialog_Notify(int instanceID)
        {
            return new UIBinderCheckDialog_Notify(62, instanceID);
        }

        [UIActionAtt(3, UIPanelType.CheckDialog_Notify)]
        public void OnCloseCheckDialog_Notify(params object[] arr)
        {
            // Same close-as-cancel forwarding as CheckDialog, with the Notify binder type.
            OnCancelCheckDialog_Notify(arr);
        }

        [UIActionAtt(1, UIPanelType.CheckDialog_Notify)]
        public void OnConfirmCheckDialog_Notify(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog_Notify>((int)arr[0]);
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

        [UIActionAtt(2, UIPanelType.CheckDialog_Notify)]
        public void OnCancelCheckDialog_Notify(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog_Notify>((int)arr[0]);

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

        #region UIPanel_CheckDialog_OneBtn

        [UIBinderAtt(UIPanelType.CheckDialog_OneBtn)]
        public UIBinder GetUIData4CheckDialog_OneBtn(int instanceID)
        {
            return new UIBinderCheckDialog_OneBtn(58, instanceID);
        }

        [UIActionAtt(2, UIPanelType.CheckDialog_OneBtn)]
        public void OnCloseCheckDialog_OneBtn(params object[] arr)
        {
            // OneBtn keeps its choice in separate callbacks: close calls CallCancelRegistMethod,
            // and no CloseUI call is made here.
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog_OneBtn>((int)arr[0]);
            if (binder != null)
            {
                binder.CallCancelRegistMethod();
            }
        }

        [UIActionAtt(1, UIPanelType.CheckDialog_OneBtn)]
        public void OnConfirmCheckDialog_OneBtn(params object[] arr)
        {
            // Confirm likewise only invokes CallConfirmRegistMethod, and no buttonPressed value is
            // written.
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog_OneBtn>((int)arr[0]);
            if (binder != null)
            {
                binder.CallConfirmRegistMethod();
            }
        }

        #endregion

        #region UIPanel_CheckDialog_Shop

        [UIBinderAtt(UIPanelType.CheckDialog_Shop)]
        public UIBinder GetUIData4CheckDialog_Shop(int instanceID)
        {
            return new UIBinderCheckDialog_Shop(60, instanceID);
        }

        [UIActionAtt(1, UIPanelType.CheckDialog_Shop)]
        public void OnConfirmCheckDialog_Shop(params object[] arr)
        {
            // The Shop variant has only a confirm action, so the handlers here never set its
            // buttonPressed to Cancel.
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog_Shop>((int)arr[0]);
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

        #endregion

        #region UIPanel_CheckDialog_Warning

        [UIBinderAtt(UIPanelType.CheckDialog_Warning)]
        public UIBinder GetUIData4CheckDialog_Warning(int instanceID)
        {
            return new UIBinderCheckDialog_Warning(61, instanceID);
        }

        [UIActionAtt(2, UIPanelType.CheckDialog_Warning)]
        public void OnCloseCheckDialog_Warning(params object[] arr)
        {
            // Unlike CheckDialog, the Warning close button is action 2 and sets Cancel inline
            // instead of forwarding to a cancel handler.
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog_Warning>((int)arr[0]);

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

        [UIActionAtt(1, UIPanelType.CheckDialog_Warning)]
        public void OnConfirmCheckDialog_Warning(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderCheckDialog_Warning>((int)arr[0]);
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

        #endregion
    }
}
