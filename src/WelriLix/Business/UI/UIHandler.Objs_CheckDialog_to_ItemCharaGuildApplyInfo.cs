/*
 * Declares nested public enums inside the partial UIHandler class; each is a flat list of named
 * int constants, and no methods, fields or shared state are declared alongside them. Every enum
 * opens with None=0 and leaves all later members unassigned, so C# gives each member the previous
 * value plus one. A member's number is therefore its position in the list:
 * Objs_CheckDialog.Btn_Cancel is 4. Each enum is its own type, so the same member name can carry
 * different numbers in different enums. Inserting, removing or reordering a member renumbers every
 * member after it, while appending at the end leaves earlier numbers unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// Values run None 0, Txt_Des 1, Btn_Close 2, Btn_Confirm 3, Btn_Cancel 4. Pinning None to
        /// 0 means default(Objs_CheckDialog), an unassigned field of this type or a zero cast back
        /// to it all read as None, and no real entry can be 0.
        /// </summary>
        public enum Objs_CheckDialog
        {
            None=0,
            Txt_Des,
            Btn_Close,
            Btn_Confirm,
            Btn_Cancel
        }


        /// <summary>
        /// The four members here match the first four of Objs_CheckDialog_OneBtn name for name and
        /// value for value, Txt_Title 1 through SonItem_Item 4. Moving a value between the two
        /// still needs an explicit cast because they are distinct enum types.
        /// </summary>
        public enum Objs_CheckDialog_Medal
        {
            None=0,
            Txt_Title,
            Txt_ConfirmBtn,
            Txt_Des,
            SonItem_Item
        }


        /// <summary>
        /// Shares member names with Objs_CheckDialog but not their numbers: Btn_Confirm is 1 here
        /// and 3 there, and Txt_Des is 3 here and 1 there. An int taken from one of these enums
        /// does not name the same member in the other.
        /// </summary>
        public enum Objs_CheckDialog_Notify
        {
            None=0,
            Btn_Confirm,
            Btn_Cancel,
            Txt_Des
        }


        /// <summary>
        /// Identical to Objs_CheckDialog_Medal up to SonItem_Item 4; Txt_NoExtraAttr is appended as
        /// 5, so adding it shifted none of the shared values.
        /// </summary>
        public enum Objs_CheckDialog_OneBtn
        {
            None=0,
            Txt_Title,
            Txt_ConfirmBtn,
            Txt_Des,
            SonItem_Item,
            Txt_NoExtraAttr
        }


        /// <summary>
        /// Eight members after None, so valid values span 1 to 8, with Txt_VIPDes last at 8.
        /// Btn_Confirm lands at 4 here, against 3 in Objs_CheckDialog and 1 in
        /// Objs_CheckDialog_Notify and Objs_CheckDialog_Warning.
        /// </summary>
        public enum Objs_CheckDialog_Shop
        {
            None=0,
            Txt_ReWardTitle,
            Txt_Count,
            Txt_FisrtReWardDes,
            Btn_Confirm,
            Con_ModeDiamond,
            Con_ModeVip,
            Txt_VIPTitle,
            Txt_VIPDes
        }


        /// <summary>
        /// Btn_Confirm is 1 and Txt_Des is 2. That gives Txt_Des a third number across the dialog
        /// enums, after 1 in Objs_CheckDialog and 3 in Objs_CheckDialog_Notify.
        /// </summary>
        public enum Objs_CheckDialog_Warning
        {
            None=0,
            Btn_Confirm,
            Txt_Des
        }


        /// <summary>
        /// The unlock entries sit in Con/Desc pairs with Desc one above Con: Bag 6/7, Chara 8/9,
        /// Pet 10/11. Img_CharaEquipNew is last at 13, so removing it shifts no other value.
        /// Inserting anything before Lst_MainMenu pushes both Lst_MainMenu (12) and
        /// Img_CharaEquipNew up by one.
        /// </summary>
        public enum Objs_CommonBottom
        {
            None=0,
            Obj_BagFullTip,
            Tabs_Menu,
            Img_MajorNew,
            Img_CharaNew,
            Img_PetNew,
            Unlock_Bag_Con,
            Unlock_Bag_Desc,
            Unlock_Chara_Con,
            Unlock_Chara_Desc,
            Unlock_Pet_Con,
            Unlock_Pet_Desc,
            Lst_MainMenu,
            Img_CharaEquipNew
        }


        /// <summary>
        /// Unlock_QuickFight_Con 1 and Unlock_QuickFight_Desc 2 keep the same Con-then-Desc
        /// adjacency as the unlock pairs in Objs_CommonBottom. The three QuickFight notify entries
        /// then take 3, 4 and 5.
        /// </summary>
        public enum Objs_CommonLeft
        {
            None=0,
            Unlock_QuickFight_Con,
            Unlock_QuickFight_Desc,
            Con_Notify_QuickFight,
            Txt_Notify_QuickFight,
            Efx_Notify_QuickFight
        }


        public enum Objs_CommonMenuBg
        {
            None=0,
            Img_Bg_Major,
            Img_Bg_Common
        }


        public enum Objs_CommonSystemNotify
        {
            None=0,
            Txt_Notify,
            Con_Notify
        }


        /// <summary>
        /// SonItem_CharaInfo 1, Porg_Hp 2, Lst_Currency 3, Btn_DiamondCharge 4. Renaming a member
        /// keeps its number but changes what Enum.ToString returns and what Enum.Parse accepts, so
        /// spellings such as Porg_Hp are kept as written.
        /// </summary>
        public enum Objs_CommonTop
        {
            None=0,
            SonItem_CharaInfo,
            Porg_Hp,
            Lst_Currency,
            Btn_DiamondCharge
        }


        public enum Objs_CommonWaiting
        {
            None=0,
            Img_Mask,
            Txt_Desc,
            Txt_Protocol
        }


        /// <summary>
        /// Twenty-nine members follow None, ending at Btn_Replace 29; Img_Img_LvSectionUpNew is 23
        /// and Img_Img_LvUpNew is 28. The same list is repeated in Objs_DetailEquip_Chara_S_White,
        /// and the two enums stay numerically aligned only while both are edited the same way.
        /// </summary>
        public enum Objs_DetailEquip_Chara
        {
            None=0,
            Img_EquipIcon,
            Img_EquipQuality,
            Txt_EquipName,
            Txt_InitScore,
            Txt_EquipSlot,
            Txt_StrengthenScore,
            Txt_EquipLevel,
            Txt_AttributeMain,
            Lst_Jewel,
            Lst_ExtraAttribute,
            Lst_JewelExtraAttribute,
            Lst_SuitEquip,
            Lst_SuitAttribute,
            Obj_SuitPanel,
            Lst_JewelSlot,
            Btn_Jewel,
            Con_NoJewelTip,
            SonItem_Equip,
            Btn_LvUp,
            Btn_BreakOut,
            Img_ChangeNew,
            Img_JewelNew,
            Img_Img_LvSectionUpNew,
            Unlock_EquipLvUp_Con,
            Unlock_EquipLvUp_Desc,
            Unlock_EquipJewel_Con,
            Unlock_EquipJewel_Desc,
            Img_Img_LvUpNew,
            Btn_Replace
        }


        /// <summary>
        /// Same names in the same order as Objs_DetailEquip_Chara, so Btn_Jewel is 16 in both and
        /// Btn_Replace 29 in both. A member added to only one of the two enums breaks that match
        /// for every member after it.
        /// </summary>
        public enum Objs_DetailEquip_Chara_S_White
        {
            None=0,
            Img_EquipIcon,
            Img_EquipQuality,
            Txt_EquipName,
            Txt_InitScore,
            Txt_EquipSlot,
            Txt_StrengthenScore,
            Txt_EquipLevel,
            Txt_AttributeMain,
            Lst_Jewel,
            Lst_ExtraAttribute,
            Lst_JewelExtraAttribute,
            Lst_SuitEquip,
            Lst_SuitAttribute,
            Obj_SuitPanel,
            Lst_JewelSlot,
            Btn_Jewel,
            Con_NoJewelTip,
            SonItem_Equip,
            Btn_LvUp,
            Btn_BreakOut,
            Img_ChangeNew,
            Img_JewelNew,
            Img_Img_LvSectionUpNew,
            Unlock_EquipLvUp_Con,
            Unlock_EquipLvUp_Desc,
            Unlock_EquipJewel_Con,
            Unlock_EquipJewel_Desc,
            Img_Img_LvUpNew,
            Btn_Replace
        }


        /// <summary>
        /// Paired controls are adjacent: Btn_Sell 13 and Btn_Sell2 14, Btn_Use 15 and Btn_Use2 16.
        /// Btn_Sell2 is therefore 14, not 2, because a digit at the end of a member name carries no
        /// numeric meaning. Img_IconOverlay closes the list at 17.
        /// </summary>
        public enum Objs_DetailProp_Bag
        {
            None=0,
            Txt_ItemName,
            Txt_Desc,
            Txt_Count,
            Txt_Price,
            Obj_UsePanel,
            Obj_UseAndSellPanel,
            Obj_SellPanel,
            Img_Icon,
            Image_quality,
            Text_price_tip,
            Txt_Count_Tip,
            Txt_Des_Tip,
            Btn_Sell,
            Btn_Sell2,
            Btn_Use,
            Btn_Use2,
            Img_IconOverlay
        }


        public enum Objs_DialogMode
        {
            None=0,
            Btn_MakeSure,
            Con_ArenaRemindMode,
            Txt_ArenaRemindDes
        }


        public enum Objs_EquipLevelupMeterial
        {
            None=0,
            SonItem_Prop,
            Lst_GetWay,
            Txt_Count,
            Txt_NoInComeSource,
            Txt_SubTitle
        }


        /// <summary>
        /// Values run 1 to 16, and each current/next pair is adjacent: Txt_EquipLevel 7 with
        /// Txt_EquipLevel_NextSection 8, and Text_equip_attribute 10 with
        /// Text_equip_attribute_NextSection 11. Img_EquipIconOverlay at 2 pushes Img_EquipQuality
        /// to 3, one above its value in Objs_DetailEquip_Chara, which has no overlay entry.
        /// </summary>
        public enum Objs_EquipLvSectionUp
        {
            None=0,
            Img_EquipIcon,
            Img_EquipIconOverlay,
            Img_EquipQuality,
            Txt_EquipName,
            Txt_LvSectionUp_Txt1,
            Txt_EquipLevel_Title,
            Txt_EquipLevel,
            Txt_EquipLevel_NextSection,
            Text_equip_attribute_Title,
            Text_equip_attribute,
            Text_equip_attribute_NextSection,
            Txt_LvSectionUp_Txt2,
            Lst_Meterial,
            Obj_NotMeetCondition,
            Txt_LevelUpgradeCost,
            Btn_LevelUpgrade
        }


        /// <summary>
        /// The level row and the attribute row are each a run of four: Text_equip_SlotlevelUpTitle
        /// 6 through Text_equip_SlotlevelUp_max 9, and Text_equip_attribute_Title 10 through
        /// Text_equip_Attribute_max 13. Txt_LevelUp_Txt (5) and Txt_LevelUp (20) are separate
        /// members with separate numbers.
        /// </summary>
        public enum Objs_EquipLvUp
        {
            None=0,
            Img_EquipIcon,
            Img_EquipIconOverlay,
            Img_EquipQuality,
            Txt_EquipName,
            Txt_LevelUp_Txt,
            Text_equip_SlotlevelUpTitle,
            Text_equip_SlotlevelUp,
            Text_equip_SlotlevelUp_next,
            Text_equip_SlotlevelUp_max,
            Text_equip_attribute_Title,
            Text_equip_attribute,
            Text_equip_Attribute_next,
            Text_equip_Attribute_max,
            Txt_LevelupCost,
            Txt_LevelupToTopCost,
            Txt_LevelupMax,
            Btn_Levelup,
            Btn_LevelupToTop,
            Efx_LevelUp,
            Txt_LevelUp
        }


        public enum Objs_EquipSelect_Melt
        {
            None=0,
            Lst_Equipment
        }


        public enum Objs_EquipedJewel
        {
            None=0,
            Img_JewelIcon,
            Img_JewelQuality,
            Txt_JewelName,
            Txt_JewelType,
            Txt_Attribute,
            Txt_Count,
            Obj_RemoveEquipButton,
            Txt_JewelTypeTitle,
            Txt_AttributeTitle,
            Txt_CountTitle
        }


        public enum Objs_EvilBossDetail
        {
            None=0,
            Txt_Title,
            SonItem_UserInfo
        }


        public enum Objs_EvilStageDetail
        {
            None=0,
            Txt_Title,
            Txt_Boss,
            Con_Boss,
            Txt_Detail,
            Txt_Des,
            Txt_Dificulty,
            Txt_SuccessAward,
            Txt_FailedAward,
            Txt_SelectFriend
        }


        public enum Objs_FeedPet
        {
            None=0,
            Con_SonPetItem,
            Txt_QuickFeedDes,
            Txt_FeedDes,
            Lst_FeedItems
        }


        /// <summary>
        /// Txt_Notify1 equals 1 only because it is the first member after None. The icon/name pairs
        /// run equip 2/3, skill 4/5 and pet 6/7. The three lists follow in the same order at 8, 9
        /// and 10, and Tog_Notice 11 and Label_Notice 12 end the list.
        /// </summary>
        public enum Objs_FightPowerLevelUpNotify
        {
            None=0,
            Txt_Notify1,
            Img_EquipIcon,
            Txt_EquipName,
            Img_SkillIcon,
            Txt_SkillName,
            Img_PetIcon,
            Txt_PetName,
            Lst_EquipUpList,
            Lst_SkillUpList,
            Lst_PetUpList,
            Tog_Notice,
            Label_Notice
        }


        public enum Objs_FirstPurchase
        {
            None=0,
            Lst_Award,
            Btn_Go
        }


        /// <summary>
        /// The largest enum here, with sixty members after None, so values run 0 to 60 and
        /// Efx_GiftAction is last. Txt_SelectedTabMenu1 to Txt_SelectedTabMenu5 are 6 to 10, each
        /// its suffix plus 5. con_MyFriendApply (46) differs from the Con_ prefix only in case, and
        /// because C# identifiers are case-sensitive it must be written exactly so.
        /// </summary>
        public enum Objs_FriendMain
        {
            None=0,
            Tabs_Menu,
            Img_NewFriendApply,
            Img_NewGift,
            Txt_NewGiftCount,
            Txt_NewApplyCount,
            Txt_SelectedTabMenu1,
            Txt_SelectedTabMenu2,
            Txt_SelectedTabMenu3,
            Txt_SelectedTabMenu4,
            Txt_SelectedTabMenu5,
            Con_MyFriend,
            Lst_MyFriends,
            Txt_FriendNum,
            Txt_FriendSayHelloLeft,
            Txt_FriendCoin,
            Btn_Add,
            Btn_Delete,
            Con_DeleteFriend,
            Lst_DeleteFriend,
            Btn_DeleteFriend,
            Con_ReceiveGifts,
            Lst_ReceiveGift,
            Txt_ReceiveGiftLeft,
            Con_MyHelp,
            Lst_MyHelp,
            Txt_LeftHelpTime,
            Btn_GetAward,
            Con_FriendShipStrengthed,
            Con_FriendLst,
            Txt_FunctionOpenCon,
            Lst_FriendshipStrengthened,
            Txt_FightStrength,
            Txt_PetHelper,
            Con_UnLock,
            ConLock,
            Con_HavePet,
            Con_PetInfo,
            Btn_Replace,
            Txt_Condition1,
            Txt_Condition2,
            Txt_UnLockTitle,
            Img_Avater,
            Txt_NickName,
            Txt_ComeFrom,
            Txt_FriendShipStrengthDes,
            con_MyFriendApply,
            Lst_MyFriendApply,
            Txt_AcceptAll,
            Txt_RefuseAll,
            Unlock_FriendShipAdv_Con,
            Unlock_FriendShipAdv_Desc,
            Btn_Close,
            Btn_Back,
            Con_NoFriend,
            Txt_NoFriend,
            Con_NoGift,
            Txt_NoGift,
            Con_NoFriendApply,
            Txt_NoFriendApply,
            Efx_GiftAction
        }


        public enum Objs_GiftPack
        {
            None=0,
            Txt_inputTip,
            Txt_tip,
            Txt_input,
            Btn_Check
        }


        public enum Objs_GuildFn_CopyMain
        {
            None=0,
            Txt_Title,
            StageLst,
            Txt_Surplus_num,
            Btn_ChapterAward,
            Btn_Back,
            Btn_Chapter,
            Img_ChapterNew,
            Img_AwardNew
        }


        public enum Objs_GuildFn_PetMain
        {
            None=0,
            Img_NoPetDonation,
            Txt_Desc,
            PetSonItem,
            Lst_PetApplyDetail,
            Txt_DonationNum,
            Img_ComApply,
            Btn_Close,
            Btn_LaunchDonation,
            Txt_MyDonationTitle,
            Txt_NoDonation,
            Txt_DonationApplyTitle
        }


        /// <summary>
        /// The numbered entries form three runs with fixed offsets: Img_ShadeN is N+1, Btn_ChestN
        /// is N+5 and Img_ChestOpenedN is N+12, so chest 3 gives 4, 8 and 15. Txt_25, Txt_50,
        /// Txt_75 and Txt_100 are 19 to 22, not the numbers in their names. The offsets hold only
        /// while nothing is inserted before or inside these runs.
        /// </summary>
        public enum Objs_GuildFn_PrayMain
        {
            None=0,
            ProgressBar,
            Img_Shade1,
            Img_Shade2,
            Img_Shade3,
            Img_Shade4,
            Btn_Chest1,
            Btn_Chest2,
            Btn_Chest3,
            Btn_Chest4,
            Txt_Speed_num,
            Txt_Surplus_num,
            Lst_GuildPrayType,
            Img_ChestOpened1,
            Img_ChestOpened2,
            Img_ChestOpened3,
            Img_ChestOpened4,
            Btn_Log,
            Btn_Close,
            Txt_25,
            Txt_50,
            Txt_75,
            Txt_100
        }


        public enum Objs_GuildFn_ScienceMain
        {
            None=0,
            Txt_money,
            Txt_level,
            Lst_GuildScienceDetail,
            Btn_Close,
            Txt_moneyTitle
        }


        public enum Objs_GuildFn_TrainingMain
        {
            None=0,
            Txt_Introduce,
            Txt_Surplus_num,
            Lst_GuildTrainingCampTypeList,
            Img_New,
            Btn_Close
        }


        public enum Objs_GuildInfo_ChapterAwardPreview
        {
            None=0,
            Lst_Reward,
            Btn_Award,
            Txt_Des
        }


        public enum Objs_GuildInfo_ChapterResetTips
        {
            None=0,
            Txt_Des,
            Txt_Comfirm
        }


        /// <summary>
        /// Suffix order does not follow value order: Txt_FAward3 is 5 and Txt_FAward4 is 6, ahead
        /// of Txt_FAward1 7 and Txt_FAward2 8. Txt_AllAward3, 4, 1 and 2 repeat that order as 11 to
        /// 14. Img_Title2 at 10 is a member in its own right, unrelated to Img_Title 2 by
        /// arithmetic. Txt_stage ends the list at 34.
        /// </summary>
        public enum Objs_GuildInfo_CopyAward
        {
            None=0,
            Con1,
            Img_Title,
            Txt_Progress,
            Txt_FightingDamage,
            Txt_FAward3,
            Txt_FAward4,
            Txt_FAward1,
            Txt_FAward2,
            Con2,
            Img_Title2,
            Txt_AllAward3,
            Txt_AllAward4,
            Txt_AllAward1,
            Txt_AllAward2,
            Img_AllAward1,
            Img_AllAward2,
            Img_FAward1,
            Img_FAward2,
            Btn_Confirm_f,
            Btn_AllConfirm_f,
            Txt_GetAward,
            Txt_Tech,
            Challenge_All,
            Farm_All,
            Txt_Confirm_All_c,
            Txt_GotoGuildSage_All_c,
            Txt_Confirm_All_f,
            Challenge,
            Farm,
            Txt_GotoGuildSage_c,
            Txt_Confirm_c,
            Txt_Confirm_f,
            Lst_Award,
            Txt_stage
        }


        public enum Objs_GuildInfo_CopyChapter
        {
            None=0,
            CopyChapterDetail_Lst
        }


        /// <summary>
        /// The award texts are split into two runs: Txt_FAward1 5 and Txt_FAward2 6 sit early,
        /// while Txt_FAward3 24 and Txt_FAward4 25 sit near the end. FAward1 to FAward4 is
        /// therefore not one contiguous block. These names also differ from
        /// Objs_GuildInfo_CopyAward, where Txt_FAward1 is 7. Img_AllAward4 is last at 31.
        /// </summary>
        public enum Objs_GuildInfo_CopyMainStageDetail
        {
            None=0,
            Img_Title,
            Txt_StageName,
            Txt_Difficulty,
            Txt_MaxFighting,
            Txt_FAward1,
            Txt_FAward2,
            Txt_AllAward1,
            Txt_AllAward2,
            Img_FAward1,
            Img_FAward2,
            Img_AllAward1,
            Img_AllAward2,
            ProgressBar,
            Txt_Percentage,
            Btn_Challenge,
            Btn_FarmBoss,
            Btn_Challenge_bg,
            Btn_FarmBoss_bg,
            Btn_Challenge_bg_disable,
            Btn_FarmBoss_bg_disable,
            Txt_FightAwardTiTle,
            Txt_AllAwardTitle,
            Img_stge_bg,
            Txt_FAward3,
            Txt_FAward4,
            Img_FAward3,
            Img_FAward4,
            Txt_AllAward3,
            Txt_AllAward4,
            Img_AllAward3,
            Img_AllAward4
        }


        public enum Objs_GuildInfo_ItemCopyAward
        {
            None=0,
            Img_Icon,
            Txt_Name,
            Txt_Number
        }


        public enum Objs_GuildInfo_ItemTrainingAward
        {
            None=0,
            Img_Avator,
            Img_Vip,
            Txt_Level,
            Txt_Name,
            Txt_Career,
            Txt_Experience,
            Txt_Money,
            Txt_title,
            Txt_AwardTitle
        }


        public enum Objs_GuildInfo_ItemTrainingFriendSelect
        {
            None=0,
            Img_Avatar,
            Img_Vip,
            Text_Level,
            Text_Name,
            Txt_Reincarnation,
            Btn_Toggle
        }


        public enum Objs_GuildInfo_MemberDetailTip
        {
            None=0,
            SonItem_MemberInfo,
            Btn_up_position,
            Btn_down_position,
            Btn_out_guild,
            Btn_send_chairman,
            Btn_out_guild_mid,
            Btn_add_friend,
            Btn_chat,
            GroupMenu,
            Unlock_Chat_Con,
            Unlock_Chat_Desc,
            Bg_con_normal,
            Bg_con_manage,
            Btn_con_normal,
            Btn_con_manage
        }


        /// <summary>
        /// The six ordering toggles are contiguous, Tog_OrderLevel 10 through Tog_OrderTime 15,
        /// right after Btn_Close 9. Anything inserted before them shifts all six by the same
        /// amount.
        /// </summary>
        public enum Objs_GuildInfo_MemberMain
        {
            None=0,
            Txt_PanelTitle,
            Lst_Member,
            Txt_MemberNum_Title,
            Txt_MemberNum_Info,
            Btn_QuitGuild,
            Btn_Jump_MemberApply,
            Img_new,
            Title_Menu,
            Btn_Close,
            Tog_OrderLevel,
            Tog_OrderReborn,
            Tog_OrderFight,
            Tog_OrderPosition,
            Tog_OrderActive,
            Tog_OrderTime
        }


        public enum Objs_GuildInfo_SearchResult
        {
            None=0,
            Txt_Title,
            Con_GuildDetail
        }


        /// <summary>
        /// Nineteen members follow None, ending with Img_Complete_New 19. The avatar/name pairs for
        /// both sides are adjacent: Img_MyAvator 4 with Txt_MyName 5, and Img_OtherAvator 6 with
        /// Txt_OtherName 7.
        /// </summary>
        public enum Objs_GuildInfo_Training
        {
            None=0,
            Txt_Introduce,
            Img_TrainType,
            Txt_Training,
            Img_MyAvator,
            Txt_MyName,
            Img_OtherAvator,
            Txt_OtherName,
            Txt_SurplusTime,
            Txt_Active,
            Txt_Contribution,
            Txt_Experience,
            Btn_Award,
            Txt_Training_Type,
            Btn_Close,
            Btn_Award_Other,
            Img_Award_Other_New,
            Vector_Time,
            Eff_Completed,
            Img_Complete_New
        }


        /// <summary>
        /// Same shape as Objs_GuildInfo_TrainingFriendSelect: the list entry is 1, then Btn_Confirm
        /// 2, Btn_Cancel 3 and Txt_Des 4. The names the two enums share therefore have the same
        /// numbers in both.
        /// </summary>
        public enum Objs_GuildInfo_TrainingAward
        {
            None=0,
            Lst_TrainingAwardList,
            Btn_Confirm,
            Btn_Cancel,
            Txt_Des
        }


        public enum Objs_GuildInfo_TrainingFriendSelect
        {
            None=0,
            Lst_TrainingFriendSelectList,
            Btn_Confirm,
            Btn_Cancel,
            Txt_Des
        }


        /// <summary>
        /// Tog_SelectAll (9) and Txt_selectall (14) are separate members despite their similar
        /// names. The three sort toggles Tog_OrderLv, Tog_OrderRebirth and Tog_OrderPower take 10,
        /// 11 and 12, between Tog_SelectAll and Btn_Close 13.
        /// </summary>
        public enum Objs_GuildLeader_ApplyMember
        {
            None=0,
            Txt_PanelTitle,
            Group_MemberAttrTxt,
            Group_OrderTab,
            Lst_ApplyMember,
            Txt_ApplyTitle,
            Txt_ApplyNumInfo,
            Btn_Refuse,
            Btn_Agree,
            Tog_SelectAll,
            Tog_OrderLv,
            Tog_OrderRebirth,
            Tog_OrderPower,
            Btn_Close,
            Txt_selectall
        }


        public enum Objs_GuildLeader_EditIcon
        {
            None=0,
            Txt_PanelTitle,
            Lst_Icon,
            Btn_Confirm
        }


        public enum Objs_GuildLeader_EditNotice
        {
            None=0,
            Txt_PanelTitle,
            Ipt_Notice,
            Btn_ConfirmEdit
        }


        /// <summary>
        /// Unlock entries come in adjacent Con/Desc pairs with Desc one above Con: Pray 6/7, Copy
        /// 8/9, Science 10/11, Pet 12/13 and Training 14/15. After the three buttons comes
        /// GuildBatte 20/21. Img_PrayNew, Img_ScienceNew and Img_CopyNew take 22 to 24, apart from
        /// Img_TraningNew at 16.
        /// </summary>
        public enum Objs_GuildMain
        {
            None=0,
            SonItem_Guild,
            Group_Func,
            Img_sendPetNew,
            Img_GuildMemberNew,
            Img_NotifyNew,
            Unlock_Pray_Con,
            Unlock_Pray_Desc,
            Unlock_Copy_Con,
            Unlock_Copy_Desc,
            Unlock_Science_Con,
            Unlock_Science_Desc,
            Unlock_Pet_Con,
            Unlock_Pet_Desc,
            Unlock_Training_Con,
            Unlock_Training_Desc,
            Img_TraningNew,
            Btn_Back,
            Btn_GuildLeaguer,
            Btn_GuildRank,
            Unlock_GuildBatte_Con,
            Unlock_GuildBatte_Desc,
            Img_PrayNew,
            Img_ScienceNew,
            Img_CopyNew
        }


        public enum Objs_GuildNo_Create
        {
            None=0,
            Txt_PanelTitle,
            Txt_IptTitle,
            Ipt_Naming,
            Btn_Create,
            Img_CostType,
            Txt_CostNum
        }


        public enum Objs_GuildNo_Main
        {
            None=0,
            Txt_PanelTitle,
            Lst_Guild,
            Ipt_Search,
            Btn_Close,
            Btn_Create,
            Btn_Recommend,
            Txt_PlaceHolder
        }


        public enum Objs_GuildNo_Recommend
        {
            None=0,
            Txt_panelTitle,
            Lst_Guild,
            Btn_Refresh
        }


        public enum Objs_GuildPetInfo_ApplySelect
        {
            None=0,
            Lst_PetApplySelect,
            Btn_Confirm
        }


        public enum Objs_GuildPetInfo_DonationDetail
        {
            None=0,
            SonItem_Pet,
            Txt_Pet_name,
            ProgressBar,
            Txt_Percentage,
            Txt_DonationList,
            Lst_DonationLog,
            Txt_Pet_Receieve,
            Txt_Donation
        }


        public enum Objs_GuildPetInfo_ItemApplySelect
        {
            None=0,
            SomItem_Pet,
            Txt_Name,
            Txt_Num
        }


        /// <summary>
        /// Txt_Box1 to Txt_Box4 are 2 to 5, each one above its suffix because Txt_Detail takes 1.
        /// Txt_AwardTitle follows at 6.
        /// </summary>
        public enum Objs_GuildPray_Help
        {
            None=0,
            Txt_Detail,
            Txt_Box1,
            Txt_Box2,
            Txt_Box3,
            Txt_Box4,
            Txt_AwardTitle
        }


        public enum Objs_GuildPray_Log
        {
            None=0,
            Txt_Title,
            Lst_GuildMemberPrayDetail,
            Btn_Back
        }


        public enum Objs_GuildRank
        {
            None=0,
            Txt_PanelTitle,
            Lst_Guild,
            SonItem_MyGuild,
            Btn_Close,
            Txt_SubTitle
        }


        public enum Objs_GuildShop
        {
            None=0,
            Txt_Introduce,
            Txt_Contribution,
            Txt_RefreshTime,
            Lst_GuildShopList,
            Txt_RefreshDiamond,
            Btn_Back,
            Btn_Refresh,
            Txt_ContributionTitle
        }


        public enum Objs_InputDialog
        {
            None=0,
            Input_UserNameOrId,
            Btn_Confirm,
            Txt_PlaceHolder
        }


        /// <summary>
        /// Lst_Equipment 1 through Lst_Prop 4 come before the containers Con_Equip 7, Con_Jewel 8
        /// and Con_Prop 9. Txt_TabMenu1Selected to Txt_TabMenu3Selected are 12 to 14, each its
        /// suffix plus 11.
        /// </summary>
        public enum Objs_Inventory
        {
            None=0,
            Lst_Equipment,
            Lst_Jewel,
            Lst_EquipedJewel,
            Lst_Prop,
            Txt_InventorySize,
            Group_Tabs,
            Con_Equip,
            Con_Jewel,
            Con_Prop,
            Unlock_BagMelt_Con,
            Unlock_BagMelt_Desc,
            Txt_TabMenu1Selected,
            Txt_TabMenu2Selected,
            Txt_TabMenu3Selected,
            Btn_Melting,
            Txt_Package,
            Txt_Equip_Jewel_Tip
        }


        public enum Objs_InventoryEquipDetail
        {
            None=0,
            SonObj_ItemEquipment,
            Txt_noExtraAttr,
            Img_Line
        }


        /// <summary>
        /// The first two blocks have eight members each in the same order, so every block-2 member
        /// is its block-1 counterpart plus 8: Con_Mode1 1 and Con_Mode2 9, Txt_Count1 7 and
        /// Txt_Count2 15. Block 3 starts at Con_Mode3 17 with a different layout. Img_Active1 to
        /// Img_Active3 are 29 to 31, and Img_Action1 to Img_Action3 are 34 to 36.
        /// </summary>
        public enum Objs_Item7DayGifts
        {
            None=0,
            Con_Mode1,
            Img_Frame1,
            Img_Icon1,
            Txt_Name1,
            Txt_Day1,
            Img_CountBg1,
            Txt_Count1,
            Img_Receievd1,
            Con_Mode2,
            Img_Frame2,
            Img_Icon2,
            Txt_Name2,
            Txt_Day2,
            Img_CountBg2,
            Txt_Count2,
            Img_Receievd2,
            Con_Mode3,
            Img_PetIcon,
            Img_Quailty,
            Txt_PetName,
            Txt_Day,
            Txt_Level,
            Img_Star,
            Img_ReceievdPetIcon,
            Img_ReceievdQuailty,
            Txt_ReceievdPetName,
            Txt_ReceievdLevel,
            Img_ReceievdStar,
            Img_Active1,
            Img_Active2,
            Img_Active3,
            Img_Icon1Overlay,
            Img_Icon2Overlay,
            Img_Action1,
            Img_Action2,
            /// <summary>
            /// C# allows the comma after the last member, and it adds no member, so Img_Action3
            /// stays at 36.
            /// </summary>
            Img_Action3,
        }


        public enum Objs_ItemActivity
        {
            None=0,
            Img_New,
            Txt_Title,
            Img_TaskActivityNew
        }


        public enum Objs_ItemActivityTxt
        {
            None=0,
            Txt_Txt
        }


        public enum Objs_ItemAddFriend
        {
            None=0,
            Con_SonFriendCharaInfo,
            Txt_AddFriend,
            Btn_AddFriend,
            Img_HaveAdd,
            Txt_HaveAdd
        }


        /// <summary>
        /// Img_Bg1 to Img_Bg5 are 7 to 11, each its suffix plus 6. The two award slots interleave
        /// icon and count: Img_AwardIcon1 3, Txt_AwardCount1 4, Img_AwardIcon2 5, Txt_AwardCount2
        /// 6.
        /// </summary>
        public enum Objs_ItemArenaAward
        {
            None=0,
            Img_Icon,
            Txt_Des,
            Img_AwardIcon1,
            Txt_AwardCount1,
            Img_AwardIcon2,
            Txt_AwardCount2,
            Img_Bg1,
            Img_Bg2,
            Img_Bg3,
            Img_Bg4,
            Img_Bg5
        }


        /// <summary>
        /// Three blocks of six share one order: Img_Mode, Img_Avater, Txt_ScoreTitle, Txt_Name,
        /// Txt_Score, Img_Reborn. Each rank-N entry is therefore its rank-1 entry plus 6×(N−1), for
        /// example Txt_Name1 4, Txt_Name2 10 and Txt_Name3 16. Lst_Rank 19 follows the last block.
        /// </summary>
        public enum Objs_ItemArenaRank
        {
            None=0,
            Img_Mode1,
            Img_Avater1,
            Txt_Score1Title,
            Txt_Name1,
            Txt_Score1,
            Img_Reborn1,
            Img_Mode2,
            Img_Avater2,
            Txt_Score2Title,
            Txt_Name2,
            Txt_Score2,
            Img_Reborn2,
            Img_Mode3,
            Img_Avater3,
            Txt_Score3Title,
            Txt_Name3,
            Txt_Score3,
            Img_Reborn3,
            Lst_Rank,
            Txt_MyRankInfo,
            Con_MyRankInfo
        }


        /// <summary>
        /// Img_New is 3 and Img_New1 is 4. The suffixed member is simply the next entry in the
        /// list, not a second number for Img_New.
        /// </summary>
        public enum Objs_ItemBattlePowerUp
        {
            None=0,
            Img_Icon,
            Txt_Name,
            Img_New,
            Img_New1,
            Img_Lock,
            Txt_Lock
        }


        public enum Objs_ItemBossInfo
        {
            None=0,
            Img_Avarter,
            Txt_Lv,
            Txt_Name
        }


        public enum Objs_ItemBossSkill
        {
            None=0,
            Txt_SkillDes,
            Txt_SkillName,
            Txt_SkillNameAndDes
        }


        public enum Objs_ItemButton
        {
            None=0,
            Btn_Select
        }


        public enum Objs_ItemChannel
        {
            None=0,
            Btn_Selected,
            Img_Full,
            Img_Lv,
            Img_Hong,
            Img_Huang
        }


        /// <summary>
        /// Img_Lock 4 and Txt_Lock 5 are adjacent, and Img_ImCurrentChapter closes the list at 6.
        /// </summary>
        public enum Objs_ItemChapter
        {
            None=0,
            Img_ChapterIcon,
            Txt_Progress,
            Btn_SelectChapter,
            Img_Lock,
            Txt_Lock,
            Img_ImCurrentChapter
        }


        public enum Objs_ItemCharaDetail
        {
            None=0,
            Txt_Rank,
            Img_Ranking,
            Img_Avar,
            Txt_NickName,
            Txt_CharacterName,
            Txt_Power,
            Txt_Level,
            Txt_GroupName,
            Txt_PushFigure,
            Txt_LadderValue,
            Img_Isvip,
            Img_Reborn,
            Txt_Tower
        }


        /// <summary>
        /// Toggle at 8 is an enum member and must be reached as Objs_ItemCharaGuildApplyInfo.Toggle
        /// outside this enum. It therefore does not clash with the Toggle type from UnityEngine.UI,
        /// which the using at the top brings into scope.
        /// </summary>
        public enum Objs_ItemCharaGuildApplyInfo
        {
            None=0,
            Img_Vip,
            Text_Level,
            Txt_Name,
            Text_Fight,
            Img_Reborn,
            Img_Avatar,
            Img_New,
            Toggle
        }
    }
}
