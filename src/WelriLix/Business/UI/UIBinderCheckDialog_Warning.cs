using System;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The warning dialog: one confirm button; closing it counts as Cancel. The button captions come keyed by button; a button without a caption is hidden. The
    /// callback hears which button closed the dialog (Cancel unless set before CallRegistMethod).
    /// </summary>
    public class UIBinderCheckDialog_Warning : UIBinder
    {
        public Action<UIEnum_CheckDlgBtnType> onBtnEvent;
        public UIEnum_CheckDlgBtnType buttonPressed { get; set; }

        public UIBinderCheckDialog_Warning( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public void CallRegistMethod()
        {
            if ( onBtnEvent != null )
            {
                onBtnEvent( buttonPressed );
            }
        }

        public void SetInfo( string des, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null )
        {
            onUpdateTxt( (int)UIHandler.Objs_CheckDialog_Warning.Txt_Des, des );
            SetBtn( (int)UIHandler.Objs_CheckDialog_Warning.Btn_Confirm, btnsTextDict, UIEnum_CheckDlgBtnType.Confirm );

            onBtnEvent = onBtnResponce;
            buttonPressed = UIEnum_CheckDlgBtnType.Cancel;
        }

        void SetBtn( int objId, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, UIEnum_CheckDlgBtnType btn )
        {
            string text;
            bool has = btnsTextDict != null && btnsTextDict.TryGetValue( btn, out text );
            onUpdateState_ShowOrHide( objId, has );
            if ( has )
            {
                onUpdateName( objId, btnsTextDict[btn] );
            }
        }
    }
}
