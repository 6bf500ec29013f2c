using System;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The confirm/cancel dialog (its layout has no title line). The button captions come keyed by button; a button without a caption is hidden. The
    /// callback hears which button closed the dialog (Cancel unless set before CallRegistMethod).
    /// </summary>
    public class UIBinderCheckDialog : UIBinder
    {
        public Action<UIEnum_CheckDlgBtnType> onBtnEvent;
        public UIEnum_CheckDlgBtnType buttonPressed { get; set; }

        public UIBinderCheckDialog( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public void CallRegistMethod()
        {
            if ( onBtnEvent != null )
            {
                onBtnEvent( buttonPressed );
            }
        }

        public void SetInfo( string title, string des, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null )
        {
            SetInfo( (int)UIHandler.Objs_CheckDialog.Txt_Des, (int)UIHandler.Objs_CheckDialog.Btn_Confirm, (int)UIHandler.Objs_CheckDialog.Btn_Cancel, des, btnsTextDict, onBtnResponce );
        }

        /// <summary>The dialogs of this kind differ only in their widget ids; a layout without a cancel button passes 0.</summary>
        protected void SetInfo( int desId, int confirmId, int cancelId, string des, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce )
        {
            onUpdateTxt( desId, des );
            SetBtn( confirmId, btnsTextDict, UIEnum_CheckDlgBtnType.Confirm );
            if ( cancelId != 0 )
            {
                SetBtn( cancelId, btnsTextDict, UIEnum_CheckDlgBtnType.Cancel );
            }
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
