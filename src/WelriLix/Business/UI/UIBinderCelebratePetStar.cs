/*
 * Has no content logic of its own: it runs the base start and closes its own instance when the
 * close button fires.
 */
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderCelebratePetStar : UIBinder
    {
        public UIBinderCelebratePetStar(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
