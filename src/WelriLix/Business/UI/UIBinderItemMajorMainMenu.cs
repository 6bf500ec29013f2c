/*
 * Drives one button of the main-town menu, chosen by the UIEnum_MajorMenu value passed to OnStart.
 * OnStart stores that value, and SetInfo sets the label and registers the button with
 * UIFeatureUnlock and with UIFeatureNew for this instance. The instance is then handed to
 * UIMainTown. OnEnd removes the same UIFeatureNew registrations with matching key, slot and flag
 * arguments. CheckMainMenu runs the click action for the stored type: it opens a panel, sends read
 * notices or requests first, or shows a not-open dialog. Every method after OnStart depends on
 * menuTyp having been set there.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemMajorMainMenu : UIBinder
    {
        /// <summary>
        /// Set once in OnStart. SetInfo, OnEnd and CheckMainMenu all switch on it.
        /// </summary>
        private UIEnum_MajorMenu menuTyp;
        private Transform hostTrans;
        private UIHolder uigo;
        /// <summary>
        /// Keys passed to UIFeatureNew, and some also to UIFeatureTips. Each key is used with the
        /// same slot number in SetInfo and OnEnd, so changing a key or slot means changing both the
        /// registration and the removal.
        /// </summary>
        private string _MajorMissionKey = "1007";
        private string _MajorSkyTownerKey = "1014";
        private string _MajorRmbShopKey = "1019";
        private string _MajorFriendKey = "1022";
        private string _MajorGuildKey = "1029";
        /// <summary>
        /// Second Guild key. It is registered on slot 6 alongside _MajorGuildKey on slot 5, and
        /// CheckMainMenu also checks it through UIFeatureTips before sending the fund-progress read
        /// notice.
        /// </summary>
        private string _MajorGuildKey1 = "25";
        private string _MajorMapPlunderKey = "1037";
        private string _MajorMailKey = "1003";
        private string _MajorMarketKey = "1038";
        private string _MajorArenaKey = "1040";
        private string _MajorMethingKey = "1046";
        #region Property
        string _icon { set { onUpdateImg(2, value); } }
        /// <summary>
        /// The same label text is written to two UI elements, 1 and 9.
        /// </summary>
        string _name { set { onUpdateTxt(1, value); onUpdateTxt(9, value); } }
        #endregion

        /// <summary>
        /// UIBinderItemMajorMainMenu Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderItemMajorMainMenu(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        /// <summary>
        /// This event will be called after controller start.
        /// You can send data(info) to UIBinder or request controller.
        /// </summary>
        /// <param name="info">The menu type</param>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // The cast requires info to be a boxed UIEnum_MajorMenu. Any other object throws
            // InvalidCastException here, and null throws NullReferenceException.
            menuTyp = (UIEnum_MajorMenu)info;
            // SetInfo runs before the instance is passed to UIMainTown, so the label and
            // registrations are already in place at that point.
            SetInfo();
            UIMainTown.instance.SetUIGo(menuTyp, insID);
        }
        void SetInfo()
        {
            // Each case sets the label, calls UIFeatureUnlock with its own first argument but the
            // same slots 7 and 8, and adds UIFeatureNew keys. A type with no case is left without
            // a label or registrations.
            switch (menuTyp)
            {
                case UIEnum_MajorMenu.Map_Plunder:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Plunder); ;
                    UIFeatureUnlock.Add(13, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorMapPlunderKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Map_Arena:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Arena);
                    UIFeatureUnlock.Add(9, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorArenaKey, insID, 5, false);
                    break;
                // Map_Evil registers an unlock entry but no UIFeatureNew key, so OnEnd has no case
                // for it.
                case UIEnum_MajorMenu.Map_Evil:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Evil);
                    UIFeatureUnlock.Add(11, insID, 7, 8, -1);
                    break;
                case UIEnum_MajorMenu.Map_Tower:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Tower);
                    UIFeatureUnlock.Add(12, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorSkyTownerKey, insID, 5, false);
                    break;
                // Mission and Mail register their key twice, on slot 3 with false and on slot 4
                // with true. The other types use one slot. OnEnd removes both of these
                // registrations.
                case UIEnum_MajorMenu.Mission:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Mission);
                    UIFeatureUnlock.Add(7, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorMissionKey, insID, 3, false);
                    UIFeatureNew.instance.Add(_MajorMissionKey, insID, 4, true);
                    break;
                case UIEnum_MajorMenu.Market:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Market);
                    UIFeatureUnlock.Add(10, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorMarketKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Guild:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Guild);
                    UIFeatureUnlock.Add(8, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorGuildKey, insID, 5, false);
                    UIFeatureNew.instance.Add(_MajorGuildKey1, insID, 6, false);
                    break;
                case UIEnum_MajorMenu.Friend:
                    // The Friend button takes its label from the MainMap_Enemy text.
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Enemy);
                    UIFeatureUnlock.Add(4, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorFriendKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Shop:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Shop);
                    UIFeatureUnlock.Add(5, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorRmbShopKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Mail:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Mail);
                    UIFeatureUnlock.Add(14, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorMailKey, insID, 3, false);
                    UIFeatureNew.instance.Add(_MajorMailKey, insID, 4, true);
                    break;
                case UIEnum_MajorMenu.Melt:
                    _name = DataParserHelper.getMessage((int)LocalText.MainMap_Melt); ;
                    UIFeatureUnlock.Add(6, insID, 7, 8, -1);
                    UIFeatureNew.instance.Add(_MajorMethingKey, insID, 5, false);
                    break;
            }
        }
        public override void OnEnd()
        {
            base.OnEnd();
            switch (menuTyp)
            {
                case UIEnum_MajorMenu.Map_Plunder:
                    UIFeatureNew.instance.Remove(_MajorMapPlunderKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Map_Arena:
                    UIFeatureNew.instance.Remove(_MajorArenaKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Map_Tower:
                    UIFeatureNew.instance.Remove(_MajorSkyTownerKey, insID, 5, false);
                    break;                
                case UIEnum_MajorMenu.Mission:
                    UIFeatureNew.instance.Remove(_MajorMissionKey, insID, 3, false);
                    UIFeatureNew.instance.Remove(_MajorMissionKey, insID, 4, true);
                    break;
                case UIEnum_MajorMenu.Market:
                    UIFeatureNew.instance.Remove(_MajorMarketKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Guild:
                    UIFeatureNew.instance.Remove(_MajorGuildKey, insID, 5, false);
                    UIFeatureNew.instance.Remove(_MajorGuildKey1, insID, 6, false);
                    break;
                case UIEnum_MajorMenu.Friend:
                    UIFeatureNew.instance.Remove(_MajorFriendKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Shop:
                    UIFeatureNew.instance.Remove(_MajorRmbShopKey, insID, 5, false);
                    break;
                case UIEnum_MajorMenu.Mail:
                    UIFeatureNew.instance.Remove(_MajorMailKey, insID, 3, false);
                    UIFeatureNew.instance.Remove(_MajorMailKey, insID, 4, true);
                    break;
                case UIEnum_MajorMenu.Melt:
                    UIFeatureNew.instance.Remove(_MajorMethingKey, insID, 5, false);
                    break;
            }
        }
        public void CheckMainMenu()
        {
            // Switches on the int value of menuTyp and compares it with each enum value cast to
            // int, so the result is the same as a plain enum switch.
            switch ((int)menuTyp)
            {
                // Map_Evil and Map_Plunder open no panel. Both show the same notify dialog with a
                // single confirm button and a null callback.
                case (int)UIEnum_MajorMenu.Map_Evil:
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage((int)LocalText.Tips_Climb_NotOpen)
                        , new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage((int)LocalText.Button_Climb_OK) } }, null);
                    break;
                case (int)UIEnum_MajorMenu.Mission:
                    UIHub.instance.LoadUI(UIPanelType.MissionMain);
                    break;
                case (int)UIEnum_MajorMenu.Map_Plunder:
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage((int)LocalText.Tips_Climb_NotOpen)
                        , new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage((int)LocalText.Button_Climb_OK) } }, null);
                    break;
                case (int)UIEnum_MajorMenu.Map_Tower:
                    UIHub.instance.LoadUI(UIPanelType.TowerMain);
                    break;
                case (int)UIEnum_MajorMenu.Map_Arena:
                    // The read notice is sent only when UIFeatureTips reports a value above zero
                    // for the key. With no pending tip, only the panel is loaded.
                    if (UIFeatureTips.getTipsValue("68") > 0)
                        Protocol_character.TipsRead((int)TipsReadType.PlayerHead, string.Empty);
                    UIHub.instance.LoadUI(UIPanelType.Map_ArenaMain);
                    break;
                case (int)UIEnum_MajorMenu.Market:
                    if (UIFeatureTips.getTipsValue("60") > 0)
                        Protocol_character.TipsRead((int)TipsReadType.UnionShopEnergy, string.Empty);
                    // The market refresh request with argument 0 is sent before MarketMain is
                    // loaded.
                    Protocol_utility.MarketRefresh(0);
                    UIHub.instance.LoadUI(UIPanelType.MarketMain);
                    break;
                case (int)UIEnum_MajorMenu.Guild:
                    if (UIFeatureTips.getTipsValue("59") > 0)
                        Protocol_character.TipsRead((int)TipsReadType.Union, string.Empty);
                    // Guild can send up to two read notices, one per tip key. It then opens
                    // GuildMain or GuildNo_Main depending on UIFeatureGuild.HasJoinedGuild.
                    if (UIFeatureTips.getTipsValue(_MajorGuildKey1) > 0)
                        Protocol_character.TipsRead((int)TipsReadType.UnionFundProgress, string.Empty);
                    if (UIFeatureGuild.HasJoinedGuild())
                        UIHub.instance.LoadUI(UIPanelType.GuildMain);
                    else
                        UIHub.instance.LoadUI(UIPanelType.GuildNo_Main);
                    break;
                case (int)UIEnum_MajorMenu.Friend:
                    UIHub.instance.LoadUI(UIPanelType.FriendMain);
                    break;
                case (int)UIEnum_MajorMenu.Shop:
                    UIHub.instance.LoadUI(UIPanelType.RMBShop);
                    break;
                case (int)UIEnum_MajorMenu.Mail:
                    // Mail broadcasts UpdateTipsManager and requests mail with arguments 0 and 20
                    // before MailMain is loaded.
                    UINotifyMgr.Broadcast("UpdateTipsManager", string.Empty);
                    Protocol_utility.GetAllEmail(0, 20);
                    UIHub.instance.LoadUI(UIPanelType.MailMain);
                    break;
                case (int)UIEnum_MajorMenu.Melt:
                    UIHub.instance.LoadUI(UIPanelType.MeltingShop);
                    break;
            }
        }
        private Vector2 GetPopTxtPos(Vector3 goPos)
        {
            Vector3 goTransPos = goPos;
            Vector3 goWPos = UIMainTown.instance.GetComponent<Camera>().WorldToScreenPoint(goTransPos);
            Vector2 goPopPos = new Vector2(goWPos.x, goWPos.y) * UIAdaptScreen.instance.GetScaleValue();
            return goPopPos;
        }
    }
}
