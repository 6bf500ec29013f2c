/*
 * Runs the main-menu background. Id1 and Id2 start hidden, and SetMenuType later shows Id1 for
 * every menu type except Battle, which hides it.
 */
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util.Log;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderCommonMenuBg : UIBinder
    {
        private enum BgState
        {
            None,
            Major,
            Common
        }

        public UIBinderCommonMenuBg(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        #region IUIBinder

        public override void OnStart()
        {
            base.OnStart();
            // Both start hidden, so nothing shows before SetMenuType is first called.
            onUpdateState(UIPComn.Id1, UIStateType.Hide);
            onUpdateState(UIPComn.Id2, UIStateType.Hide);
        }

        #endregion IUIBinder

        public void SetMenuType(UIEnum_MainMenu type)
        {

            if (type == UIEnum_MainMenu.Battle)
            {
                //hide bg
                onUpdateState(UIPComn.Id1, UIStateType.Hide);
            }
            else
            {
                //show bg
                onUpdateState(UIPComn.Id1, UIStateType.Show);
            }
        }
    }
}
