/*
 * Builds the character properties binder and closes it when action 1 passes its instance id in
 * arr[0].
 */
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.CharaProps) ]
        public UIBinder GetUIData4CharaProps(int instanceID) { return new UIBinderCharaProps(511, instanceID); }

        [UIActionAtt(1, UIPanelType.CharaProps) ]
        public void Close_CharaProps(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderCharaProps>((int)arr[0]).OnBtnClose();
        }
    }
}
