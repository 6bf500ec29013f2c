/*
 * Draws one friend entry that offers two sends to that friend: a free one and a diamond-priced
 * gift. OnStart caches the friend's character_info, fills the labels and price, and sets both
 * "already used" flags from UIFeatureFriend checks. ClickSayHello sends type 1 straight away.
 * ClickSendGift first checks the remaining count and the diamond balance, then sends type 2 only
 * after a confirmation dialog. Both clicks write the sent type into the shared
 * TD.val["FriendSendGift"] before sending. UpdateSendGiftAndSayHelloFlag takes a result code and
 * re-reads both flags when it is zero.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;
using GameSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFriend : UIBinder
    {
        #region Define

        /// <summary>
        /// Slot ids that the base UIBinder update calls (onUpdateState, onUpdateTxt, onUpdateName,
        /// onUpdateSonItem) use to address elements inside this item.
        /// </summary>
        private const int UIDi_InvitePlayerInfo = 1;
        private const int Group_CostNumTxt = 2;
        private const int Group_SendGift = 4;
        private const int Group_SayHello = 5;
        private const int Group_SendGiftHaveUsed = 6;
        private const int Group_SendGiftHaveUsedTip = 7;
        private const int Group_SayHelloHaveUsed = 8;
        private const int Group_SayHelloHaveUsedTip = 9;

        #endregion

        #region Field

        private bool _SendGiftFlag;
        private bool _SayHelloFlag;

        private character_info _CharaInfo;

        #endregion

        #region Property

        /// <summary>
        /// Write-only: assigning a number pushes its text into the cost label, and nothing keeps
        /// the value.
        /// </summary>
        private int _CostNum { set { onUpdateTxt(Group_CostNumTxt, value.ToString()); } }

        /// <summary>
        /// Each assignment shows exactly one of the send button and its "used" marker: true shows
        /// the marker and hides the button, and false does the reverse.
        /// </summary>
        private bool SendGiftFlag
        {
            get { return _SendGiftFlag; }

            set
            {
                _SendGiftFlag = value;
                if (_SendGiftFlag == true)
                {
                    onUpdateState(Group_SendGiftHaveUsed, UIStateType.Show);
                    onUpdateState(Group_SendGift, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(Group_SendGiftHaveUsed, UIStateType.Hide);
                    onUpdateState(Group_SendGift, UIStateType.Show);
                }
            }
        }

        /// <summary>
        /// Same two-way toggle as SendGiftFlag, applied to the say-hello button and its "used"
        /// marker.
        /// </summary>
        private bool SayHelloFlag
        {
            get { return _SayHelloFlag; }

            set
            {
                _SayHelloFlag = value;
                if (_SayHelloFlag == true)
                {
                    onUpdateState(Group_SayHelloHaveUsed, UIStateType.Show);
                    onUpdateState(Group_SayHello, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(Group_SayHelloHaveUsed, UIStateType.Hide);
                    onUpdateState(Group_SayHello, UIStateType.Show);
                }
            }
        }

        #endregion

        #region Constructor

        public UIBinderItemFriend(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        #endregion

        #region Method

        public override void OnStart(object info)
        {
            base.OnStart(info);

            // OnStart expects a character_info; with anything else _CharaInfo is null and the id
            // reads below throw.
            _CharaInfo = info as character_info;
            onUpdateName(Group_SendGift, DataParserHelper.getMessage(4245));
            onUpdateName(Group_SayHello, DataParserHelper.getMessage(4243));
            onUpdateTxt(Group_SendGiftHaveUsedTip, DataParserHelper.getMessage(4246));
            onUpdateTxt(Group_SayHelloHaveUsedTip, DataParserHelper.getMessage(4244));

            // The diamond price shown here is the same config value that ClickSendGift compares
            // against the balance and passes to the dialog.
            _CostNum = PrototypeStorage.Instance.s_friend_gift_setting.diamond_price;
            // A true result from the check is drawn as "already used", which hides the matching
            // button.
            SayHelloFlag = UIFeatureFriend.CheckSendNormalGift(_CharaInfo.id);
            SendGiftFlag = UIFeatureFriend.CheckSendDiamondGift(_CharaInfo.id);
            // Hands the friend's character_info to the child item in slot 1, which renders the
            // player info.
            onUpdateSonItem<character_info>(UIDi_InvitePlayerInfo, _CharaInfo);
        }

        /// <summary>
        /// Has three outcomes: no remaining sends shows a tip; too few diamonds routes to
        /// CheckCostMoneyEnough; otherwise a confirm dialog opens. Each outcome plays its own
        /// sound. The balance test uses &gt;=, so with a price of 50, a stack of exactly 50 passes.
        /// </summary>
        public void ClickSendGift()
        {
            // Suppresses the generic button sound, because every branch below plays its own effect
            // instead.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (UIFeatureFriend.GetLeftSendDiamondGiftTime() > 0)
            {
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


                    // Opens a cost dialog with the icon for item 2, the price and Confirm/Cancel
                    // labels. The request is only sent from the callback, so cancelling sends
                    // nothing.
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
                                // Marks the request as type 2; ClickSayHello writes 1 to the same
                                // key, so the key always holds the type of the latest send.
                                TD.val["FriendSendGift"] = 2;
                                Protocol_utility.FriendSendGift(_CharaInfo.id, 2);
                                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_SEND_GIFT);
                            }
                            else
                            {
                                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                            }
                        });

                    // This touch sound plays as soon as the dialog opens, whatever the player
                    // later picks in it.
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                }
                else
                {
                    // Item id 2 matches the icon id used for the dialog above; the price is passed
                    // so the helper can handle the shortfall.
                    UIFeatureCommon.CheckCostMoneyEnough(2, PrototypeStorage.Instance.s_friend_gift_setting.diamond_price);
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                }
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// The free send needs only a remaining count above zero: there is no cost check and no
        /// dialog.
        /// </summary>
        public void ClickSayHello()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (UIFeatureFriend.GetLeftSendNormalGiftTime() > 0)
            {
                TD.val["FriendSendGift"] = 1;
                Protocol_utility.FriendSendGift(_CharaInfo.id, 1);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_HELLO);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// A non-zero code leaves both flags as they were. A zero code re-runs the same two checks
        /// OnStart used, so the buttons reflect the state after the request.
        /// </summary>
        public void UpdateSendGiftAndSayHelloFlag(int errorCode)
        {
            if (errorCode != 0)
                return;

            SayHelloFlag = UIFeatureFriend.CheckSendNormalGift(_CharaInfo.id);
            SendGiftFlag = UIFeatureFriend.CheckSendDiamondGift(_CharaInfo.id);
        }
        #endregion
    }
}
