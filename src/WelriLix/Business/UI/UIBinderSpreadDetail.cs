using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Static page for the referral QR code. It sets only its texts and closes itself.
    /// </summary>
    public class UIBinderSpreadDetail : UIBinder
    {
        /// <summary>
        /// UIBinderSpreadDetail Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderSpreadDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        /// <summary>
        /// This event will be called after controller start.
        /// You can send data(info) to UIBinder or request controller.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(1, DataParserHelper.getMessage((int)LocalText.Title_Spread_QrCodeReferrer));
            onUpdateTxt(2, DataParserHelper.getMessage((int)LocalText.Title_Spread_MeltingStoneValidInOneYear));
            onUpdateName(3, DataParserHelper.getMessage((int)LocalText.Button_Send_OK));
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            // Closes by this instance id, so only this copy of the page is closed.
            WelriLix.Module.UI.UIHub.instance.CloseUI(insID);
        }
    }
}
