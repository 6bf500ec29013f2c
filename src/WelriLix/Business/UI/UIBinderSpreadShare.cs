/*
 * Fills the share panel. OnStart writes the localized labels and button names and sets the QR
 * image to a network image whose address ends with SpreadManager.Instances.URL. It also sets
 * toggleWeixin and shows the player's Melting currency amount. The button handlers close this
 * panel and jump to the shop, save the poster through TakePhoto, open SpreadDetail, or send
 * ShareGame to the server.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Util;
using GameSystem;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI{
	public class UIBinderSpreadShare : UIBinder {
		/// <summary>
		/// Public flags. Only toggleWeixin is set here, to true in OnStart.
		/// </summary>
		public bool toggleWeixin;
		public bool toggleWeixinCircle;
		public bool toggleQQ;
		public bool toggleSina;
        #region Property
        string _qrCode { set { onUpdateNetImg(1, value); } }
        string _sharePoint { set { onUpdateTxt(3, value); } }
        string _content { set { onUpdateTxt(2, value); } }
        #endregion

        /// <summary>
        /// UIBinderSpreadShare Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderSpreadShare(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        /// <summary>
        /// This event will be called after controller start.
        /// You can send data(info) to UIBinder or request controller.
        /// </summary>
        public override void OnStart()
        {
			base.OnStart();
            onUpdateTxt(5, DataParserHelper.getMessage((int)LocalText.Title_Spread_FriendsGain500MeltStone));
            onUpdateTxt(9,DataParserHelper.getMessage((int)LocalText.Title_Spread_ImmediatelyGainMeltingStone));
            onUpdateTxt(12,  DataParserHelper.getMessage((int)LocalText.Title_Spread_HowGainMeltingStone));
            onUpdateTxt(13, DataParserHelper.getMessage((int)LocalText.Title_Spread_FriendsGain200diamonds));
            onUpdateTxt(14, DataParserHelper.getMessage((int)LocalText.Title_Spread_ImmediatelyGainDias));
            onUpdateTxt(15, DataParserHelper.getMessage((int)LocalText.Title_Spread_HowGainDias));
            onUpdateName(6, DataParserHelper.getMessage((int)LocalText.Button_Spread_CopyLink));
            onUpdateName(7, DataParserHelper.getMessage((int)LocalText.Button_Spread_SendWeibo));
            onUpdateName(8, DataParserHelper.getMessage((int)LocalText.Button_Spread_SaveQrCode));
            onUpdateName(10, DataParserHelper.getMessage((int)LocalText.Button_Spread_GainMeltStone));
            onUpdateName(11, DataParserHelper.getMessage((int)LocalText.Button_Spread_Detail));
            _qrCode = "http://qr.topscan.com/api.php?text=" + SpreadManager.Instances.URL;
            toggleWeixin = true;
            int shareValue = 0;
            // If there is no Melting currency entry, the amount stays 0. Otherwise the currency is
            // looked up again and its Value is used.
            Currency value = CurrencyManager.Instance.GetCurrency(CurrencyType.Melting);
            if (value != null)
                shareValue = CurrencyManager.Instance.GetCurrency(CurrencyType.Melting).Value;
            string sShareValue = DataParserHelper.getMessage((int)LocalText.Title_Spread_HasGainMeltingStoneAccount);
            // %num% becomes the amount, for example "0" when the currency entry is missing.
            sShareValue = sShareValue.Replace("%num%", shareValue.ToString());
            _sharePoint = sShareValue;
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        public void OnGetShareGiftButton()
        {
            // Closes the panel by panel type rather than by insID. It then stores ShopType.JiFeng
            // under Jump_ShopTypeID before RMBShop is loaded, so the entry is already set when
            // that panel loads.
            UIHub.instance.CloseUI(UIPanelType.SpreadShare);
            TD.val["Jump_ShopTypeID"] = (int)ShopType.JiFeng;
            UIHub.instance.LoadUI(UIPanelType.RMBShop);
        }
        public void OnSavePostButton()
        {
            TakePhoto.instance.OnSave();
        }
        public void OnCopyLinkButton()
        {
        }
        public void OnDetailButton()
        {
            UIHub.instance.LoadUI(UIPanelType.SpreadDetail);
        }
        public void OnShareToFriendsButton()
        {
            Protocol_activity.ShareGame();
        }
	}
}
