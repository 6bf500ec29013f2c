using System;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The notice dialog. The button captions come keyed by button; a button without a caption is hidden. The
    /// callback hears which button closed the dialog (Cancel unless set before CallRegistMethod).
    /// </summary>
    public class UIBinderCheckDialog_Notify : UIBinderCheckDialog
    {
        public UIBinderCheckDialog_Notify( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public void SetInfo( string des, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null )
        {
            SetInfo( (int)UIHandler.Objs_CheckDialog_Notify.Txt_Des, (int)UIHandler.Objs_CheckDialog_Notify.Btn_Confirm, (int)UIHandler.Objs_CheckDialog_Notify.Btn_Cancel, des, btnsTextDict, onBtnResponce );
        }
    }
}
