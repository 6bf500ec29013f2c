/*
 * Shows a gift received from a friend, with buttons to claim it and to send one back. The gift
 * type comes from which timestamp string is non-empty. Normal only means a normal gift, diamond
 * only means a diamond gift, and both or neither matches no branch. OnStart sets the flags and
 * registers the UIFeatureNew key "20_<id>_<type>" under category 7, which OnEnd removes. The two
 * clicks send type 1 or 2 requests. UpdateReceivedStatus and UpdateSendStatus re-read the flags
 * after a zero result code.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;
using GameSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemReceivedGift : UIBinder
    {
        #region Define

        private const int UIDi_InvitePlayerInfo = 1;
        private const int Group_ReturnTip = 2;
        private const int Group_ReceiveTip = 3;
        private const int Group_NormalGiftHaveReceived = 4;
        private const int Group_DiamondGiftHaveReceived = 5;
        private const int Group_ReturnBtn = 6;
        private const int Group_HaveReceivedImg = 8;
        private const int Group_HaveReturnImg = 9;

        #endregion

        #region Field

        /// <summary>
        /// These three flags back the properties below; the IsReceived setter reads _IsNormalGift,
        /// so the gift type must be set before the received state.
        /// </summary>
        private bool _IsReceived;
        private bool _HaveReturn;
        private bool _IsNormalGift;

        private friends_info _friendInfo;

        /// <summary>
        /// Starts empty and stays empty when neither gift-type branch in OnStart matches.
        /// </summary>
        private string _RecieveGiftKey = string.Empty;
        #endregion

        #region Property

        /// <summary>
        /// True shows the "received" image and hides both claim buttons. False hides the image and
        /// shows only the claim button for the current gift type, which is why IsNormalGift is
        /// assigned first in OnStart.
        /// </summary>
        private bool IsReceived
        {
            get { return _IsReceived; }

            set
            {
                _IsReceived = value;
                if (_IsReceived == true)
                {
                    onUpdateState(Group_HaveReceivedImg, UIStateType.Show);
                    onUpdateState(Group_NormalGiftHaveReceived, UIStateType.Hide);
                    onUpdateState(Group_DiamondGiftHaveReceived, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(Group_HaveReceivedImg, UIStateType.Hide);

                    if (_IsNormalGift == true)
                    {
                        onUpdateState(Group_NormalGiftHaveReceived, UIStateType.Show);
                    }
                    else
                    {
                        onUpdateState(Group_DiamondGiftHaveReceived, UIStateType.Show);
                    }
                }
            }
        }

        /// <summary>
        /// True shows the "returned" image and hides the return button; false does the reverse.
        /// </summary>
        private bool HaveReturn
        {
            get { return _HaveReturn; }

            set
            {
                _HaveReturn = value;
                if (_HaveReturn == true)
                {
                    onUpdateState(Group_HaveReturnImg, UIStateType.Show);
                    onUpdateState(Group_ReturnBtn, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(Group_HaveReturnImg, UIStateType.Hide);
                    onUpdateState(Group_ReturnBtn, UIStateType.Show);
                }
            }
        }

        /// <summary>
        /// Shows the claim button that fits the gift type and hides the other one.
        /// </summary>
        private bool IsNormalGift
        {
            get { return _IsNormalGift; }

            set
            {
                _IsNormalGift = value;
                if (_IsNormalGift == true)
                {
                    onUpdateState(Group_NormalGiftHaveReceived, UIStateType.Show);
                    onUpdateState(Group_DiamondGiftHaveReceived, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(Group_NormalGiftHaveReceived, UIStateType.Hide);
                    onUpdateState(Group_DiamondGiftHaveReceived, UIStateType.Show);
                }
            }
        }

        #endregion

        #region Constructor

        public UIBinderItemReceivedGift(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        #endregion

        #region Method

        public override void OnStart(object info)
        {
            base.OnStart(info);
            _friendInfo = info as friends_info;
            // Both claim buttons get the same label; only one is visible at a time.
            onUpdateName(Group_DiamondGiftHaveReceived, DataParserHelper.getMessage(4255));
            onUpdateName(Group_NormalGiftHaveReceived, DataParserHelper.getMessage(4255));
            onUpdateName(Group_ReturnBtn, DataParserHelper.getMessage(4254));
            onUpdateTxt(Group_ReceiveTip, DataParserHelper.getMessage(4253));
            onUpdateTxt(Group_ReturnTip, DataParserHelper.getMessage(4252));

            // The sender's character is looked up by my_character_id, and the lookup throws if it
            // is missing; the VIP checks in ClickReceivedGift use target_character_id instead.
            onUpdateSonItem<character_info>(UIDi_InvitePlayerInfo, DataStorage.Instance.dict_character_info[_friendInfo.my_character_id]);
            // Defaults to the diamond layout, so the diamond branch below does not need to set the
            // type again.
            IsNormalGift = false;
            // Normal-gift case: only the normal timestamp is set.
            if (_friendInfo.send_normal_gift_time != string.Empty && _friendInfo.send_diamond_gift_time == string.Empty)
            {
                IsNormalGift = true;
                IsReceived = UIFeatureFriend.CheckReceiveNormalGift(_friendInfo.my_character_id);
                HaveReturn = UIFeatureFriend.CheckSendNormalGift(_friendInfo.my_character_id);

                // For example, sender 77 with a normal gift gives "20_77_1".
                _RecieveGiftKey = "20_" + _friendInfo.my_character_id.ToString() + "_1";
            }

            // Diamond-gift case: only the diamond timestamp is set; it cannot overlap the case
            // above.
            if (_friendInfo.send_normal_gift_time == string.Empty && _friendInfo.send_diamond_gift_time != string.Empty)
            {
                IsReceived = UIFeatureFriend.CheckReceiveDiamondGift(_friendInfo.my_character_id);
                HaveReturn = UIFeatureFriend.CheckSendDiamondGift(_friendInfo.my_character_id);

                _RecieveGiftKey = "20_" + _friendInfo.my_character_id.ToString() + "_2";
            }

            // Registered under category 7; if neither case matched, the empty default key is what
            // gets registered.
            UIFeatureNew.instance.Add(_RecieveGiftKey, this.insID, 7, false);
        }

        /// <summary>
        /// Claims the gift when a receive count is left for its type; otherwise it shows the same
        /// tip and fail sound as the send paths.
        /// </summary>
        public void ClickReceivedGift()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (_friendInfo.send_normal_gift_time != string.Empty && _friendInfo.send_diamond_gift_time == string.Empty)
            {
                if (UIFeatureFriend.GetLeftReceiveNormalGiftTime() > 0)
                {
                    // Yields one of 10, 11, 20 or 21: the tens digit is the gift type, and the
                    // units digit is 1 when target_character_id is VIP.
                    if (UIFeatureChara.IsVip(_friendInfo.target_character_id))
                    {
                        TD.val["FriendReceiveGift"] = 11;
                    }
                    else
                    {
                        TD.val["FriendReceiveGift"] = 10;
                    }
                    // The second argument is the gift type, 1 here and 2 in the diamond branch;
                    // the request is keyed by my_character_id.
                    Protocol_utility.FriendReceiveGift(_friendInfo.my_character_id, 1);
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_RECEIVE_GIFT);
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                }
            }

            // This is a separate if rather than an else, but the two conditions cannot both hold,
            // so at most one branch runs per click.
            if (_friendInfo.send_normal_gift_time == string.Empty && _friendInfo.send_diamond_gift_time != string.Empty)
            {
                if (UIFeatureFriend.GetLeftReceiveDiamondGiftTime() > 0)
                {
                    if (UIFeatureChara.IsVip(_friendInfo.target_character_id))
                    {
                        TD.val["FriendReceiveGift"] = 21;
                    }
                    else
                    {
                        TD.val["FriendReceiveGift"] = 20;
                    }
                    Protocol_utility.FriendReceiveGift(_friendInfo.my_character_id, 2);
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_RECEIVE_GIFT);
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                }
            }
        }

        /// <summary>
        /// Sends a gift back of the same type as the one received. It follows the same checks as
        /// UIBinderItemFriend's send flows, but the target is my_character_id.
        /// </summary>
        public void ClickInReturn()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (_friendInfo.send_normal_gift_time != string.Empty && _friendInfo.send_diamond_gift_time == string.Empty)
            {
                if (UIFeatureFriend.GetLeftSendNormalGiftTime() > 0)
                {
                    TD.val["FriendSendGift"] = 1;
                    Protocol_utility.FriendSendGift(_friendInfo.my_character_id, 1);
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_HELLO);
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                }
            }

            if (_friendInfo.send_normal_gift_time == string.Empty && _friendInfo.send_diamond_gift_time != string.Empty)
            {
                if (UIFeatureFriend.GetLeftSendDiamondGiftTime() > 0)
                {
                    // The same >= balance test as the friend row: a stack equal to the price is
                    // enough.
                    if (PlayerManager.Instance.CurrencyMgr.GetCurrency(CurrencyType.Diamond).Stack >= PrototypeStorage.Instance.s_friend_gift_setting.diamond_price)
                    {
                        float giftMoney = PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_friend_money;
                        float giftRelationPoint = PrototypeStorage.Instance.s_friend_gift_setting.diamond_gift_relationship_point;
                        if (UIFeatureChara.IsVip(PlayerManager.Instance.PlayerUID))
                        {
                            giftMoney *= PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                            giftRelationPoint *= PrototypeStorage.Instance.s_friend_setting.vip_gift_rate;
                        }
                        string diamondGiftDialogDes = DataParserHelper.getMessage(4247);

                        // The diamond send happens only inside the Confirm callback; Cancel plays
                        // a touch sound and sends nothing.
                        UIHub.instance.LoadCheckCostDialogUI(
                            DataParserHelper.getMessage(4473),
                            UIFeatureCommon.GetItemIcon(2),
                            PrototypeStorage.Instance.s_friend_gift_setting.diamond_price,
                            diamondGiftDialogDes,
                            new Dictionary<UIEnum_CheckDlgBtnType, string>()
                            {
                         { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                         { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}
                            },
                            (btn) =>
                            {
                                AudioManager.Instance.Skip_Default_Button_Sound = true;
                                if (btn == UIEnum_CheckDlgBtnType.Confirm)
                                {
                                    // Records send type 2 in the shared key before the request, as
                                    // the normal branch above records 1.
                                    TD.val["FriendSendGift"] = 2;
                                    Protocol_utility.FriendSendGift(_friendInfo.my_character_id, 2);
                                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_SEND_GIFT);
                                }
                                else
                                {
                                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                                }
                            });
                    }
                    else
                    {
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                        // Here the fail sound plays before CheckCostMoneyEnough is called, which
                        // is the reverse of the order in UIBinderItemFriend.
                        UIFeatureCommon.CheckCostMoneyEnough(2, PrototypeStorage.Instance.s_friend_gift_setting.diamond_price);
                    }
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                }
            }
        }

        /// <summary>
        /// On a zero code, re-reads the received state for whichever gift type applies; with no
        /// matching type, nothing changes.
        /// </summary>
        public void UpdateReceivedStatus(int errorCode)
        {
            if (errorCode != 0)
                return;

            if (_friendInfo.send_normal_gift_time != string.Empty && _friendInfo.send_diamond_gift_time == string.Empty)
            {
                IsReceived = UIFeatureFriend.CheckReceiveNormalGift(_friendInfo.my_character_id);
            }

            if (_friendInfo.send_normal_gift_time == string.Empty && _friendInfo.send_diamond_gift_time != string.Empty)
            {
                IsReceived = UIFeatureFriend.CheckReceiveDiamondGift(_friendInfo.my_character_id);
            }
        }

        public void UpdateSendStatus(int errorCode)
        {
            if (errorCode != 0)
                return;

            // Sets HaveReturn from the diamond check first. A matching gift type below then
            // overrides it, and if no type matches, this value stays.
            HaveReturn = UIFeatureFriend.CheckSendDiamondGift(_friendInfo.my_character_id);

            if (_friendInfo.send_normal_gift_time != string.Empty && _friendInfo.send_diamond_gift_time == string.Empty)
            {
                HaveReturn = UIFeatureFriend.CheckSendNormalGift(_friendInfo.my_character_id);
            }

            if (_friendInfo.send_normal_gift_time == string.Empty && _friendInfo.send_diamond_gift_time != string.Empty)
            {
                HaveReturn = UIFeatureFriend.CheckSendDiamondGift(_friendInfo.my_character_id);
            }
        }

        /// <summary>
        /// Removes the key that OnStart registered, using the same insID and category 7.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_RecieveGiftKey, this.insID, 7, false);
        }
        #endregion
    }
}
