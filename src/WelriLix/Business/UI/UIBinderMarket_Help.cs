/*
 * Fills the market help panel with three fixed messages when it starts: introduction in slot 1,
 * award title and text in slots 2 and 3. On close it shuts its own instance through the hub.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderMarket_Help : UIBinder
    {
        public UIBinderMarket_Help(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        string _AwardTitle { set { onUpdateTxt(2, value); } }
        string _Award { set { onUpdateTxt(3, value); } }
        string _Intrduce { set { onUpdateTxt(1, value); } }

        public override void OnStart()
        {
            base.OnStart();
            _AwardTitle = DataParserHelper.getMessage(8014);
            _Award = DataParserHelper.getMessage(8015);
            _Intrduce = DataParserHelper.getMessage(8013);
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }
    }
}
