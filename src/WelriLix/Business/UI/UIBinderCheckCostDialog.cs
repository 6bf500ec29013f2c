using System;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The dialog asking to pay a cost: its title, currency icon and amount, and the question. The button captions come keyed by button; a button without a caption is hidden. The
    /// callback hears which button closed the dialog (Cancel unless set before CallRegistMethod).
    /// </summary>
    public class UIBinderCheckCostDialog : UIBinderCheckDialog
    {
        public UIBinderCheckCostDialog( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public void SetInfo( string costTitle, string costIcon, int cost, string des, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null )
        {
            onUpdateTxt( (int)UIHandler.Objs_CheckCostDialog.Txt_CostTitle, costTitle );
            onUpdateImg( (int)UIHandler.Objs_CheckCostDialog.Img_CostIcon, costIcon );
            onUpdateTxt( (int)UIHandler.Objs_CheckCostDialog.Txt_Cost, cost.ToString() );
            SetInfo( (int)UIHandler.Objs_CheckCostDialog.Txt_Des, (int)UIHandler.Objs_CheckCostDialog.Btn_Confirm, (int)UIHandler.Objs_CheckCostDialog.Btn_Cancel, des, btnsTextDict, onBtnResponce );
        }
    }
}
