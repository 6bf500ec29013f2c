/*
 * Drives the main friends panel: five tabs (friend list, received gifts, an empty index 2,
 * friendship strength with pet help, and friend applications), plus a delete mode and pop-up tips
 * after sending or receiving gifts. SelectTab hides every tab panel and then fills and shows the
 * chosen one, while the public Update… methods take an errorCode, do nothing on a nonzero code
 * (except the apply list, which re-requests) and rebind lists and counters. Private setter-only
 * properties format text and push it straight to UI ids. Selections for deletion live in the
 * shared GameSetting.current_delete_friendid_list, which the delete-row items fill and
 * DeleteFriend sends.
 */
using System;
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module;
using WelriLix.Module.UI;
using WelriLix.Module.Effect;
using WelriLix.Module.Data;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderFriendMain : UIBinder
    {

        private bool _HavePetToHelp;
        /// <summary>
        /// Builds the "friends / capacity" line from message 4114, e.g. 12 friends with friend_max
        /// 50 fills %num1% with 12 and %num2% with 50, then writes it to text 13.
        /// </summary>
        private int _MyFriendCount
        {
            set
            {
                string _str = DataParserHelper.getMessage(4114);
                _str = _str.Replace("%num1%", value.ToString());
                _str = _str.Replace("%num2%", PrototypeStorage.Instance.s_friend_setting.friend_max.ToString());
                onUpdateTxt(13, _str);
            }
        }
        private string _FriendSayHelloLeft
        {
            set
            {
                onUpdateTxt(14, value);
            }
        }
        private string _ReceiveGiftLeft
        {
            set
            {
                onUpdateTxt(23, value);
            }
        }
        private string _LeftHelpTime
        {
            set
            {
                onUpdateTxt(26, value);
            }
        }
        private string _FunctionOpenCon
        {
            set
            {
                onUpdateTxt(30, value);
            }
        }
        private string _PetHelp
        {
            set
            {
                onUpdateTxt(33, value);
            }
        }
        /// <summary>
        /// Keeps the field and the UI together: with a pet, label 38 gets message 4115 and element
        /// 36 is shown; without, label 38 gets message 4116 and 36 is hidden.
        /// </summary>
        private bool HavePetToHelp
        {
            get { return _HavePetToHelp; }
            set
            {
                _HavePetToHelp = value;
                if (_HavePetToHelp)
                {
                    onUpdateName(38, DataParserHelper.getMessage(4115));
                    onUpdateState(36, UIStateType.Show);
                }
                else
                {
                    onUpdateName(38, DataParserHelper.getMessage(4116));
                    onUpdateState(36, UIStateType.Hide);
                }
            }
        }
        private bool _PetHelpIsLocked;
        /// <summary>
        /// Switches which of elements 34 and 35 is visible; exactly one of the two is shown at any
        /// time.
        /// </summary>
        private bool PetHelpIsLocked
        {
            get { return _PetHelpIsLocked; }
            set
            {
                _PetHelpIsLocked = value;
                if (_PetHelpIsLocked)
                {
                    onUpdateState(34, UIStateType.Hide);
                    onUpdateState(35, UIStateType.Show);

                }
                else
                {
                    onUpdateState(34, UIStateType.Show);
                    onUpdateState(35, UIStateType.Hide);
                }
            }
        }
        private string _ComeFrom
        {
            set
            {
                onUpdateTxt(42, value);
            }
        }
        private string _FriendCoin
        {
            set
            {
                onUpdateTxt(15, value);
            }
        }
        private string _FriendShipStrengthDes
        {
            set
            {
                onUpdateTxt(45, value);
            }
        }
        private string _FightStrength
        {
            set
            {
                onUpdateTxt(32, value);
            }
        }

        private bool _IsInDeleteFriendUI;
        /// <summary>
        /// Swaps between the normal friend list (panel 11 and button 52) and the delete panel 18,
        /// so the two views are never shown together.
        /// </summary>
        private bool IsInDeleteFriendUI
        {
            get { return _IsInDeleteFriendUI; }
            set
            {
                _IsInDeleteFriendUI = value;
                if (_IsInDeleteFriendUI)
                {
                    onUpdateState(18, UIStateType.Show);
                    onUpdateState(11, UIStateType.Hide);
                    onUpdateState(52, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(11, UIStateType.Show);
                    onUpdateState(52, UIStateType.Show);
                    onUpdateState(18, UIStateType.Hide);
                }
            }
        }
        private string _AcceptAll
        {
            set
            {
                onUpdateTxt(48, value);
            }
        }
        private string _RefuseAll
        {
            set
            {
                onUpdateTxt(49, value);
            }
        }

        /// <summary>
        /// Filled only by UpdateMyFriendLst; ShowDeleteFriendUI and UpdateDeleteFriendLst read it,
        /// so a friend list must have been loaded first.
        /// </summary>
        List<character_info> myFriendList;

        List<friends_info> myFriendGiftList;

        /// <summary>
        /// Stays null until UpdateFriendApplyLst succeeds; the accept-all and refuse-all methods
        /// read its Count.
        /// </summary>
        List<friends_info> myFriendApplyList;

        List<friends_help_info> myFriendHelpList;

        List<friends_info> myFriendshipStrengthList;

        /// <summary>
        /// Used both as the new-badge key for received gifts and as the key for their unread tip
        /// count.
        /// </summary>
        string _RecciveGiftNewKey = "1023";
        string _FriendApplyNewKey = "1021";
        /// <summary>
        /// Set when the apply tab is opened and reset in OnStart, so the apply notice is only
        /// marked read after the player has actually viewed that tab during this opening of the
        /// panel.
        /// </summary>
        bool _HaveLookedApplyTab;
        bool _HaveLookedReceieveGiftTab;

        /// <summary>
        /// Starts at -1 so that the first SelectTab call, for any index, always runs instead of
        /// being skipped as a repeat.
        /// </summary>
        int tab_index = -1;
        public UIBinderFriendMain(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();

            // Registers elements 50 and 51 of this instance with the feature-unlock helper for
            // feature 39.
            UIFeatureUnlock.Add(39, insID, 50, 51, -1);

            onUpdateName(52, DataParserHelper.getMessage(4314));
            onUpdateName(53, DataParserHelper.getMessage(4314));

            _HaveLookedApplyTab = false;
            _HaveLookedReceieveGiftTab = false;
            // UINew
            UIFeatureNew.instance.Add(_RecciveGiftNewKey, insID, 3, false);
            UIFeatureNew.instance.Add(_RecciveGiftNewKey, insID, 4, true);
            UIFeatureNew.instance.Add(_FriendApplyNewKey, insID, 2, false);
            UIFeatureNew.instance.Add(_FriendApplyNewKey, insID, 5, true);
            // Sizes the number badges to the current unread tip counts for gifts and applications.
            UIFeatureCommon.ReSizeNumberBg(insID, 3, UIFeatureTips.getTipsValue(_RecciveGiftNewKey));
            UIFeatureCommon.ReSizeNumberBg(insID, 2, UIFeatureTips.getTipsValue(_FriendApplyNewKey));

            onUpdateName(16, DataParserHelper.getMessage(4117));
            onUpdateName(17, DataParserHelper.getMessage(4118));
            onUpdateName(20, DataParserHelper.getMessage(4119));
            onUpdateName(27, DataParserHelper.getMessage(4120));


            onUpdateTxt(55, DataParserHelper.getMessage(10027));
            onUpdateTxt(57, DataParserHelper.getMessage(10028));
            onUpdateTxt(59, DataParserHelper.getMessage(10029));

            // Text 30 belongs to the panel shown when the strength list is empty; it states the
            // unlock threshold relationship_point_lv1.
            string _str = DataParserHelper.getMessage(4121);
            _str = _str.Replace("%num%", PrototypeStorage.Instance.s_friend_setting.relationship_point_lv1.ToString());
            _FunctionOpenCon = _str;

            _PetHelp = DataParserHelper.getMessage(4122);

            // The five tab labels are given to group 1, which starts on index 0, and are also
            // written to texts 6 to 10.
            onUpdateGroupNames(1, new List<string>() 
            {
                DataParserHelper.getMessage(4123),
                DataParserHelper.getMessage(4124),
                DataParserHelper.getMessage(4125),
                DataParserHelper.getMessage(4126),
                DataParserHelper.getMessage(4127),
            });

            onUpdateGroupIdx(1, 0);

            onUpdateTxt(6, DataParserHelper.getMessage(4123));
            onUpdateTxt(7, DataParserHelper.getMessage(4124));
            onUpdateTxt(8, DataParserHelper.getMessage(4125));
            onUpdateTxt(9, DataParserHelper.getMessage(4126));
            onUpdateTxt(10, DataParserHelper.getMessage(4127));

            _ComeFrom = DataParserHelper.getMessage(4128);
            _FriendShipStrengthDes = DataParserHelper.getMessage(4129);
            _FightStrength = DataParserHelper.getMessage(4130);

            _AcceptAll = DataParserHelper.getMessage(4131);
            _RefuseAll = DataParserHelper.getMessage(4132);

            string _additionalUnlockContidion = DataParserHelper.getMessage(4133);
            // 好友互助
            onUpdateTxt(41, DataParserHelper.getMessage(4257));
            // When no unlock record exists for "41", text 39 keeps whatever it had.
            SystemUnlockStatus petHelpStatus = SystemUnlockManager.GetUnlock("41");
            if (petHelpStatus != null)
                onUpdateTxt(39, petHelpStatus.locked_text);

            // 情义交换
            string lockedText = DataParserHelper.getMessage(4256);
            lockedText = lockedText.Replace("%num%", PrototypeStorage.Instance.s_friend_setting.relationship_point_lv3.ToString());
            onUpdateTxt(40, lockedText);

            // Sets the initial pet-help state through the setter, so label 38 and element 36 start
            // in the no-pet state.
            HavePetToHelp = false;
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Repeated clicks on the current tab are ignored. Otherwise all six tab panels (11, 18,
        /// 21, 24, 28, 46) are hidden first, then only the chosen one is filled and shown. Leaving
        /// a tab marks the other tabs' notices read when they were viewed earlier.
        /// </summary>
        public void SelectTab(int index)
        {
            if (tab_index == index) return;
            tab_index = index;
            onUpdateState(11, UIStateType.Hide);
            onUpdateState(18, UIStateType.Hide);
            onUpdateState(21, UIStateType.Hide);
            onUpdateState(24, UIStateType.Hide);
            onUpdateState(28, UIStateType.Hide);
            onUpdateState(46, UIStateType.Hide);

            switch (index)
            {
                case 0:
                    // Returning to the list tab always leaves delete mode. This branch only sends
                    // the friend-list request; the list itself is not bound here.
                    IsInDeleteFriendUI = false;
                    ReadFriendApplyNotice();
                    ReadFriendSendGiftNotice();
                    Protocol_utility.FriendGetMyFriends();
                    onUpdateState(11, UIStateType.Show);
                    break;
                case 1:
                    _HaveLookedReceieveGiftTab = true;
                    UpdateReceiveGiftLst();
                    ReadFriendApplyNotice();
                    onUpdateState(21, UIStateType.Show);
                    break;
                case 2:
                    break;
                case 3:
                    UpdateFriendShipStrengthLst();
                    ReadFriendSendGiftNotice();
                    ReadFriendApplyNotice();
                    onUpdateState(28, UIStateType.Show);
                    break;
                case 4:
                    // The flag is set here but the apply notice is not marked read until the
                    // player leaves this tab or the panel closes.
                    _HaveLookedApplyTab = true;
                    ReadFriendSendGiftNotice();
                    Protocol_utility.FriendGetApplyList();
                    onUpdateState(46, UIStateType.Show);
                    break;



            }
        }

        /// <summary>
        /// Sends the tips-read message 19 only when the apply tab was viewed and the unread count
        /// is above zero, so an already-read or never-viewed notice sends nothing.
        /// </summary>
        public void ReadFriendApplyNotice()
        {
            if (_HaveLookedApplyTab)
            {
                if (UIFeatureTips.getTipsValue(_FriendApplyNewKey) > 0)
                {
                    Protocol_character.TipsRead(19, string.Empty);
                }
            }
        }

        /// <summary>
        /// Same rule as ReadFriendApplyNotice, for the received-gift tab and tips-read message 20.
        /// </summary>
        public void ReadFriendSendGiftNotice()
        {
            if (_HaveLookedReceieveGiftTab)
            {
                if (UIFeatureTips.getTipsValue(_RecciveGiftNewKey) > 0)
                {
                    Protocol_character.TipsRead(20, string.Empty);
                }
            }
        }

        /// <summary>
        /// On success it replaces myFriendList, updates the count line, the remaining send-gift
        /// counts (message 4134, normal then diamond) and the friend coin line, and binds list 12.
        /// Element 54 is shown only when the list is empty.
        /// </summary>
        public void UpdateMyFriendLst(int errorCode)
        {
            if (errorCode != 0) return;

            myFriendList = UIFeatureFriend.GetMyFriendCharaInfoLst();

            _MyFriendCount = myFriendList.Count;

            string _str = DataParserHelper.getMessage(4134);
            _str = _str.Replace("%num1%", UIFeatureFriend.GetLeftSendNormalGiftTime().ToString());
            _str = _str.Replace("%num2%", UIFeatureFriend.GetLeftSendDiamondGiftTime().ToString());
            _FriendSayHelloLeft = _str;

            UpdateFriendCoin();

            onUpdateLst(12, myFriendList);

            onUpdateState_ShowOrHide(54, myFriendList.Count == 0);
        }

        public void UpdateFriendCoin()
        {
            string _str = DataParserHelper.getMessage(4141);
            _str = _str.Replace("%num%", DataStorage.Instance.my_character_info.friend_money.ToString());
            _FriendCoin = _str;
        }

        /// <summary>
        /// Reads the gift list locally and binds list 22; the remaining receive counts fill message
        /// 4135. Element 56 is shown only for an empty list.
        /// </summary>
        public void UpdateReceiveGiftLst()
        {
            myFriendGiftList = UIFeatureFriend.GetMyFriendGiftLst();

            string _str = DataParserHelper.getMessage(4135);
            _str = _str.Replace("%num1%", UIFeatureFriend.GetLeftReceiveNormalGiftTime().ToString());
            _str = _str.Replace("%num2%", UIFeatureFriend.GetLeftReceiveDiamondGiftTime().ToString());
            _ReceiveGiftLeft = _str;

            onUpdateLst(22, myFriendGiftList);

            onUpdateState_ShowOrHide(56, myFriendGiftList.Count == 0);
        }

        /// <summary>
        /// Fills the remaining normal and diamond help counts into message 4136 and binds the help
        /// list to 25.
        /// </summary>
        public void UpdateMyHelpLst()
        {
            string _str = DataParserHelper.getMessage(4136);
            _str = _str.Replace("%num1%", UIFeatureFriend.GetLeftNormalHelpTime().ToString());
            _str = _str.Replace("%num2%", UIFeatureFriend.GetLeftDiamondHelpTime().ToString());
            _LeftHelpTime = _str;

            myFriendHelpList = UIFeatureFriend.GetMyHelpLst();

            // Binds myFriendHelpList.
            onUpdateLst(25, myFriendHelpList);
        }

        /// <summary>
        /// A non-empty list hides the explanatory panel 30 and binds list 31. An empty list shows
        /// 30 and hides 31 without binding, so list 31 keeps its old content while hidden. It
        /// finishes by refreshing the pet slot.
        /// </summary>
        public void UpdateFriendShipStrengthLst()
        {
            myFriendshipStrengthList = UIFeatureFriend.GetMyFriendStrengthLst();

            if (myFriendshipStrengthList.Count > 0)
            {
                onUpdateState(30, UIStateType.Hide);
                onUpdateState(31, UIStateType.Show);

                onUpdateLst(31, myFriendshipStrengthList);
            }
            else
            {
                onUpdateState(30, UIStateType.Show);
                onUpdateState(31, UIStateType.Hide);
            }

            PetHelpIsLocked = UIFeatureFriend.CanUseFriendPet();

            HavePetToHelp = UIFeatureFriend.CheckHaveFriendPet();

            UpdateFriendPetToSlot(0);
        }

        /// <summary>
        /// Re-reads the pet state, and when a pet is in use binds its info to item 37. The owner's
        /// avatar and name come from dict_character_info by friend_id; if that id is missing, image
        /// 42 and text 43 keep their previous values.
        /// </summary>
        public void UpdateFriendPetToSlot(int errorCode)
        {
            if (errorCode != 0) return;

            PetHelpIsLocked = UIFeatureFriend.CanUseFriendPet();

            HavePetToHelp = UIFeatureFriend.CheckHaveFriendPet();

            if (HavePetToHelp)
            {
                pet_info _petInfo = UIFeatureFriend.GetUsedFriendPetInfo();

                onUpdateSonItem<pet_info>(37, _petInfo);

                if (DataStorage.Instance.dict_character_info.ContainsKey(_petInfo.friend_id))
                {
                    onUpdateImg(42, DataStorage.Instance.dict_character_info[_petInfo.friend_id].avatar);
                    onUpdateTxt(43, DataStorage.Instance.dict_character_info[_petInfo.friend_id].name);
                }
            }
        }

        /// <summary>
        /// A nonzero errorCode sends the apply-list request again and returns, so every failed
        /// reply triggers another request. On success, list 47 is bound and element 58 is shown
        /// only when there are no applications.
        /// </summary>
        public void UpdateFriendApplyLst(int errorCode)
        {
            if (errorCode != 0)
            {
                Protocol_utility.FriendGetApplyList();
                return;
            }

            myFriendApplyList = UIFeatureFriend.GetFriendApplyList();

            onUpdateLst(47, myFriendApplyList);

            onUpdateState_ShowOrHide(58, myFriendApplyList.Count == 0);
        }

        /// <summary>
        /// Enters delete mode and binds list 19 with myFriendList sorted by offline time. It needs
        /// UpdateMyFriendLst to have run first.
        /// </summary>
        public void ShowDeleteFriendUI()
        {
            IsInDeleteFriendUI = true;

            onUpdateLst(19, UIFeatureFriend.SortFriendLstOffLineTime(myFriendList));
        }

        /// <summary>
        /// Button 20 is enabled only while at least one friend is selected for deletion.
        /// </summary>
        public void UpdateDeleteBtnStatus()
        {
            if (GameSetting.current_delete_friendid_list.Count > 0)
            {
                onUpdateState(20, UIStateType.Enable);
            }
            else
            {
                onUpdateState(20, UIStateType.Disable);
            }
        }

        /// <summary>
        /// After a successful delete the selection is cleared first, the friend list is rebuilt
        /// from local data with UpdateMyFriendLst(0), and the delete list is rebound. With the
        /// selection now empty, UpdateDeleteBtnStatus disables button 20.
        /// </summary>
        public void UpdateDeleteFriendLst(int errorCode)
        {
            if (errorCode != 0) return;

            GameSetting.current_delete_friendid_list.Clear();

            UpdateMyFriendLst(0);

            onUpdateLst(19, UIFeatureFriend.SortFriendLstOffLineTime(myFriendList));

            UpdateDeleteBtnStatus();
        }

        /// <summary>
        /// Joins the selected ids with commas and no trailing separator, e.g. [5, 9, 12] becomes
        /// "5,9,12" and a single [5] becomes "5". An empty selection sends nothing.
        /// </summary>
        public void DeleteFriend()
        {
            if (GameSetting.current_delete_friendid_list.Count > 0)
            {
                string _encode = string.Empty;

                if (GameSetting.current_delete_friendid_list.Count == 1) _encode = GameSetting.current_delete_friendid_list[0].ToString();
                else
                {
                    for (int i = 0; i < GameSetting.current_delete_friendid_list.Count - 1; i++)
                    {
                        _encode += GameSetting.current_delete_friendid_list[i] + ",";
                    }
                    _encode += GameSetting.current_delete_friendid_list[GameSetting.current_delete_friendid_list.Count - 1];
                }

                Protocol_utility.FriendDelete(_encode);
            }
        }

        public void GetAllAward()
        {
            Protocol_utility.FriendReceiveAssistIncome(0);
        }

        public void ReplacePet()
        {
        }

        public void HideDeleteFriendUI()
        {
            IsInDeleteFriendUI = false;
        }

        /// <summary>
        /// Sends FriendAccept(0, 0) and clears dict_friends_info_arr only when at least one
        /// application is listed.
        /// </summary>
        public void RefuseAllFriendApply()
        {
            if (myFriendApplyList.Count > 0)
            {
                Protocol_utility.FriendAccept(0, 0);

                DataStorage.Instance.dict_friends_info_arr.Clear();
            }
        }

        /// <summary>
        /// Differs from refuse-all only in the second argument, 1. No request is sent when the list
        /// is empty.
        /// </summary>
        public void AcceptAllFriendApply()
        {
            if (myFriendApplyList.Count > 0)
            {
                Protocol_utility.FriendAccept(0, 1);
            }
        }

        /// <summary>
        /// Writes the flag into TD.val before loading the rule panel, so it is present when that
        /// panel starts.
        /// </summary>
        public void ToFriendShipStrengthDes()
        {
            TD.val["FriendShipStrengthDes_FriendMain"] = 1;
            UIHub.instance.LoadUI(UIPanelType.Rule);
        }

        /// <summary>
        /// Expects object 60 of this panel's holder to carry an Efx_Particle component.
        /// </summary>
        public void ShowGiftAnim()
        {
            UIHub.instance.GetHolder(insID).GetObj(60).GetComponent<Efx_Particle>().Play();
        }

        /// <summary>
        /// Reads and then removes TD.val["FriendSendGift"]: 1 is a normal gift, 2 is a diamond
        /// gift. Rewards are multiplied by vip_gift_rate for VIP players, e.g. 10 coins at rate 1.5
        /// show as 15. Any other value shows no tip but still refreshes the remaining send counts.
        /// </summary>
        public void ShowSendGiftSuccessWindow(int errorCode)
        {
            if (errorCode != 0)
                return;

            UpdateFriendCoin();

            if (TD.val.ContainsKey("FriendSendGift"))
            {
                if ((int)TD.val["FriendSendGift"] == 1)
                {
                    float _friend_money = PrototypeStorage.Instance.s_friend_gift_setting.normal_gift_friend_money;
                    float _relationship_point = PrototypeStorage.Instance.s_friend_gift_setting.normal_gift_relationship_point;

                    if (UIFeatureChara.IsVip(GameSystem.PlayerManager.Instance.PlayerUID))
                    {
                        _friend_money *= PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                        _relationship_point *= PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                    }

                    string _str = DataParserHelper.getMessage(4140);
                    _str = _str.Replace("%num1%", _friend_money.ToString());
                    _str = _str.Replace("%num2%", _relationship_point.ToString());

                    List<string> _gifts = new List<string>();
                    _gifts.Add(DataParserHelper.getMessage(4139));
                    _gifts.Add(_str);
                    UIHudText_ValsChangeTip.instance.Show(_gifts, TextAnchor.MiddleCenter);

                }
                else if ((int)TD.val["FriendSendGift"] == 2)
                {
                    float _friend_money = PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_friend_money;
                    float _relationship_point = PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_relationship_point;

                    if (UIFeatureChara.IsVip(GameSystem.PlayerManager.Instance.PlayerUID))
                    {
                        _friend_money *= PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                        _relationship_point *= PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                    }

                    string _str = DataParserHelper.getMessage(4140);
                    _str = _str.Replace("%num1%", _friend_money.ToString());
                    _str = _str.Replace("%num2%", _relationship_point.ToString());

                    List<string> _gifts = new List<string>();
                    _gifts.Add(DataParserHelper.getMessage(4139));
                    _gifts.Add(_str);
                    // Diamond gifts also delay the tip by 1.7 seconds and play the gift particle
                    // effect.
                    UIHudText_ValsChangeTip.delay = 1.7f;
                    UIHudText_ValsChangeTip.instance.Show(_gifts, TextAnchor.MiddleCenter);
                    ShowGiftAnim();
                }

                // Removing the key means a later reply without a newly set flag shows no tip.
                TD.val.Remove("FriendSendGift");

                string _left = DataParserHelper.getMessage(4134);
                _left = _left.Replace("%num1%", UIFeatureFriend.GetLeftSendNormalGiftTime().ToString());
                _left = _left.Replace("%num2%", UIFeatureFriend.GetLeftSendDiamondGiftTime().ToString());
                _FriendSayHelloLeft = _left;
            }
        }

        /// <summary>
        /// The code in TD.val["FriendReceiveGift"] has a tens digit for the gift kind (1 normal, 2
        /// diamond) and a units digit of 1 when vip_gift_rate applies. For example, 21 shows
        /// diamond rewards times the rate, and 10 shows plain normal rewards. Unknown codes show
        /// nothing.
        /// </summary>
        public void ShowReceiveGiftSuccessWindow(int errorCode)
        {
            if (errorCode != 0)
                return;

            UpdateFriendCoin();

            if (TD.val.ContainsKey("FriendReceiveGift"))
            {
                if ((int)TD.val["FriendReceiveGift"] == 11)
                {
                    float _friend_money = PrototypeStorage.Instance.s_friend_gift_setting.normal_gift_friend_money * PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                    float _relationship_point = PrototypeStorage.Instance.s_friend_gift_setting.normal_gift_relationship_point * PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;

                    string _str = DataParserHelper.getMessage(4140);
                    _str = _str.Replace("%num1%", _friend_money.ToString());
                    _str = _str.Replace("%num2%", _relationship_point.ToString());

                    UIHudText_ValsChangeTip.instance.Show(_str, 400f);

                }
                else if ((int)TD.val["FriendReceiveGift"] == 10)
                {
                    string _str = DataParserHelper.getMessage(4140);
                    _str = _str.Replace("%num1%", PrototypeStorage.Instance.s_friend_gift_setting.normal_gift_friend_money.ToString());
                    _str = _str.Replace("%num2%", PrototypeStorage.Instance.s_friend_gift_setting.normal_gift_relationship_point.ToString());

                    UIHudText_ValsChangeTip.instance.Show(_str, 400f);
                }
                else if ((int)TD.val["FriendReceiveGift"] == 21)
                {
                    float _friend_money = PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_friend_money * PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                    float _relationship_point = PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_relationship_point * PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;

                    string _str = DataParserHelper.getMessage(4140);
                    _str = _str.Replace("%num1%", _friend_money.ToString());
                    _str = _str.Replace("%num2%", _relationship_point.ToString());

                    UIHudText_ValsChangeTip.instance.Show(_str, 400f);

                }
                else if ((int)TD.val["FriendReceiveGift"] == 20)
                {
                    string _str = DataParserHelper.getMessage(4140);
                    _str = _str.Replace("%num1%", PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_friend_money.ToString());
                    _str = _str.Replace("%num2%", PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_relationship_point.ToString());

                    UIHudText_ValsChangeTip.instance.Show(_str, 400f);
                }

                // The key is consumed here and the remaining receive counts (message 4135) are
                // refreshed.
                TD.val.Remove("FriendReceiveGift");


                string _left = DataParserHelper.getMessage(4135);
                _left = _left.Replace("%num1%", UIFeatureFriend.GetLeftReceiveNormalGiftTime().ToString());
                _left = _left.Replace("%num2%", UIFeatureFriend.GetLeftReceiveDiamondGiftTime().ToString());
                _ReceiveGiftLeft = _left;
            }
        }

        /// <summary>
        /// Removes the four badge registrations added in OnStart, then marks viewed notices read,
        /// so closing the panel counts as leaving the current tab.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();

            UIFeatureNew.instance.Remove(_RecciveGiftNewKey, insID, 3, false);
            UIFeatureNew.instance.Remove(_RecciveGiftNewKey, insID, 4, true);
            UIFeatureNew.instance.Remove(_FriendApplyNewKey, insID, 2, false);
            UIFeatureNew.instance.Remove(_FriendApplyNewKey, insID, 5, true);

            ReadFriendApplyNotice();
            ReadFriendSendGiftNotice();

        }
    }
}
