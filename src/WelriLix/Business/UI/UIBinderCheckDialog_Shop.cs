/*
 * Fills a shop confirmation dialog with reward title, count and first-reward text, chooses which
 * reward block is visible from a mode value, and keeps a button callback for later. SetInfo sets
 * up the display and stores the callback, and CallRegistMethod later passes the stored
 * buttonPressed value to that callback.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderCheckDialog_Shop : UIBinder
    {
        public Action<UIEnum_CheckDlgBtnType> onBtnEvent;
        public UIEnum_CheckDlgBtnType buttonPressed { get; set; }

        public UIBinderCheckDialog_Shop( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Does nothing if SetInfo got no callback; otherwise reports whatever buttonPressed holds
        /// at call time.
        /// </summary>
        public void CallRegistMethod()
        {
            if ( onBtnEvent != null )
            {
                onBtnEvent( buttonPressed );
            }
        }

        public void SetInfo( string ReawrdTitle, string Count, string FirstRewardDes, int mode = 0, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict = null, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null )
        {
            onUpdateTxt( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.Title, ReawrdTitle );
            onUpdateTxt( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.Count2, Count );
            onUpdateTxt( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.YeahTitle, ReawrdTitle );
            onUpdateTxt( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.YeahCount, Count );
            onUpdateTxt( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.First, FirstRewardDes );

            // Mode 0 shows only YeahText, mode 1 shows only YeahBox, and any other mode hides
            // both.
            onUpdateState_ShowOrHide( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.YeahText, mode == 0 );
            onUpdateState_ShowOrHide( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.YeahBox, mode == 1 );
            // An empty description hides the First box; null is not equal to string.Empty, so a
            // null description leaves it shown.
            onUpdateState_ShowOrHide( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.First, FirstRewardDes != string.Empty );

            this.onBtnEvent = onBtnResponce;
            // Each SetInfo call resets the result to Cancel, so a callback fired without a later
            // assignment reports Cancel.
            buttonPressed = UIEnum_CheckDlgBtnType.Cancel;

            // Only the Confirm button is relabeled; a non-empty dictionary must hold a Confirm key
            // or the indexer throws.
            if ( btnsTextDict != null && btnsTextDict.Count != 0 )
            {
                onUpdateName( (int)UIBinder_CheckDialog_Buy_QuickEquip_Shop.BoxEnum.Confirm, btnsTextDict[UIEnum_CheckDlgBtnType.Confirm] );
            }

            if ( mode == 1 )
            {
                AudioManager.Instance.PlayUISE( UIFmodEventEnum.UI_FMODEVENT_BUY_VIP );
            }

        }
    }
}
