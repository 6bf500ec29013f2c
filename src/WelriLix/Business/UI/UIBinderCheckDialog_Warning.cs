using System;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The warning dialog: one confirm button; closing it counts as Cancel. The button captions come keyed by button; a button without a caption is hidden. The
    /// callback hears which button closed the dialog (Cancel unless set before CallRegistMethod).
    /// </summary>
    public class UIBinderCheckDialog_Warning : UIBinderCheckDialog
    {
        public UIBinderCheckDialog_Warning( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public void SetInfo( string des, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null )
        {
            SetInfo( (int)UIHandler.Objs_CheckDialog_Warning.Txt_Des, (int)UIHandler.Objs_CheckDialog_Warning.Btn_Confirm, 0, des, btnsTextDict, onBtnResponce );
        }
    }
}
