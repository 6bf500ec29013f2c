/*
 * Registers binder factories for shared panels: dialog background, loading, system notify, two tip
 * panels, waiting and web view. Each factory returns a new binder built from a fixed integer and
 * the instance id. Two actions are wired. A click on the dialog background asks its binder to
 * close the dialog, and action 1 of the web view calls the binder's OnBtnClose.
 */
using WelriLix.Module.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.DialogBG)]
        public UIBinder GetUIData4CommonDialogBG(int instanceID)
        {
            return new UIBinderDialogBG(51, instanceID);
        }


        [UIActionAtt(1, UIPanelType.DialogBG)]
        public void OnCloseDialog(params object[] arr)
        {
            // If the lookup yields null, the background click is ignored.
            var binderBg = UIHub.instance.GetBinder<UIBinderDialogBG>((int)arr[0]);
            if (binderBg != null)
            {
                binderBg.CloseDialogByDarkBg();
            }
        }

        [UIBinderAtt(UIPanelType.Loading)]
        public UIBinder GetUIData4Loading(int instanceID)
        {
            return new UIBinderLoading(54, instanceID);
        }

        [UIBinderAtt(UIPanelType.SystemNotify)]
        public UIBinder GetUIData4CommonSystemNotify(int instanceID)
        {
            return new UIBinderSystemNotify(55, instanceID);
        }

        [UIBinderAtt(UIPanelType.Tip_StrsChange)]
        public UIBinder GetUIData4Tip_StrsChange(int instanceID)
        {
            return new UIBinderTipStrsChange(76, instanceID);
        }

        [UIBinderAtt(UIPanelType.Tip_ValsChange)]
        public UIBinder GetUIData4Tip_ValsChange(int instanceID)
        {
            return new UIBinderTipValsChange(72, instanceID);
        }

        [UIBinderAtt(UIPanelType.Waiting)]
        public UIBinder GetUIData4CommonWaiting(int instanceID)
        {
            return new UIBinderWaiting(53, instanceID);
        }

        [UIBinderAtt(UIPanelType.WebView)]
        public UIBinder GetUIData4WebView(int instanceID)
        {
            return new UIBinderWebView(56, instanceID);
        }

        [UIActionAtt(1, UIPanelType.WebView)]
        public void CheckWebView(params object[] arr)
        {
            // The web view instance id comes in arr[0], and the binder is called without a null
            // check.
            var binder = UIHub.instance.GetBinder<UIBinderWebView>((int)arr[0]);
            binder.OnBtnClose();
        }
    }
}
