/*
 * Declares one set of named integer constants per item layout, each as a public enum nested in
 * UIHandler and reached from outside as UIHandler.EnumName.Member. Every enum starts with None = 0
 * and leaves the rest unassigned, so C# gives each later member the value one higher than the
 * member before it, in source order. A member name may appear in several enums, but it usually
 * stands for a different number in each. Because numbering follows position, the order of members
 * carries meaning: inserting, deleting or moving a member renumbers every member after it, while
 * appending at the end keeps existing values.
 */
using UnityEngine;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// Counting one per line from None = 0, Img_Vip is 1 and Txt_capture is 25, so the named
        /// values run 0 to 25 with no gaps.
        /// </summary>
        public enum Objs_ItemCharaGuildInfo
        {
            /// <summary>
            /// Zero is the default of any enum field or array element left unset, so an unassigned
            /// Objs_ItemCharaGuildInfo reads as None rather than as a real member.
            /// </summary>
            None = 0,
            Img_Vip,
            Text_Level,
            Txt_Name,
            Text_Fight,
            Txt_Desc,
            Img_Achieve,
            List_Reward,
            Progress_Prog,
            Img_Reborn,
            Txt_Position,
            Txt_Active,
            Txt_State,
            Img_Avatar,
            Txt_Contribution,
            Txt_Name_Title,
            Txt_Level_TiTle,
            Txt_Fight_Title,
            Txt_Reincarnationl_title,
            Txt_Activate_Title,
            Txt_Position_Title,
            Txt_Contribution_Title,
            /// <summary>
            /// Txt_managemode is 22 and Btn_managemode is 23; swapping these two lines would swap
            /// their numbers, and Btn_capture (24) and Txt_capture (25) would stay put.
            /// </summary>
            Txt_managemode,
            Btn_managemode,
            Btn_capture,
            Txt_capture,
        }
        /// <summary>
        /// Holds 17 members after None; Img_Vip here is 3 (after RImg_Chara3DModule 1 and
        /// Img_CharaAvatar 2), while Img_Vip in Objs_ItemCharaGuildInfo is 1, so values from the
        /// two enums should not be compared as plain integers.
        /// </summary>
        public enum Objs_ItemCharaInfo
        {
            None = 0,
            RImg_Chara3DModule,
            Img_CharaAvatar,
            Img_Vip,
            Txt_CharaName,
            Txt_Force,
            Txt_Force_Title,
            Txt_Career,
            Txt_Career_Title,
            Txt_GuildName,
            Txt_GuildName_Title,
            Txt_Lv,
            Txt_Lv_Title,
            Img_RebirthLv,
            Txt_PVEProg,
            Txt_PVEProg_Title,
            Txt_Friend,
            Txt_Friend_Title,
        }
        /// <summary>
        /// Img_Avter is 1, Img_RebirthIcon 2 and Img_Vip 3, the same 3 as in Objs_ItemCharaInfo but
        /// only by position; Txt_OnlineStatus closes the list at 12.
        /// </summary>
        public enum Objs_ItemCharaInfoByChara
        {
            None = 0,
            Img_Avter,
            Img_RebirthIcon,
            Img_Vip,
            Txt_NickName,
            Txt_FightTitle,
            Txt_Fight,
            Txt_LevelTitle,
            Txt_Level,
            Txt_Career,
            Txt_FriendnessTitle,
            Txt_Friendness,
            Txt_OnlineStatus,
        }
        /// <summary>
        /// Img_Vip is the eighth member and so 8; Txt_Add ends the list at 22, the highest value in
        /// this enum.
        /// </summary>
        public enum Objs_ItemCharaInfoInArenaMain
        {
            None = 0,
            Txt_CharaName,
            Img_CharaAvatar,
            Txt_Career,
            Txt_Lv,
            Txt_Lv_Title,
            Txt_Force,
            Txt_Force_Title,
            Img_Vip,
            Img_RebirthLv,
            Img_ArenaLevelIcon,
            Txt_ArenaLevel,
            Txt_ArenaSuccessCount,
            Txt_ArenaScoreTitle,
            Txt_ArenaScore,
            Txt_ArenaScorePer,
            Pro_ArenaProgress,
            Txt_ArenaSuccessTitle,
            Txt_ArenaSuccessAddScore,
            Img_ArenaCurrcyIcon,
            Txt_ArenaSuccessAddCurrcy,
            Txt_ArenaRank,
            Txt_Add,
        }
        /// <summary>
        /// Nine members after None; Img_Vip lands on 7 and Txt_Info on 9.
        /// </summary>
        public enum Objs_ItemCharaInfoInBattle
        {
            None = 0,
            Txt_CharaName,
            Img_CharaAvatar,
            Img_Career,
            Txt_Lv,
            Txt_Force,
            Prog_Exp,
            Img_Vip,
            Img_RebirthLv,
            Txt_Info,
        }
        /// <summary>
        /// Only four members, so Lst_EquipSlots is 4 and any int above 4 cast to this type has no
        /// name.
        /// </summary>
        public enum Objs_ItemCharaInfoInCharaMain
        {
            None = 0,
            RImg_Chara3DModule,
            Lst_BasicProps,
            Txt_BasicProps_Title,
            Lst_EquipSlots,
        }
        /// <summary>
        /// Twelve members; Img_Career is 4, and Img_RebirthLv ends at 12.
        /// </summary>
        public enum Objs_ItemCharaInfoInProp
        {
            None = 0,
            Txt_CharaName,
            Img_CharaAvatar,
            Txt_Career,
            Img_Career,
            Txt_Lv,
            Txt_Lv_Title,
            Lst_BasicProps,
            Txt_BasicProps_Title,
            Lst_BattleProps,
            Txt_BattleProps_Title,
            Img_Vip,
            Img_RebirthLv,
        }
        /// <summary>
        /// Txt_Force is 5 (after Txt_CharaName 1, Txt_Career 2, Img_Reborn 3, Txt_Lv 4), while
        /// Objs_ItemCharaInfo puts its Txt_Force at 4.
        /// </summary>
        public enum Objs_ItemCharaInfoLogin
        {
            None = 0,
            Txt_CharaName,
            Txt_Career,
            Img_Reborn,
            Txt_Lv,
            Txt_Force,
            Txt_Force_Title,
            Txt_PVEProg,
            Txt_PVEProg_Title,
            Img_Avatar,
        }
        /// <summary>
        /// Two members: Con_SonItem is 1 and Txt_Challenge is 2.
        /// </summary>
        public enum Objs_ItemCharaInfo_InMapArena
        {
            None = 0,
            Con_SonItem,
            Txt_Challenge,
        }
        /// <summary>
        /// Nineteen members; the last three are Img_RankBg 17, Img_BgMy 18 and Img_BgOther 19.
        /// </summary>
        public enum Objs_ItemCharaInfo_InRank
        {
            None = 0,
            Txt_Rank,
            Img_Avar,
            Img_Vip,
            Txt_LevelTitle,
            Txt_Level,
            Txt_Name,
            Img_RebirthIcon,
            Txt_CareerTitle,
            Txt_Career,
            Txt_FightTitle,
            Txt_Fight,
            Txt_ArenaScoreTitle,
            Txt_ArenaScore,
            Txt_ArenaLevel,
            Img_ArenaLevelIcon,
            Txt_SuccessCount,
            Img_RankBg,
            Img_BgMy,
            Img_BgOther,
        }
        /// <summary>
        /// Nine members, ending with Img_CareerUpAwardicon at 9.
        /// </summary>
        public enum Objs_ItemCharaInfo_ProfUp
        {
            None = 0,
            RImg_Chara3DModule,
            Img_Career,
            Txt_MajorProp,
            Txt_MajorProp_Title,
            Txt_CareerUpRewardSkill,
            Txt_CareerUpRewardSkill_Title,
            Txt_CareerDesc,
            Img_Name_Txt,
            Img_CareerUpAwardicon,
        }
        /// <summary>
        /// Seventeen members; Lst_Skills is 14, Lst_Pets 16, and Btn_Deatil, spelled as it stands,
        /// is 17.
        /// </summary>
        public enum Objs_ItemCharaInfo_Social
        {
            None = 0,
            Img_CharaAvatar,
            Img_Career,
            Txt_Lv,
            Txt_Lv_Title,
            Img_RebirthLv,
            Img_Vip,
            Txt_CharaID,
            Txt_CharaName,
            Txt_Career,
            Txt_Force,
            Txt_Force_Title,
            Txt_GuildName,
            Txt_GuildName_Title,
            Lst_Skills,
            Txt_Skills_Title,
            Lst_Pets,
            Btn_Deatil,
        }
        /// <summary>
        /// Eight members, from Txt_Name at 1 to RImg_Model at 8.
        /// </summary>
        public enum Objs_ItemCharaProfInfo
        {
            None = 0,
            Txt_Name,
            Txt_Desc,
            Img_Icon,
            Txt_NextLvDesc,
            Txt_MajorPropTitle,
            Txt_MajorProp,
            Img_CurJobLvFlag,
            RImg_Model,
        }
        /// <summary>
        /// Con_Other is 1 and Con_My is 7, each followed by its own run of members; Txt_SystemMess
        /// ends the list at 12.
        /// </summary>
        public enum Objs_ItemChat
        {
            None = 0,
            Con_Other,
            Txt_OtherName,
            Btn_Other,
            Img_OtherIsVip,
            Btn_OtherVoice,
            Txt_OtherMes,
            Con_My,
            Txt_MyName,
            Img_MyIsVip,
            Btn_MyVoice,
            Txt_MyMes,
            Txt_SystemMess,
        }
        /// <summary>
        /// Forty members, the second largest enum here after Objs_ItemPetInfo; Txt_Desc falls at
        /// 20.
        /// </summary>
        public enum Objs_ItemCommonItem
        {
            None = 0,
            Img_icon,
            Txt_Name,
            Img_Quality,
            Txt_Misc,
            Txt_NameNCount,
            Con_Flag_Max,
            Txt_equip_level,
            Txt_equip_attribute,
            Txt_equip_extrattribute,
            Txt_equitment_type,
            Img_Jewel_Color,
            Txt_JewelType,
            Txt_JewelAttribute,
            Txt_equitment_Score,
            Lst_ExtraAttribute,
            Txt_EquipLv_Title,
            Txt_EquipScore_Title,
            Txt_ExtraAttribute_Title,
            Txt_EquipBelongSlotName,
            Txt_Desc,
            Txt_StrengthenScore,
            Lst_Jewels,
            Tip_NoJewelTip,
            Lst_SuitEquip,
            Lst_SuitAttribute,
            Txt_Count,
            Img_CountBg,
            Img_Jewel_S,
            Txt_NameAndCountInActivity,
            Txt_equip_attribute_Title,
            Txt_EquipScoreStren_Title,
            Txt_JewelAttr_Title,
            Txt_initScore_Title,
            Txt_Jewel_Type_Title,
            Txt_Jewel_Effect_Title,
            Img_Icon_Overlay,
            Txt_equip_attribute_TitleAndValue,
            Txt_JewelAttribute_DiffColor,
            /// <summary>
            /// Txt_equip_attributeAll1 is 39 and Txt_equip_attributeAll2 is 40; the names differ
            /// only in the last digit, yet the values are distinct and adjacent.
            /// </summary>
            Txt_equip_attributeAll1,
            Txt_equip_attributeAll2,
        }
        /// <summary>
        /// Two members: Img_Icon 1 and Img_Selectes 2.
        /// </summary>
        public enum Objs_ItemCommonItem_GuildAvatar
        {
            None = 0,
            Img_Icon,
            Img_Selectes,
        }
        public enum Objs_ItemComnCondition
        {
            None = 0,
            Txt_Desc,
            Img_CompleteFlag,
        }
        /// <summary>
        /// Five members, ending with Img_ItemOverlay at 5.
        /// </summary>
        public enum Objs_ItemComnItemReward
        {
            None = 0,
            Img_Quality,
            Img_Item,
            Txt_Name,
            Txt_Cost,
            Img_ItemOverlay,
        }
        public enum Objs_ItemCurrency
        {
            None = 0,
            Txt_Num,
            Img_Icon,
        }
        /// <summary>
        /// Btn_GetAward is 5 and Img_New ends the list at 8.
        /// </summary>
        public enum Objs_ItemDailyAward
        {
            None = 0,
            Txt_AwardDes,
            Img_AwardIcon,
            Txt_AwardCount,
            Txt_NotReach,
            Btn_GetAward,
            Img_Receievd,
            Txt_Receieved,
            Img_New,
        }
        /// <summary>
        /// Con_SonFriendCharaInfo is 1 here, as in Objs_ItemFriend, Objs_ItemFriendApply and
        /// Objs_ItemFriendStrength, but it is 2 in Objs_ItemFriendInfo.
        /// </summary>
        public enum Objs_ItemDeleteFriend
        {
            None = 0,
            Con_SonFriendCharaInfo,
            Tog_Select,
        }
        public enum Objs_ItemEquipInStarArray
        {
            None = 0,
            Img_Frame,
            Img_EquipIcon,
            Txt_Level,
            Img_LevelBg,
        }
        /// <summary>
        /// Ten members; Lst_JewelSlot is 5 and Img_NewEquip ends at 10.
        /// </summary>
        public enum Objs_ItemEquipSlot
        {
            None = 0,
            Txt_Name,
            SonItem_Equip,
            Img_DisableFlag,
            Txt_Lv,
            Lst_JewelSlot,
            Img_New,
            Unlock_EquipSlotWings_Con,
            Unlock_EquipSlotWings_Desc,
            Img_Lv_Bg,
            Img_NewEquip,
        }
        /// <summary>
        /// Fourteen members, from Img_EquipmentIcon at 1 to Txt_CurEquipFlag at 14.
        /// </summary>
        public enum Objs_ItemEquipment
        {
            None = 0,
            Img_EquipmentIcon,
            Img_EquipmentQuality,
            Btn_equip,
            Tog_Check,
            Txt_EquipmentName,
            Txt_EquipSlotName,
            Txt_EquipmentScore,
            Txt_EquipSlotLevel,
            Txt_EquipmentAttribute,
            Lst_ExtraAttribute,
            SonItem_Equip,
            Img_New,
            Img_CurEquipFlag_Bg,
            Txt_CurEquipFlag,
        }
        /// <summary>
        /// The three buttons sit together at the end: Btn_Normal 8, Btn_Hard 9, Btn_AddCount 10.
        /// </summary>
        public enum Objs_ItemEvil
        {
            None = 0,
            Img_Cover,
            Txt_Title,
            Txt_Des,
            Txt_CountDes,
            Txt_Normal,
            Txt_Hard,
            Img_GrayCover,
            Btn_Normal,
            Btn_Hard,
            Btn_AddCount,
        }
        public enum Objs_ItemEvilUserSlot
        {
            None = 0,
            Img_Select,
            Son_EvilUserInfo,
        }
        /// <summary>
        /// A single member, so Img_Expession is 1 and no other nonzero value has a name.
        /// </summary>
        public enum Objs_ItemExpression
        {
            None = 0,
            Img_Expession,
        }
        /// <summary>
        /// Six members, ending with Img_IconOverlay at 6.
        /// </summary>
        public enum Objs_ItemFeedItem
        {
            None = 0,
            Img_Frame,
            Img_Icon,
            Txt_Exp,
            Txt_Contains,
            Img_Contains,
            Img_IconOverlay,
        }
        public enum Objs_ItemFightAttr
        {
            None = 0,
            Txt_Title,
            Txt_Value,
        }
        /// <summary>
        /// Seven members; Txt_Name here is 2, unlike its value in Objs_ItemFightSkill.
        /// </summary>
        public enum Objs_ItemFightSkilInPetDetail
        {
            None = 0,
            Img_Icon,
            Txt_Name,
            Txt_Level,
            Txt_Des,
            Txt_CoolDownTime,
            Img_Cover,
            Txt_UnLockDes,
        }
        /// <summary>
        /// Txt_NameAndLevel is 2, Txt_Name 5, Txt_Level 6 and Txt_Title 7.
        /// </summary>
        public enum Objs_ItemFightSkill
        {
            None = 0,
            Img_Icon,
            Txt_NameAndLevel,
            Txt_Des,
            Txt_CoolDownTime,
            Txt_Name,
            Txt_Level,
            Txt_Title,
        }
        /// <summary>
        /// Same leading names as Objs_ItemFightSkill without Txt_CoolDownTime, so Txt_Name shifts
        /// to 4 and Txt_Level to 5.
        /// </summary>
        public enum Objs_ItemFightSpecial
        {
            None = 0,
            Img_Icon,
            Txt_NameAndLevel,
            Txt_Des,
            Txt_Name,
            Txt_Level,
        }
        /// <summary>
        /// Four members, ending with Btn_Enter at 4.
        /// </summary>
        public enum Objs_ItemFloorLayer
        {
            None = 0,
            SonItem_BossInfo,
            Txt_RewardTitle,
            Lst_Reward,
            Btn_Enter,
        }
        /// <summary>
        /// Btn_SendGift is 4, Btn_SayHello 5, and Txt_HaveSayed ends at 9.
        /// </summary>
        public enum Objs_ItemFriend
        {
            None = 0,
            Con_SonFriendCharaInfo,
            Txt_CostNum,
            Img_CostIcon,
            Btn_SendGift,
            Btn_SayHello,
            Img_HaveSend,
            Txt_HaveSend,
            Img_HaveSayed,
            Txt_HaveSayed,
        }
        public enum Objs_ItemFriendApply
        {
            None = 0,
            Con_SonFriendCharaInfo,
            Img_New,
            Btn_Accept,
            Txt_Accept,
            Btn_Refuse,
            Txt_Refuse,
            Txt_ApplyDes,
        }
        public enum Objs_ItemFriendHelper
        {
            None = 0,
            Txt_CalledHelp,
            Txt_GetAward,
            Btn_GetAward,
            Con_SonCharaInfo,
        }
        /// <summary>
        /// Img_Select comes first here, which moves Con_SonFriendCharaInfo to 2.
        /// </summary>
        public enum Objs_ItemFriendInfo
        {
            None = 0,
            Img_Select,
            Con_SonFriendCharaInfo,
        }
        public enum Objs_ItemFriendPetInfo
        {
            None = 0,
            Img_Select,
            Con_SonPetInfo,
            Img_Cover,
            Txt_CannotSelectDes,
        }
        /// <summary>
        /// Seven members, from Con_SonFriendCharaInfo at 1 to Txt_HightStrengthBuf at 7.
        /// </summary>
        public enum Objs_ItemFriendStrength
        {
            None = 0,
            Con_SonFriendCharaInfo,
            Btn_StrengthBuf,
            Btn_HightStrengthBuf,
            Img_HaveUsed,
            Txt_HaveUsed,
            Txt_StrengthBuf,
            Txt_HightStrengthBuf,
        }
        /// <summary>
        /// The background members run Img_Bg0 4, Img_Bg0_1 5, Img_Bg0_2 6, Img_Bg1 7, Img_Bg2 8;
        /// Efx_Action ends at 13.
        /// </summary>
        public enum Objs_ItemGoodsDiamond
        {
            None = 0,
            Txt_Count,
            Txt_FirstTimeGift,
            Txt_Cost,
            Img_Bg0,
            Img_Bg0_1,
            Img_Bg0_2,
            Img_Bg1,
            Img_Bg2,
            Img_Firstbg,
            Img_Firstbg1,
            Img_Firstbg2,
            Txt_First_Time_Txt,
            Efx_Action,
        }
        /// <summary>
        /// Twenty members, ending with Text_money at 20.
        /// </summary>
        public enum Objs_ItemGuildInfo
        {
            None = 0,
            Text_name,
            Img_Icon,
            Txt_Notice,
            Txt_Lv,
            Text_ranknum,
            Text_leaguer_num,
            Text_active,
            Btn_Apply,
            Img_Num_bg,
            Btn_SignSet,
            Btn_NoticeSet,
            Progress,
            Txt_LeaderName,
            Txt_GuildID,
            Txt_GuildExperience,
            Con_other,
            Con_my,
            Txt_Apply,
            Txt_Notice_Title,
            Text_money,
        }
        /// <summary>
        /// Twenty-three members, ending with Con_New at 23.
        /// </summary>
        public enum Objs_ItemGuildPetDonation
        {
            None = 0,
            Txt_Pet_apply,
            Txt_Pet_have,
            SomItem_Pet,
            Txt_Pet_name,
            ProgressBar,
            Txt_Percentage,
            Txt_Reset_time,
            Txt_Award_Name,
            Txt_Money,
            Txt_Redonation,
            Btn_Donation,
            Btn_Detail,
            Txt_Donation,
            Img_Complete,
            Txt_Over,
            Img_Award_bg,
            Img_New,
            Img_Award,
            Txt_Pet_Receieve,
            Txt_AwardTitle,
            Txt_Award_Count,
            Img_Redonation,
            Con_New,
        }
        /// <summary>
        /// A single member, Txt_PrayDeatail, numbered 1.
        /// </summary>
        public enum Objs_ItemGuildPray_LogDetail
        {
            None = 0,
            Txt_PrayDeatail,
        }
        /// <summary>
        /// Fourteen members, ending with the three containers.
        /// </summary>
        public enum Objs_ItemGuildPray_Type
        {
            None = 0,
            Txt_Type_title,
            Img_Type,
            Txt_Speed_add,
            Txt_Active_add,
            Txt_Money_add,
            Txt_Contribution_add,
            Img_Money,
            Txt_Money,
            Btn_Pray,
            Img_Tech,
            Txt_Tech,
            /// <summary>
            /// Con_type_1 is 12, Con_type_2 13, Con_type_3 14, so the suffix plus 11 gives the
            /// value.
            /// </summary>
            Con_type_1,
            Con_type_2,
            Con_type_3,
        }
        /// <summary>
        /// Nineteen members; Btn_Upgrade is 9 and Img_LearnedNew ends at 19.
        /// </summary>
        public enum Objs_ItemGuildScienceDetail
        {
            None = 0,
            Image_science_icon,
            Text_science_level,
            Text_science_name,
            Text_science_award,
            Text_science_next,
            Txt_Money,
            Img_Money,
            Img_Limt,
            Btn_Upgrade,
            Btn_GuildLock,
            Img_Top,
            Txt_Lock,
            Txt_Top,
            Txt_Limit,
            Btn_Vector,
            Image_Limit,
            Txt_Limit_Upgrade,
            Img_UpNew,
            Img_LearnedNew,
        }
        /// <summary>
        /// Eleven members, ending with Img_Buy_Bg at 11.
        /// </summary>
        public enum Objs_ItemGuildShop
        {
            None = 0,
            UI_SonItem,
            Txt_Num,
            Txt_Name,
            Txt_Money,
            Img_AlreadyBuy,
            Img_Discount,
            Txt_Discount,
            Txt_Original,
            Img_Original,
            Img_numBg,
            Img_Buy_Bg,
        }
        /// <summary>
        /// Thirteen members, ending with Txt_GuildMoney at 13.
        /// </summary>
        public enum Objs_ItemGuildTrainingCamp_Type
        {
            None = 0,
            Img_Type,
            Txt_Practice_time,
            Txt_Active_add,
            Txt_Contribution_add,
            Txt_Experience_add,
            Txt_Money,
            Img_ComPractice,
            /// <summary>
            /// Img_Title_diff1 is 8, but Txt_Training_Type (9) sits between it and Img_Title_diff2
            /// (10) and Img_Title_diff3 (11), so the three are not consecutive.
            /// </summary>
            Img_Title_diff1,
            Txt_Training_Type,
            Img_Title_diff2,
            Img_Title_diff3,
            Btn_Practice,
            Txt_GuildMoney,
        }
        public enum Objs_ItemGuild_ChapterAwardPreview
        {
            None = 0,
            Txt_Name,
            Txt_Num,
            Img_Icon,
            Img_Num,
            Img_IconOverlay,
        }
        /// <summary>
        /// Twelve members, ending with Img_New at 12.
        /// </summary>
        public enum Objs_ItemGuild_CopyChapterDetail
        {
            None = 0,
            Txt_ChapterName,
            Txt_Difficulty,
            Txt_Progress,
            ProgressBar,
            Txt_State,
            Txt_Percentage,
            Btn_Confirm,
            Img_NoComplete,
            Txt_NoComplete,
            Img_Bg,
            Img_Bg_Far,
            Img_New,
        }
        /// <summary>
        /// Eight members, ending with Img_Complete at 8.
        /// </summary>
        public enum Objs_ItemGuild_CopyMainStage
        {
            None = 0,
            Img_Stage,
            Txt_Difficulty,
            ProgressBar,
            Txt_State,
            Txt_Percentage,
            Img_Conduct,
            Img_NotOpen,
            Img_Complete,
        }
        /// <summary>
        /// Nine members, ending with Txt_Count_Title at 9.
        /// </summary>
        public enum Objs_ItemJewel
        {
            None = 0,
            Img_JewelIcon,
            Img_JewelQuality,
            Txt_JewelName,
            Txt_Attribute,
            Txt_Count,
            Obj_EquipButton,
            Obj_RemoveEquipButton,
            SonItem_JewelDetail,
            Txt_Count_Title,
        }
        /// <summary>
        /// Twelve members; SonItem_TarJewel is 11 and SonItem_NeedJewel 12.
        /// </summary>
        public enum Objs_ItemJewelComposite
        {
            None = 0,
            Img_JewelIcon,
            Img_JewelQuality,
            Txt_JewelName,
            Txt_Attribute,
            Img_LowerJewelIcon,
            Img_LowerJewelQuality,
            Txt_LowerJewelName,
            Txt_LowerJewelCount,
            Txt_Cost,
            Btn_Composite,
            SonItem_TarJewel,
            SonItem_NeedJewel,
        }
        /// <summary>
        /// Twelve members, ending with Img_CanMakeSlotNew at 12.
        /// </summary>
        public enum Objs_ItemJewelSlot
        {
            None = 0,
            Img_Jewel,
            Txt_Name,
            Img_Lock,
            Btn_Unlock,
            Img_Empty,
            Txt_Attribute,
            Btn_Rplace,
            Txt_AddJewelSocketCost,
            Img_Not_Frist_Unlock,
            SonItem_Jewel,
            Img_EmptySlotNew,
            Img_CanMakeSlotNew,
        }
        /// <summary>
        /// Txt_TaskName1 is 3 and Txt_TaskName2 is 6; the suffixes do not match the values.
        /// </summary>
        public enum Objs_ItemLeftActivity
        {
            None = 0,
            Img_Icon,
            Con_HaveCountDown,
            Txt_TaskName1,
            Txt_CountDownTime,
            Con_NoCountDown,
            Txt_TaskName2,
            Img_Receieve,
            Txt_Receieve,
        }
        public enum Objs_ItemLevelupMeterial
        {
            None = 0,
            Img_Icon,
            Img_Quality,
            Txt_Count,
            Img_IconOverlay,
        }
        /// <summary>
        /// Nine members, ending with Img_New at 9.
        /// </summary>
        public enum Objs_ItemMail
        {
            None = 0,
            Img_Icon,
            Img_IconGift,
            Txt_Title,
            Txt_Date,
            Txt_Content,
            Btn_Receive,
            Btn_Delete,
            Lst_Awards,
            Img_New,
        }
        public enum Objs_ItemMailAward
        {
            None = 0,
            Img_Icon,
            Txt_Num,
            Img_Frame,
            Img_NumBG,
            Img_IconOverlay,
        }
        /// <summary>
        /// Con_New0 is 3, Img_New1 5 and Img_New2 6; Txt_MenuNameDisable ends at 9.
        /// </summary>
        public enum Objs_ItemMajorMainMenu
        {
            None = 0,
            Txt_MenuName,
            Img_MenuIcon,
            Con_New0,
            Txt_New0,
            Img_New1,
            Img_New2,
            Unlock_Con,
            Unlock_Desc,
            Txt_MenuNameDisable,
        }
        /// <summary>
        /// Declares only None = 0, so the only named value of this type is zero, which is also its
        /// default.
        /// </summary>
        public enum Objs_ItemMapPVESword
        {
            None = 0,
        }
        /// <summary>
        /// Thirteen members, ending with Img_NumBg at 13.
        /// </summary>
        public enum Objs_ItemMarketGoods
        {
            None = 0,
            Img_Box,
            Img_Icon,
            Txt_Num,
            Img_Discount,
            Txt_Discount,
            Img_Gold,
            Txt_Money,
            Img_AlreadyBuy,
            Txt_Name,
            Img_Bg2,
            Txt_AlreadyBuy,
            Img_IconOverlay,
            Img_NumBg,
        }
        /// <summary>
        /// Six members, ending with Txt_GoldCost at 6.
        /// </summary>
        public enum Objs_ItemMeltPaperCost
        {
            None = 0,
            Img_Quality,
            Img_Item,
            Txt_Name,
            Txt_Cost,
            Img_ItemOverlay,
            Txt_GoldCost,
        }
        /// <summary>
        /// Three members, ending with Img_OwnFlag at 3; in Objs_ItemMeltSuitSelected, Img_OwnFlag
        /// is also 3.
        /// </summary>
        public enum Objs_ItemMeltSuitOwn
        {
            None = 0,
            Txt_SuitName,
            Txt_SlotName,
            Img_OwnFlag,
        }
        public enum Objs_ItemMeltSuitSelected
        {
            None = 0,
            Txt_Title,
            Txt_Name,
            Img_OwnFlag,
        }
        /// <summary>
        /// Eleven members, ending with Btn_ExchangeEquip at 11.
        /// </summary>
        public enum Objs_ItemMeltingExchangeEquip
        {
            None = 0,
            Img_EquipmentIcon,
            Img_EquipmentQuality,
            Txt_EquipmentName,
            Txt_EquipmentScore,
            Txt_EquipmentLevel,
            Txt_EquipmentAttribute,
            Lst_ExtraAttribute,
            Txt_MeltingCost,
            SonItem_Equip,
            Img_New,
            Btn_ExchangeEquip,
        }
        /// <summary>
        /// Twenty-four members; Txt_Progress is 10, Prog_Progress 11, and Obj_con ends at 24. The
        /// blank line before the closing brace adds no member.
        /// </summary>
        public enum Objs_ItemMission
        {
            None = 0,
            Img_Icon,
            Img_Frame,
            Txt_MissionTxt,
            Txt_CompleteDes,
            Txt_AwardDes,
            Btn_MissionGet,
            Txt_MissionGet,
            Btn_MissionProg,
            Txt_MissionProg,
            Txt_Progress,
            Prog_Progress,
            Img_Complete,
            Txt_AwardTitle,
            Img_Receieved,
            Txt_Receieved,
            Txt_NotReached,
            Lst_Award,
            Img_TaskIcon,
            Txt_Progress_InActivity,
            Txt_FinishedCondition,
            Img_FinishedConditionIcon,
            Txt_FinishedConditionNum,
            Txt_complete,
            Obj_con,

        }
        /// <summary>
        /// Seven members, ending with Img_IconOverlay at 7.
        /// </summary>
        public enum Objs_ItemMissionAward
        {
            None = 0,
            Img_Frame,
            Img_Icon,
            Txt_Odds,
            Txt_Name,
            Img_Count,
            Txt_Count,
            Img_IconOverlay,
        }
        /// <summary>
        /// The style containers are Con_Style_Aside 2, Con_Style_Left 3, Con_Style_Right 4; the
        /// arrows are Arrow_L 7, Arrow_R 8, Arrow_M 9.
        /// </summary>
        public enum Objs_ItemModuleCutsceneText
        {
            None = 0,
            Txt_Desc,
            Con_Style_Aside,
            Con_Style_Left,
            Con_Style_Right,
            Txt_Name_L,
            Txt_Name_R,
            Arrow_L,
            Arrow_R,
            Arrow_M,
        }
        public enum Objs_ItemMonster
        {
            None = 0,
            Img_Icon,
        }
        /// <summary>
        /// Eleven members, ending with Txt_GuildName_Title at 11.
        /// </summary>
        public enum Objs_ItemMyCharaInfo_InRankMy
        {
            None = 0,
            Img_CharaAvatar,
            Img_Vip,
            Img_RebirthLv,
            Txt_Lv,
            Txt_Lv_Title,
            Txt_CharaID,
            Txt_CharaName,
            Txt_Career,
            Img_Career,
            Txt_GuildName,
            Txt_GuildName_Title,
        }
        public enum Objs_ItemOffLineAward
        {
            None = 0,
            Txt_Name,
            Txt_Value,
        }
        /// <summary>
        /// Ten members; Txt_LevelAndLevelTitle is 10 here but 25 in Objs_ItemPetInfo.
        /// </summary>
        public enum Objs_ItemOtherPetInfo
        {
            None = 0,
            Img_FrameCard,
            Img_Star,
            Img_Icon,
            Txt_Name,
            Img_Max,
            Txt_FightAttrTitle,
            Txt_FightAttr,
            Con_FightSpecial,
            Txt_FightSpecialTitle,
            Txt_LevelAndLevelTitle,
        }
        /// <summary>
        /// The suffix of each Lst_StageChapter member equals its value, for example
        /// Lst_StageChapter3 is 3; this holds only while no member is inserted before them.
        /// </summary>
        public enum Objs_ItemPVECharpter
        {
            None = 0,
            Lst_StageChapter1,
            Lst_StageChapter2,
            Lst_StageChapter3,
            Lst_StageChapter4,
            Lst_StageChapter5,
        }
        public enum Objs_ItemPVEMap
        {
            None = 0,
            Lst_Map,
        }
        public enum Objs_ItemPet
        {
            None = 0,
            Con_SonPetItem,
            Txt_DisCharge,
            Txt_Carry,
        }
        /// <summary>
        /// Sixteen members: Con_SonPetAttrN is N plus 2, Con_SonMonsterAttrN is N plus 5,
        /// Img_PetMatchAttrN is N plus 8, Img_MonsterMatchAttrN is N plus 11, and Con_HavePet ends
        /// at 16.
        /// </summary>
        public enum Objs_ItemPetAndMonster
        {
            None = 0,
            Img_Pet,
            Img_Monster,
            Con_SonPetAttr1,
            Con_SonPetAttr2,
            Con_SonPetAttr3,
            Con_SonMonsterAttr1,
            Con_SonMonsterAttr2,
            Con_SonMonsterAttr3,
            Img_PetMatchAttr1,
            Img_PetMatchAttr2,
            Img_PetMatchAttr3,
            Img_MonsterMatchAttr1,
            Img_MonsterMatchAttr2,
            Img_MonsterMatchAttr3,
            Con_NotHavePet,
            Con_HavePet,

        }
        /// <summary>
        /// Nine members, ending with Img_IconOverlay at 9.
        /// </summary>
        public enum Objs_ItemPetAwardItem
        {
            None = 0,
            Img_Frame,
            Img_Icon,
            Txt_Name,
            Txt_Num,
            Img_GetTxt,
            Img_Get,
            Img_NotGetTxt,
            Img_NotGet,
            Img_IconOverlay,
        }
        /// <summary>
        /// Forty-seven members, the largest enum here; Img_Star is 2 and Img_Star1 is 29, so the
        /// trailing 1 marks a separate member, not a related value.
        /// </summary>
        public enum Objs_ItemPetInfo
        {
            None = 0,
            Img_FrameCard,
            Img_Star,
            Img_Icon,
            Txt_LevelTitle,
            Txt_Level,
            Txt_Name,
            Img_CombineNew,
            Img_Max,
            Txt_FightAttrTitle,
            Txt_FightAttr,
            Con_FightSpecial,
            Lst_FightSkills,
            Txt_SeekTitle,
            Txt_SeekAttrTitle,
            Lst_SeekAttr,
            Lst_SeekSkill,
            Txt_FightTitle,
            Txt_FightSpecialTitle,
            Txt_PieceName,
            Txt_OwnerTitle,
            Txt_OwnerCount,
            Txt_SeekSkillTitle,
            Txt_RaceTitle,
            Txt_Race,
            Txt_LevelAndLevelTitle,
            Txt_Status,
            Img_UpStarNew,
            Img_WakeUpNew,
            Img_Star1,
            Txt_Name1,
            Img_Max1,
            Txt_QulityColorName,
            Pro_Exp,
            Txt_Exp,
            /// <summary>
            /// Img_LockSeekAttrN is N plus 34, so Img_LockSeekAttr1 is 35 and Img_LockSeekAttr3 is
            /// 37.
            /// </summary>
            Img_LockSeekAttr1,
            Img_LockSeekAttr2,
            Img_LockSeekAttr3,
            /// <summary>
            /// Con_LockSeekSkll1 is 38 and its Des text is 39; Con_LockSeekSkll2 is 40 and its Des
            /// text is 41.
            /// </summary>
            Con_LockSeekSkll1,
            Txt_LockSeekSkll1Des,
            Con_LockSeekSkll2,
            Txt_LockSeekSkll2Des,
            Lst_FightSkillsResult,
            /// <summary>
            /// Txt_LockSeekAttrNUnLockDes is N plus 42, so the first is 43 and the third is 45.
            /// </summary>
            Txt_LockSeekAttr1UnLockDes,
            Txt_LockSeekAttr2UnLockDes,
            Txt_LockSeekAttr3UnLockDes,
            Txt_MaxPlayerLevel,
            /// <summary>
            /// Efx_LevelUp is 47, the highest value in the enum; adding a member after it gives 48
            /// and leaves every earlier value unchanged.
            /// </summary>
            Efx_LevelUp,
           
        }
    }
}
