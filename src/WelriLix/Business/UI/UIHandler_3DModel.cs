/*
 * Wires the Test_3DModel panel: the binder factory creates its binder, the notify hooks are empty,
 * and action 1 forwards a model click to the binder found by the instance id in arr[0].
 */
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.Test_3DModel)]
        public UIBinder GetUIData4Test_3DModel(int instanceID)
        {
            return new UIBinderTest_3DModel(40, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_Test_3DModel()
        {

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_Test_3DModel()
        {

        }

        [UIActionAtt(1, UIPanelType.Test_3DModel)]
        public void OnClickModel4HeroDev(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderTest_3DModel>((int)arr[0]);
            binder.OnClickModel();
        }
    }
}
