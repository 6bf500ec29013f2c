/*
 * Backs the gift-code exchange panel. OnStart fills the prompt, tip and button labels from
 * localized text. SetGiftPackNumber stores whatever code it is given, and OnGetGiftByNumber either
 * sends that stored code to the server or shows an empty-code notice. The code is read only when
 * the exchange button is pressed, so it stays null until SetGiftPackNumber has run at least once.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderGiftPack : UIBinder
    {
        private string giftCode;
        #region Property
        string _inputTip        { set { onUpdateTxt(1, value); } }
        string _tip             { set { onUpdateTxt(2, value); } }
        string _input           { set { onUpdateIptInitStr(3, value); } }
        #endregion

        /// <summary>
        /// UIBinderGiftPack Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderGiftPack(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        /// <summary>
        /// This event will be called after controller start.
        /// You can send data(info) to UIBinder or request controller.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            _inputTip = DataParserHelper.getMessage((int)LocalText.Tips_GiftPack_Input);
            _tip = DataParserHelper.getMessage((int)LocalText.Tips_GiftPack_Tip);
            onUpdateName(4, DataParserHelper.getMessage((int)LocalText.Button_GiftPack_Exchange));
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        public void OnGetGiftByNumber()
        {
            // Set before either branch, so the default button sound is skipped and only one of the
            // two sounds below plays.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // Null and empty strings both count as no code. A code made only of spaces still
            // passes and is sent.
            if (giftCode != null && giftCode != string.Empty)
            {
                Protocol_activity.GiftCodeExchange(giftCode);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage((int)LocalText.Tips_GiftPack_EmptyCode), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }
        public void SetGiftPackNumber(string code)
        {
            giftCode = code;
        }
    }
}
