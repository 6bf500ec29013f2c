/*
 * Declares, inside the sealed partial UIHandler class, a long run of nested public enums whose
 * members give fixed integer values to names. Every enum here reserves 0 for None and numbers its
 * other members consecutively from 1 in declaration order, so within one enum no two names share a
 * value and the largest value is the member count minus one. Because each value is written out,
 * moving a line does not change its number, but editing a number changes what that member becomes
 * under an int cast. The enums hold no state and call nothing; being nested, they are named from
 * outside as UIHandler plus the enum name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// Holds 32 members, values 0 through 31; a member appended at the end would need 32.
        /// Numbers follow declaration order, not similar names: Img_Farbg is 1 while Img_Farbg2 is
        /// 26. Groups with digits are contiguous, so Img_Pet n equals n + 18, Img_Monster n equals
        /// n + 21 and Frame_Pet n equals n + 28; for example, Frame_Pet2 is 30.
        /// </summary>
        public enum Objs_ItemPetMission
        {
            /// <summary>
            /// Zero is the default value of any field, local or array element of an enum type, so
            /// an unassigned value of this type reads as None rather than as Img_Farbg.
            /// </summary>
            None = 0,
            Img_Farbg = 1,
            Txt_Name = 2,
            Txt_Time = 3,
            Txt_Exp = 4,
            Lst_MissionAward = 5,
            /// <summary>
            /// Here the number runs opposite to the digit in the name: Con_Monster3 is 6 and
            /// Con_Monster1 is 8, and likewise Lst_Monster3 is 9 and Lst_Monster1 is 11. Any
            /// arithmetic from a digit to one of these members must reverse it: 9 minus the digit
            /// gives the Con value, and 12 minus the digit gives the Lst value.
            /// </summary>
            Con_Monster3 = 6,
            Con_Monster2 = 7,
            Con_Monster1 = 8,
            Lst_Monster3 = 9,
            Lst_Monster2 = 10,
            Lst_Monster1 = 11,
            Img_MidBg = 12,
            Txt_Prise = 13,
            Txt_LeftTime = 14,
            Txt_LeftTimeCount = 15,
            Btn_Prise = 16,
            Btn_Left = 17,
            Txt_Double = 18,
            Img_Pet1 = 19,
            Img_Pet2 = 20,
            Img_Pet3 = 21,
            Img_Monster1 = 22,
            Img_Monster2 = 23,
            Img_Monster3 = 24,
            Img_NearBg = 25,
            Img_Farbg2 = 26,
            Img_MidBg2 = 27,
            Img_NearBg2 = 28,
            Frame_Pet1 = 29,
            Frame_Pet2 = 30,
            Frame_Pet3 = 31,
        }

        /// <summary>
        /// Holds 8 members, values 0 through 7; Txt_Add is 2 and Btn_AddOrReplace is 5.
        /// </summary>
        public enum Objs_ItemPetSlot
        {
            None = 0,
            Con_SonItemPetInfo = 1,
            Txt_Add = 2,
            Con_Lock = 3,
            Txt_UnLockCondition = 4,
            Btn_AddOrReplace = 5,
            Img_New = 6,
            Img_Bg = 7,
        }

        /// <summary>
        /// The two blocks of three are offset by exactly 3: Img_Skill1 is 2 and Img_Skill2 is 5,
        /// Txt_Skill1 is 4 and Txt_Skill2 is 7, so a Skill2 member equals its Skill1 counterpart
        /// plus 3.
        /// </summary>
        public enum Objs_ItemPetUsedSkill
        {
            None = 0,
            Img_Icon = 1,
            Img_Skill1 = 2,
            Img_Skill1Quality = 3,
            Txt_Skill1 = 4,
            Img_Skill2 = 5,
            Img_Skill2Quality = 6,
            Txt_Skill2 = 7,
            Txt_NotHaveUsed = 8,
        }

        /// <summary>
        /// Holds 12 members, values 0 through 11. Renaming a member such as Txt_Activire keeps its
        /// number 3 but changes the string that ToString returns and the text that Enum.Parse
        /// accepts.
        /// </summary>
        public enum Objs_ItemPet_InPetStorage
        {
            None = 0,
            Con_SonItemPetInfo = 1,
            Btn_Activite = 2,
            Txt_Activire = 3,
            Btn_Upgrade = 4,
            Txt_Upgrade = 5,
            Txt_NextStar = 6,
            Prog_PiecePro = 7,
            Txt_PiecePer = 8,
            Btn_WakeUp = 9,
            Txt_WakeUp = 10,
            Txt_Own = 11,
        }

        /// <summary>
        /// Txt_Name is 1 and Txt_Value is 2. Objs_ItemText further down declares the same names and
        /// numbers, but it is a separate type, so a value passes from one to the other only through
        /// an explicit cast.
        /// </summary>
        public enum Objs_ItemPropValue
        {
            None = 0,
            Txt_Name = 1,
            Txt_Value = 2,
        }

        /// <summary>
        /// Holds 10 members, values 0 through 9; Img_New, Img_HaveReceived and Img_HaveSend take
        /// the last three, 7, 8 and 9.
        /// </summary>
        public enum Objs_ItemReceivedGift
        {
            None = 0,
            Con_SonFriendCharaInfo = 1,
            Txt_Received = 2,
            Txt_InReturn = 3,
            Btn_GetNormalGift = 4,
            Btn_GetDiamondGift = 5,
            Btn_InReturn = 6,
            Img_New = 7,
            Img_HaveReceived = 8,
            Img_HaveSend = 9,
        }

        /// <summary>
        /// Only one named value besides None. C# lets any int be cast to an enum without error, so
        /// a variable of this type can hold 5 even though no member has that number; Enum.IsDefined
        /// tells named values from unnamed ones.
        /// </summary>
        public enum Objs_ItemRoleIcon
        {
            None = 0,
            Img_Icon = 1,
        }

        /// <summary>
        /// Holds 6 members, values 0 through 5, with SonItem_RoleInfo at 3 between the Txt_LockDesc
        /// and Btn_Select entries.
        /// </summary>
        public enum Objs_ItemRoleSlot
        {
            None = 0,
            Img_LockFlag = 1,
            Txt_LockDesc = 2,
            SonItem_RoleInfo = 3,
            Btn_Select = 4,
            Txt_EnableTip = 5,
        }

        /// <summary>
        /// Holds 10 members. Txt_UnLockDes is 4 while Txt_UnLockDesTitle is 9, so members with
        /// related names are not next to each other numerically.
        /// </summary>
        public enum Objs_ItemRune
        {
            None = 0,
            Img_Icon = 1,
            Txt_Name = 2,
            Txt_Des = 3,
            Txt_UnLockDes = 4,
            Btn_UnLocked = 5,
            Img_New = 6,
            Img_UnLocked = 7,
            Txt_UnLocked = 8,
            Txt_UnLockDesTitle = 9,
        }

        /// <summary>
        /// Holds 10 members; Txt_OwnStatus is 3 and Img_OwnStatus is 9, showing again that the
        /// numbers follow the order of declaration only.
        /// </summary>
        public enum Objs_ItemRune_InArenaShop
        {
            None = 0,
            Img_Icon = 1,
            Txt_Name = 2,
            Txt_OwnStatus = 3,
            Txt_CanActiveRune = 4,
            Txt_RuneDes = 5,
            Txt_Buy = 6,
            Img_CurrencyIcon = 7,
            Txt_Count = 8,
            Img_OwnStatus = 9,
        }

        /// <summary>
        /// Its first three members match the first three of Objs_ItemSeekSkill by name and number:
        /// Img_Frame 1, Img_Icon 2, Txt_Name 3. Objs_ItemSeekSkill adds Txt_Des at 4.
        /// </summary>
        public enum Objs_ItemSeekAttr
        {
            None = 0,
            Img_Frame = 1,
            Img_Icon = 2,
            Txt_Name = 3,
        }

        /// <summary>
        /// Con_SonSeekAttr is 1 and Img_Match is 2, the same numbers that
        /// Objs_ItemSeekSkillAndMatchIcon gives to Con_SonSeekSkil and Img_Match.
        /// </summary>
        public enum Objs_ItemSeekAttrAndMatchIcon
        {
            None = 0,
            Con_SonSeekAttr = 1,
            Img_Match = 2,
        }

        /// <summary>
        /// Tog_Select is 2 here and in Objs_ItemSeekSkill_InPetRefiningSeekSkillLst, and both enums
        /// put their single Con_Son member at 1.
        /// </summary>
        public enum Objs_ItemSeekAttr_InPetRefiningSeekAttrLst
        {
            None = 0,
            Con_SonPetSeekAttr = 1,
            Tog_Select = 2,
        }

        /// <summary>
        /// Holds 5 members, values 0 through 4.
        /// </summary>
        public enum Objs_ItemSeekSkill
        {
            None = 0,
            Img_Frame = 1,
            Img_Icon = 2,
            Txt_Name = 3,
            Txt_Des = 4,
        }

        /// <summary>
        /// Con_SonSeekSkil is 1 and Img_Match is 2. Enum.Parse matches names exactly, so the text
        /// must be written as this member is named.
        /// </summary>
        public enum Objs_ItemSeekSkillAndMatchIcon
        {
            None = 0,
            Con_SonSeekSkil = 1,
            Img_Match = 2,
        }

        /// <summary>
        /// Con_SonPetSeekSkill is 1 and Tog_Select is 2.
        /// </summary>
        public enum Objs_ItemSeekSkill_InPetRefiningSeekSkillLst
        {
            None = 0,
            Con_SonPetSeekSkill = 1,
            Tog_Select = 2,
        }

        /// <summary>
        /// Holds 5 members, values 0 through 4.
        /// </summary>
        public enum Objs_ItemShop
        {
            None = 0,
            Img_Jewel = 1,
            Img_Quality = 2,
            Txt_Name = 3,
            Txt_Cost = 4,
        }

        /// <summary>
        /// Holds 10 members. Text_Cost uses a different prefix from Txt_Name and Txt_Desc, so code
        /// that picks members by prefix would skip it. Img_IconOverlay is last, at 9.
        /// </summary>
        public enum Objs_ItemShopFashion
        {
            None = 0,
            Img_Quality = 1,
            Img_Icon = 2,
            Txt_Name = 3,
            Txt_Desc = 4,
            Text_Cost = 5,
            Img_Button_buy = 6,
            Img_Button_dresson = 7,
            Img_Button_tryon = 8,
            Img_IconOverlay = 9,
        }

        /// <summary>
        /// Members here mix letter case, as in Text_name and Img_icon. Enum.Parse is case-sensitive
        /// unless its ignoreCase overload is used, so the string Text_Name does not match
        /// Text_name.
        /// </summary>
        public enum Objs_ItemShopFashionDetail
        {
            None = 0,
            Text_name = 1,
            Img_icon = 2,
            Text_price = 3,
            Button_buy = 4,
            Button_dress = 5,
        }

        /// <summary>
        /// Holds 11 members, values 0 through 10, with Efx_SignAction the highest.
        /// </summary>
        public enum Objs_ItemSign
        {
            None = 0,
            Img_Quality = 1,
            Img_Icon = 2,
            Img_CountBg = 3,
            Txt_Name = 4,
            Txt_Count = 5,
            Img_SignedIcon = 6,
            Txt_VIP = 7,
            Img_Active = 8,
            Img_IconOverlay = 9,
            Efx_SignAction = 10,
        }

        /// <summary>
        /// Holds 15 members, values 0 through 14; Btn_Upgrade is 6 while Img_Btn_UpgradeBg is 13
        /// and Efx_Upgrade is 14.
        /// </summary>
        public enum Objs_ItemSkill
        {
            None = 0,
            Img_CostIcon = 1,
            Txt_Cost = 2,
            Txt_LevelNeed = 3,
            Img_New = 4,
            Img_Cover = 5,
            Btn_Upgrade = 6,
            Btn_Replce = 7,
            Con_SonSkillInfo = 8,
            Txt_UnLockLevel = 9,
            Txt_MaxLevel = 10,
            Img_HaveUsed = 11,
            Img_NewSkill = 12,
            Img_Btn_UpgradeBg = 13,
            Efx_Upgrade = 14,
        }

        /// <summary>
        /// Holds 3 members: None, Img_Icon 1 and Con_Effect 2.
        /// </summary>
        public enum Objs_ItemSkillBattle
        {
            None = 0,
            Img_Icon = 1,
            Con_Effect = 2,
        }

        /// <summary>
        /// Holds 13 members. Txt_CoolTimeTxt is 6 and Txt_CoolTime is 10; the Rune members are
        /// spread out at 7, 8, 11 and 12.
        /// </summary>
        public enum Objs_ItemSkillInfo
        {
            None = 0,
            Img_Icon = 1,
            Txt_NameAndLevel = 2,
            Txt_Name = 3,
            Txt_DesAndRuneDes = 4,
            Txt_Des = 5,
            Txt_CoolTimeTxt = 6,
            Img_RuneIcon = 7,
            Txt_RuneName = 8,
            Txt_Level = 9,
            Txt_CoolTime = 10,
            Txt_RuneTitle = 11,
            Txt_RuneDes = 12,
        }

        /// <summary>
        /// Holds 7 members, values 0 through 6, with Lst_Runes first at 1.
        /// </summary>
        public enum Objs_ItemSkillInfo_InArenaShop
        {
            None = 0,
            Lst_Runes = 1,
            Img_Icon = 2,
            Txt_Level = 3,
            Txt_Name = 4,
            Txt_Own = 5,
            Txt_Lock = 6,
        }

        /// <summary>
        /// Holds 5 members, values 0 through 4.
        /// </summary>
        public enum Objs_ItemSkillSlot
        {
            None = 0,
            Img_Add = 1,
            Img_Lock = 2,
            Con_SonSkillInfo = 3,
            Img_UnLockNew = 4,
        }

        /// <summary>
        /// Holds 3 members: None, Con_SonItemSkillInfo 1 and Img_New 2.
        /// </summary>
        public enum Objs_ItemSkillSmall
        {
            None = 0,
            Con_SonItemSkillInfo = 1,
            Img_New = 2,
        }

        /// <summary>
        /// Holds 3 members; Con_SonFoldSkill is 1 and Con_SonUnFoldSkill is 2.
        /// </summary>
        public enum Objs_ItemSkill_InArenaShop
        {
            None = 0,
            Con_SonFoldSkill = 1,
            Con_SonUnFoldSkill = 2,
        }

        /// <summary>
        /// Img_Icon is 3, after Btn_Go at 2, so the icon member has the highest value.
        /// </summary>
        public enum Objs_ItemSource
        {
            None = 0,
            Txt_Source = 1,
            Btn_Go = 2,
            Img_Icon = 3,
        }

        /// <summary>
        /// Holds 16 members. Img_Gray, Img_Green, Img_Yellow and Img_Red form the contiguous range
        /// 1 to 4, so subtracting 1 maps them to 0 through 3. The four Con_ challenge members fill
        /// 10 through 13.
        /// </summary>
        public enum Objs_ItemStageInfo
        {
            None = 0,
            Img_Gray = 1,
            Img_Green = 2,
            Img_Yellow = 3,
            Img_Red = 4,
            Txt_LevelName = 5,
            Txt_LevelGold = 6,
            Txt_LevelExp = 7,
            Con_UnlockDesc = 8,
            Txt_UnlockDesc = 9,
            Con_NormalHaveChallenged = 10,
            Con_BossHaveChallenged = 11,
            Con_NormalNotChallenged = 12,
            Con_BossNotChallenged = 13,
            Img_CanChangeNearBossStage = 14,
            Img_CanNotChallengeBossStage = 15,
        }

        /// <summary>
        /// Holds 11 members. Txt_Double is 3 while Img_Double is 8, and Img_Active is 9 while
        /// Txt_Active is 10.
        /// </summary>
        public enum Objs_ItemStarFunctionInfo
        {
            None = 0,
            Txt_Condition = 1,
            Txt_Result = 2,
            Txt_Double = 3,
            Img_New = 4,
            Img_Lock = 5,
            Img_UnLocked = 6,
            Img_CanLock = 7,
            Img_Double = 8,
            Img_Active = 9,
            Txt_Active = 10,
        }

        /// <summary>
        /// Holds 16 members, values 0 through 15. The three Lst_ members are contiguous at 4, 5 and
        /// 6, and the Img_Pic variants sit at 3, 9 and 10.
        /// </summary>
        public enum Objs_ItemStoryChapter
        {
            None = 0,
            Img_Name = 1,
            Txt_Desc = 2,
            Img_Pic = 3,
            Lst_Cloud = 4,
            Lst_StoryCondition = 5,
            Lst_Reward = 6,
            Txt_Title_Conditions = 7,
            Txt_Title_Reward = 8,
            Img_Pic_Share = 9,
            Img_Pic_Detail = 10,
            Btn_GetReward = 11,
            Img_New = 12,
            Btn_Share = 13,
            Img_HasReward = 14,
            Txt_HasReward = 15,
        }

        /// <summary>
        /// Holds 3 members; Img_isOn is 1 and Txt_nameAndSlot is 2.
        /// </summary>
        public enum Objs_ItemSuitEquip
        {
            None = 0,
            Img_isOn = 1,
            Txt_nameAndSlot = 2,
        }

        /// <summary>
        /// Holds 5 members, values 0 through 4.
        /// </summary>
        public enum Objs_ItemSystem
        {
            None = 0,
            Txt_Title = 1,
            Txt_Content = 2,
            Btn_Detail = 3,
            Img_New = 4,
        }

        /// <summary>
        /// Img_bg1 and Img_bg2 are 1 and 2, so the digit equals the value.
        /// </summary>
        public enum Objs_ItemTestTask
        {
            None = 0,
            Img_bg1 = 1,
            Img_bg2 = 2,
            Txt_TaskName = 3,
        }

        /// <summary>
        /// Same layout as Objs_ItemPropValue: Txt_Name 1 and Txt_Value 2.
        /// </summary>
        public enum Objs_ItemText
        {
            None = 0,
            Txt_Name = 1,
            Txt_Value = 2,
        }

        /// <summary>
        /// A single named value, Lst_Floor at 1, besides None.
        /// </summary>
        public enum Objs_ItemTowerAllFloor
        {
            None = 0,
            Lst_Floor = 1,
        }

        /// <summary>
        /// Holds 9 members. Unlock_MapTowerFloor_Con is 4 and its _Desc is 5, the same
        /// Con-then-Desc pairing used in the larger enums below.
        /// </summary>
        public enum Objs_ItemTowerFloor
        {
            None = 0,
            Txt_FloorNum1 = 1,
            Txt_FloorNum2 = 2,
            Img_NewFlag = 3,
            Unlock_MapTowerFloor_Con = 4,
            Unlock_MapTowerFloor_Desc = 5,
            Btn_Check = 6,
            Txt_Enter = 7,
            Img_Select = 8,
        }

        /// <summary>
        /// Holds 8 members; Btn_Sweep is 4 and Btn_Challenge is 5, and the two UnLock condition
        /// texts end the list at 6 and 7.
        /// </summary>
        public enum Objs_ItemTowerStageDetail
        {
            None = 0,
            Txt_StageName = 1,
            Txt_ReWardTitle = 2,
            Lst_ReWards = 3,
            Btn_Sweep = 4,
            Btn_Challenge = 5,
            Txt_UnLockStarCon = 6,
            Txt_UnLockStageCon = 7,
        }

        /// <summary>
        /// Holds 5 members, values 0 through 4.
        /// </summary>
        public enum Objs_ItemUpStarDes
        {
            None = 0,
            Img_Icon = 1,
            Img_Frame = 2,
            Txt_Des = 3,
            Img_Line = 4,
        }

        /// <summary>
        /// A single named value, Txt_Value at 1.
        /// </summary>
        public enum Objs_ItemValsTxtWithColor
        {
            None = 0,
            Txt_Value = 1,
        }

        /// <summary>
        /// Holds 8 members; Lst_SeekAttr and Lst_SeekSkill are adjacent at 4 and 5.
        /// </summary>
        public enum Objs_Item_InSelectMissionPet
        {
            None = 0,
            Con_SonItemInfo = 1,
            Txt_SuccessRate = 2,
            Tog_Select = 3,
            Lst_SeekAttr = 4,
            Lst_SeekSkill = 5,
            Txt_Success = 6,
            Txt_NoSeekSkill = 7,
        }

        /// <summary>
        /// A single named value, Lst_jewel at 1, with a lowercase letter after the underscore.
        /// </summary>
        public enum Objs_JewelComposite
        {
            None = 0,
            Lst_jewel = 1,
        }

        /// <summary>
        /// Holds 13 members, values 0 through 12. SonItem_JewelDetail is 9, after the two Con_
        /// button members at 7 and 8.
        /// </summary>
        public enum Objs_JewelDetail
        {
            None = 0,
            Img_JewelIcon = 1,
            Img_JewelQuality = 2,
            Txt_JewelName = 3,
            Txt_JewelType = 4,
            Txt_Attribute = 5,
            Txt_Count = 6,
            Con_ComposeEquipButton = 7,
            Con_RemoveEquipButton = 8,
            SonItem_JewelDetail = 9,
            Btn_GoCompositeUI = 10,
            Btn_Remove = 11,
            Txt_CountTip = 12,
        }

        /// <summary>
        /// Holds 11 members; Lst_Jewel is 4 but Lst_JewelSlot is 8.
        /// </summary>
        public enum Objs_JewelInlay
        {
            None = 0,
            Img_EquipIcon = 1,
            Img_EquipQuality = 2,
            Txt_EquipName = 3,
            Lst_Jewel = 4,
            Obj_Cannot_inlay = 5,
            Btn_RemoveAllJewel = 6,
            Img_Flag_Disable = 7,
            Lst_JewelSlot = 8,
            SonItem_Equip = 9,
            Txt_NotReach = 10,
        }

        /// <summary>
        /// A single named value, Lst_LeftActivity at 1.
        /// </summary>
        public enum Objs_LeftActivity
        {
            None = 0,
            Lst_LeftActivity = 1,
        }

        /// <summary>
        /// Holds 7 members, values 0 through 6, with the two Btn_ members last.
        /// </summary>
        public enum Objs_LeftActivityDetail
        {
            None = 0,
            Txt_ActivityTitle = 1,
            Txt_CountDownTime = 2,
            Txt_CountDes = 3,
            Lst_Items = 4,
            Btn_MakeSure = 5,
            Btn_Receieve = 6,
        }

        /// <summary>
        /// Holds 13 members. Title and value texts pair up as consecutive numbers:
        /// Txt_SweepNumTitle 5 and Txt_SweepNum 6, Txt_DifficultyTitle 8 and Txt_Difficulty 9,
        /// Txt_BossNameTitle 10 and Txt_BossName 11.
        /// </summary>
        public enum Objs_LevelInfo
        {
            None = 0,
            Txt_LevelName = 1,
            Img_BossIcon = 2,
            Txt_DropTxt = 3,
            Lst_DropItems = 4,
            Txt_SweepNumTitle = 5,
            Txt_SweepNum = 6,
            Btn_Sweep = 7,
            Txt_DifficultyTitle = 8,
            Txt_Difficulty = 9,
            Txt_BossNameTitle = 10,
            Txt_BossName = 11,
            Btn_BossInfo = 12,
        }

        /// <summary>
        /// Holds 9 members. The four Con_ members fill 5 through 8, with Con_All last.
        /// </summary>
        public enum Objs_Loading
        {
            None = 0,
            Txt_Desc = 1,
            Prog_Loader = 2,
            Txt_TipTitle = 3,
            Txt_TipDesc = 4,
            Con_Loader = 5,
            Con_Bg = 6,
            Con_Logo = 7,
            Con_All = 8,
        }

        /// <summary>
        /// A single named value, Con_Logo at 1.
        /// </summary>
        public enum Objs_LoginBg
        {
            None = 0,
            Con_Logo = 1,
        }

        /// <summary>
        /// Holds 5 members; RImg_Avatar at 1 is the only member with that prefix in these enums.
        /// </summary>
        public enum Objs_LoginCharaSelect
        {
            None = 0,
            RImg_Avatar = 1,
            Lst_Chara = 2,
            Btn_Logout = 3,
            Btn_EnterGame = 4,
        }

        /// <summary>
        /// Holds 12 members, values 0 through 11, with Btn_ClearLocalData at 10 and Btn_Cheat at
        /// 11.
        /// </summary>
        public enum Objs_LoginMain
        {
            None = 0,
            Txt_BtnWeiXinName = 1,
            Txt_BtnQQName = 2,
            Txt_BtnQuestName = 3,
            SonItem_OneEquipSlot = 4,
            Btn_LoginByWeiXin = 5,
            Btn_LoginByQQ = 6,
            Btn_LoginByAnonymous = 7,
            Txt_RightOwner = 8,
            Txt_RightVer = 9,
            Btn_ClearLocalData = 10,
            Btn_Cheat = 11,
        }

        /// <summary>
        /// Holds 6 members; Txt_RightOwner and Txt_RightVer are 4 and 5 here but 8 and 9 in
        /// Objs_LoginMain, so equal names do not mean equal numbers across enums.
        /// </summary>
        public enum Objs_LoginMain_BS
        {
            None = 0,
            Txt_Title_Usr = 1,
            Txt_Title_Psw = 2,
            Btn_Login = 3,
            Txt_RightOwner = 4,
            Txt_RightVer = 5,
        }

        /// <summary>
        /// Holds 18 members, values 0 through 17. The two empty-state groups are Con_NoMail 14 and
        /// Txt_NoMail 15, then Con_NoSystem 16 and Txt_NoSystem 17.
        /// </summary>
        public enum Objs_MailMain
        {
            None = 0,
            Txt_MailCount = 1,
            Tab_Menus = 2,
            Img_MailNew = 3,
            Img_SystemNew = 4,
            Con_Mail = 5,
            Con_SysMail = 6,
            List_Mail = 7,
            List_SysMail = 8,
            Txt_ReceiveAll = 9,
            Txt_NewMailCount = 10,
            Txt_NewSystemMailCount = 11,
            Txt_MailName = 12,
            Txt_NotifyName = 13,
            Con_NoMail = 14,
            Txt_NoMail = 15,
            Con_NoSystem = 16,
            Txt_NoSystem = 17,
        }

        /// <summary>
        /// Holds 47 members, values 0 through 46, the largest enum in this group.
        /// </summary>
        public enum Objs_MajorMain
        {
            None = 0,
            Tabs_MenuSub = 1,
            Tabs_MenuMain = 2,
            Img_NewMail = 3,
            Txt_NewMailCount = 4,
            Img_ActivityNew = 5,
            Img_SignNew = 6,
            Img_MissionNew = 7,
            Txt_NewMissionCount = 8,
            Img_NewSkyTowner = 9,
            Img_RMBShopNew = 10,
            Img_Map_PlunderNew = 11,
            Img_GuildNew = 12,
            Img_FriendNew = 13,
            Img_RankNew = 14,
            Img_GuildNew1 = 15,
            /// <summary>
            /// From here through 41 every Unlock_ pair puts _Con on an even number and _Desc on the
            /// next odd one, for example Unlock_Arena_Con 26 and Unlock_Arena_Desc 27; the pattern
            /// resumes at 44 and 45 for Unlock_MapStroy.
            /// </summary>
            Unlock_Friend_Con = 16,
            Unlock_Friend_Desc = 17,
            Unlock_Shop_Con = 18,
            Unlock_Shop_Desc = 19,
            Unlock_Melt_Con = 20,
            Unlock_Melt_Desc = 21,
            Unlock_Mission_Con = 22,
            Unlock_Mission_Desc = 23,
            Unlock_Guild_Con = 24,
            Unlock_Guild_Desc = 25,
            Unlock_Arena_Con = 26,
            Unlock_Arena_Desc = 27,
            Unlock_Marchet_Con = 28,
            Unlock_Marchet_Desc = 29,
            Unlock_MapEvil_Con = 30,
            Unlock_MapEvil_Desc = 31,
            Unlock_MapTower_Con = 32,
            Unlock_MapTower_Desc = 33,
            Unlock_MapPlunder_Con = 34,
            Unlock_MapPlunder_Desc = 35,
            Unlock_Mail_Con = 36,
            Unlock_Mail_Desc = 37,
            Unlock_Rank_Con = 38,
            Unlock_Rank_Desc = 39,
            Unlock_Spread_Con = 40,
            Unlock_Spread_Desc = 41,
            Lst_MainMenu = 42,
            New_StoryMap = 43,
            Unlock_MapStroy_Con = 44,
            Unlock_MapStroy_Desc = 45,
            Btn_Story = 46,
        }

        /// <summary>
        /// Holds 40 members, values 0 through 39.
        /// </summary>
        public enum Objs_Map_ArenaMain
        {
            None = 0,
            Tab_Menu = 1,
            Con_Map_Arena = 2,
            Btn_Intro = 3,
            Txt_ArenaTime = 4,
            Con_SonMyInfo = 5,
            Txt_OpponentInfo = 6,
            Lst_OppentInfo = 7,
            Txt_LeftChallengeTime = 8,
            Btn_AddChallenge = 9,
            Con_Detail = 10,
            Con_Settlement = 11,
            Txt_SettleMentTitle = 12,
            Txt_NextStartTime = 13,
            Con_DailyAward = 14,
            Txt_TodayScoreTitle = 15,
            Txt_TodayScore = 16,
            Lst_DailyAward = 17,
            Con_Award = 18,
            Lst_Awards = 19,
            Con_Rank = 20,
            Con_SonArenaRank = 21,
            Con_RankCover = 22,
            Txt_RankUnderReview = 23,
            Txt_RankUnderReviewDes = 24,
            Con_ArenaShop = 25,
            Lst_Skills = 26,
            Txt_ArenaCurrcyOwnTitle = 27,
            Img_ArenaCurrcy = 28,
            Txt_ArenaCurrcyOwnCount = 29,
            /// <summary>
            /// Txt_SelectedManu1 through Txt_SelectedManu5 are contiguous at 30 to 34, so each
            /// equals its digit plus 29; Txt_SelectedManu3, for example, is 32.
            /// </summary>
            Txt_SelectedManu1 = 30,
            Txt_SelectedManu2 = 31,
            Txt_SelectedManu3 = 32,
            Txt_SelectedManu4 = 33,
            Txt_SelectedManu5 = 34,
            Txt_NextStartTimeTitle = 35,
            Unlock_MapArenaShop_Con = 36,
            Unlock_MapArenaShop_Desc = 37,
            Img_New = 38,
            Btn_Close = 39,
        }

        /// <summary>
        /// Holds 3 members: None, Txt_Title 1 and Lst_Evils 2.
        /// </summary>
        public enum Objs_Map_EvilMain
        {
            None = 0,
            Txt_Title = 1,
            Lst_Evils = 2,
        }

        /// <summary>
        /// Holds 7 members; SonItem_LayerInfo is last at 6, after Btn_Close at 5.
        /// </summary>
        public enum Objs_Map_TowerMain
        {
            None = 0,
            Con_Tower = 1,
            Img_Bg = 2,
            Lst_TowerAllFloor = 3,
            Txt_LeftSweepTimes = 4,
            Btn_Close = 5,
            SonItem_LayerInfo = 6,
        }

        /// <summary>
        /// Holds 18 members, values 0 through 17. Txt_Refresh is 15 and Txt_Refresh_Disable is 16.
        /// </summary>
        public enum Objs_MarketMain
        {
            None = 0,
            Prog_Sample = 1,
            Txt_RefreshTime = 2,
            Btn_ActivityAwardGet = 3,
            Plane_jewel_list = 4,
            Txt_RefreshGold = 5,
            Txt_friend = 6,
            Txt_Percentage = 7,
            Img_OpenBox = 8,
            Img_New = 9,
            Txt_RefreshTimeTitle = 10,
            Txt_FriendTitle = 11,
            Txt_Lucky = 12,
            Btn_Return = 13,
            Btn_Refresh = 14,
            Txt_Refresh = 15,
            Txt_Refresh_Disable = 16,
            Txt_Left = 17,
        }

        /// <summary>
        /// Holds 4 members, values 0 through 3.
        /// </summary>
        public enum Objs_Market_Help
        {
            None = 0,
            Txt_Intrduce = 1,
            Txt_AwardTitle = 2,
            Txt_Award = 3,
        }

        /// <summary>
        /// Holds 31 members, values 0 through 30. Txt_Name_w, Txt_Name_e and Txt_Name_s are
        /// contiguous at 20, 21 and 22, while Txt_ExchangeEquipCostTitleDisable at 30 is far from
        /// Txt_ExchangeEquipCostTitle at 15.
        /// </summary>
        public enum Objs_MeltingShop
        {
            None = 0,
            Txt_CurrentMeltingValue = 1,
            Lst_MeltingEquipment = 2,
            Lst_ProduceEquipment = 3,
            Lst_CurrentSuit = 4,
            Lst_SuitMap = 5,
            Lst_SuitEffect = 6,
            Lst_SuitCost = 7,
            Group_Tabs = 8,
            Con_Equips = 9,
            Con_ExchangeEquip = 10,
            SonGeneral_Suilt = 11,
            Con_CurMeltingVal = 12,
            Img_ExchangeEquipCostType = 13,
            Txt_ExchangeEquipCostNum = 14,
            Txt_ExchangeEquipCostTitle = 15,
            Unlock_MeltMake_Con = 16,
            Unlock_MeltMake_Desc = 17,
            Unlock_MeltSuit_Con = 18,
            Unlock_MeltSuit_Desc = 19,
            Txt_Name_w = 20,
            Txt_Name_e = 21,
            Txt_Name_s = 22,
            Btn_Back = 23,
            Txt_meltValueOwned_Title = 24,
            Btn_Melting = 25,
            Img_MakeEquipNew = 26,
            Img_MakeSuitNew = 27,
            Txt_Left = 28,
            Btn_refresh = 29,
            Txt_ExchangeEquipCostTitleDisable = 30,
        }

        /// <summary>
        /// Holds 18 members; Unlock_PetTreasure_Con 8 and _Desc 9 follow the Con-then-Desc pairing.
        /// </summary>
        public enum Objs_MeltingShop_Suit
        {
            None = 0,
            Lst_CurSuits = 1,
            Lst_Papper = 2,
            Lst_Effs = 3,
            Lst_Cost = 4,
            GroupNames_Title = 5,
            Con_NoPaperTip = 6,
            Btn_JumpPetTreasure = 7,
            Unlock_PetTreasure_Con = 8,
            Unlock_PetTreasure_Desc = 9,
            Txt_Tip1 = 10,
            Txt_Tip2 = 11,
            Txt_Tip3 = 12,
            Con_NoSelectTip = 13,
            Btn_Make = 14,
            Txt_Tip_InNoSelectTip = 15,
            Txt_Des_InNoSelectTip = 16,
            Con_SelectPaper = 17,
        }

        /// <summary>
        /// Holds 36 members, values 0 through 35.
        /// </summary>
        public enum Objs_MissionMain
        {
            None = 0,
            Txt_Complete = 1,
            Proc_Complete = 2,
            Tabs_Menus = 3,
            Con_DailyMission = 4,
            Con_AchievementMission = 5,
            Lst_DailyMission = 6,
            Lst_AchievementMission = 7,
            /// <summary>
            /// Each four-member group runs in the order 25, 50, 75, 100. The groups sit at fixed
            /// offsets: Get at 8 to 11, CanGet at 20 to 23 (Get plus 12), NotReach at 24 to 27,
            /// Line at 28 to 31 and Efx at 32 to 35. For example, Img_Activity75Get is 10 and
            /// Img_Activity75CanGet is 22.
            /// </summary>
            Img_Activity25Get = 8,
            Img_Activity50Get = 9,
            Img_Activity75Get = 10,
            Img_Activity100Get = 11,
            Img_DailyMissionCount = 12,
            Txt_DailyMissionCount = 13,
            Img_AchievementMissionCount = 14,
            Txt_AchievementMissionCount = 15,
            Btn_ActivityAwardGet = 16,
            Txt_DailyMissionTxt = 17,
            Txt_AchievementMissionTxt = 18,
            Txt_CompleteDes = 19,
            Img_Activity25CanGet = 20,
            Img_Activity50CanGet = 21,
            Img_Activity75CanGet = 22,
            Img_Activity100CanGet = 23,
            Img_Activity25NotReach = 24,
            Img_Activity50NotReach = 25,
            Img_Activity75NotReach = 26,
            Img_Activity100NotReach = 27,
            Img_Line25 = 28,
            Img_Line50 = 29,
            Img_Line75 = 30,
            Img_Line100 = 31,
            Efx_25Get = 32,
            Efx_50Get = 33,
            Efx_75Get = 34,
            Efx_100Get = 35,
        }

        /// <summary>
        /// Holds 24 members. Each Con_ avatar member equals its Img_Avatar counterpart plus 7:
        /// Img_Avatar_Left1 is 2 and Con_LeftAvatar1 is 9, and Img_Avatar_Right2 is 5 and
        /// Con_RightAvatar2 is 12.
        /// </summary>
        public enum Objs_Module_Cutscene
        {
            None = 0,
            Lst_Dialogue = 1,
            Img_Avatar_Left1 = 2,
            Img_Avatar_Left2 = 3,
            Img_Avatar_Right1 = 4,
            Img_Avatar_Right2 = 5,
            Con_Bottom = 6,
            Con_Left = 7,
            Con_Right = 8,
            Con_LeftAvatar1 = 9,
            Con_LeftAvatar2 = 10,
            Con_RightAvatar1 = 11,
            Con_RightAvatar2 = 12,
            Emoji_Left = 13,
            Emoji_Right = 14,
            Con_Emoji_Left = 15,
            Con_Emoji_Right = 16,
            Btn_Skip = 17,
            Lst_Dialogue2 = 18,
            Con_Lst = 19,
            Con_LstEnd = 20,
            Lst_Award = 21,
            Txt_Title = 22,
            Btn_GetReward = 23,
        }

        /// <summary>
        /// Holds 17 members. The Txt pairs fill 1 through 10, each Txt1 on an odd number with its
        /// Txt2 one higher: Txt_LadderTxt1 is 5 and Txt_LadderTxt2 is 6.
        /// </summary>
        public enum Objs_MyRankMain
        {
            None = 0,
            Txt_PowerTxt1 = 1,
            Txt_PowerTxt2 = 2,
            Txt_PushFigureTxt1 = 3,
            Txt_PushFigureTxt2 = 4,
            Txt_LadderTxt1 = 5,
            Txt_LadderTxt2 = 6,
            Txt_TownTxt1 = 7,
            Txt_TownTxt2 = 8,
            Txt_UnionTxt1 = 9,
            Txt_UnionTxt2 = 10,
            Img_FightNew = 11,
            Img_ProcessNew = 12,
            Img_LadderNew = 13,
            Img_SkyTownerNew = 14,
            Img_GuildFightNew = 15,
            Con_SonInfo = 16,
        }

        /// <summary>
        /// Holds 4 members, values 0 through 3.
        /// </summary>
        public enum Objs_OffLineAward
        {
            None = 0,
            Txt_VipDes = 1,
            Lst_Awards = 2,
            Btn_MakeSure = 3,
        }

        /// <summary>
        /// The five Txt_ colour members are 1 through 5 and the matching Tog_ members are 7 through
        /// 11, so each Tog_ value is its Txt_ value plus 6, with Txt_Des at 6 between the groups.
        /// Tog_Blue, for example, is 9, and Txt_Blue is 3.
        /// </summary>
        public enum Objs_OnHookSetting
        {
            None = 0,
            Txt_White = 1,
            Txt_Green = 2,
            Txt_Blue = 3,
            Txt_Purple = 4,
            Txt_Orange = 5,
            Txt_Des = 6,
            Tog_White = 7,
            Tog_Green = 8,
            Tog_Blue = 9,
            Tog_Purple = 10,
            Tog_Orange = 11,
            Btn_MakeSure = 12,
        }

        /// <summary>
        /// Holds 4 members, values 0 through 3.
        /// </summary>
        public enum Objs_PVEBigMain
        {
            None = 0,
            Lst_Map = 1,
            Scroll_Map = 2,
            Btn_Close = 3,
        }

        /// <summary>
        /// Holds 9 members, values 0 through 8.
        /// </summary>
        public enum Objs_PVEMain
        {
            None = 0,
            Lst_Chapter = 1,
            Txt_CurrentStage = 2,
            Img_Title = 3,
            Img_LeftChallengeTimeBg = 4,
            Txt_LeftChallengeTimeTitle = 5,
            Txt_LeftChallengeTime = 6,
            Btn_LookAllChapter = 7,
            Scroll_Chapter = 8,
        }

        /// <summary>
        /// Con_Mode1FightSkill through Con_Mode3FightSkill are 1, 2 and 3, so each value equals the
        /// digit in its name.
        /// </summary>
        public enum Objs_PetDetail
        {
            None = 0,
            Con_Mode1FightSkill = 1,
            Con_Mode2FightSkill = 2,
            Con_Mode3FightSkill = 3,
        }

        /// <summary>
        /// Holds 25 members. UnLock_PetWake and UnLock_PetFit use a capital L, unlike the Unlock_
        /// members elsewhere, which matters for case-sensitive name matching.
        /// </summary>
        public enum Objs_PetDetailInfo
        {
            None = 0,
            Con_SonItemPetInfo = 1,
            Txt_SeekTitle = 2,
            Txt_FightTitle = 3,
            Btn_Source = 4,
            Btn_ChangePet = 5,
            Btn_Refining = 6,
            Btn_UpStar = 7,
            Btn_WakeUp = 8,
            Btn_GetPiece = 9,
            Btn_FitSkills = 10,
            Btn_Feed = 11,
            Txt_Max = 12,
            Img_UpNew = 13,
            Img_WakeUpNew = 14,
            Txt_UpPiecePer = 15,
            Txt_LevelPer = 16,
            Txt_WakeUpPiecePer = 17,
            Img_WakeUpPieceIcon = 18,
            UnLock_PetWake_Con = 19,
            UnLock_PetWake_Desc = 20,
            UnLock_PetFit_Con = 21,
            UnLock_PetFit_Desc = 22,
            Txt_FeedTitle = 23,
            Btn_Active = 24,
        }

        /// <summary>
        /// Holds 7 members, values 0 through 6, with Txt_Name last at 6 rather than first.
        /// </summary>
        public enum Objs_PetFitSkill
        {
            None = 0,
            Img_Icon = 1,
            Txt_Des = 2,
            Txt_CoolDownTime = 3,
            Txt_MatchCareer = 4,
            Txt_Remind = 5,
            Txt_Name = 6,
        }

        /// <summary>
        /// Holds 16 members. Txt_Pos1 through Txt_Pos3 are 13, 14 and 15, so each equals its digit
        /// plus 12.
        /// </summary>
        public enum Objs_PetMain
        {
            None = 0,
            Lst_PetSlot = 1,
            Con_FightSlot = 2,
            Lst_FightAttr = 3,
            Lst_PetFightSpecial = 4,
            Txt_Warehouse = 5,
            Txt_Seek = 6,
            Img_WareHouseNew = 7,
            Img_SeekNew = 8,
            Unlock_PetTreasureHunt_Con = 9,
            Unlock_PetTreasureHunt_Desc = 10,
            Txt_HelpDes = 11,
            Txt_HelpNotify = 12,
            Txt_Pos1 = 13,
            Txt_Pos2 = 14,
            Txt_Pos3 = 15,
        }

        /// <summary>
        /// Holds 7 members, values 0 through 6.
        /// </summary>
        public enum Objs_PetRefining
        {
            None = 0,
            Con_SonItemPetInfo = 1,
            Txt_Des = 2,
            Txt_Refing = 3,
            Txt_RefingNeedCount = 4,
            Txt_SeekAttr = 5,
            Txt_SeekSkill = 6,
        }

        /// <summary>
        /// Holds 9 members. ConSkill, ConAfterSkill, ConAfterAttr and Con_BeforeSkill differ in
        /// their use of underscores, so a name match must use each one exactly.
        /// </summary>
        public enum Objs_PetRefiningSuccess
        {
            None = 0,
            Txt_Title = 1,
            ConSkill = 2,
            Con_BeforeSkill = 3,
            ConAfterSkill = 4,
            Con_Attr = 5,
            Con_BeforeAttr = 6,
            ConAfterAttr = 7,
            Txt_MakeSure = 8,
        }

        /// <summary>
        /// Holds 18 members. Img_Star1 is 1, but Img_Star2 through Img_Star7 are 12 to 17, so for
        /// stars 2 to 7 the value is the digit plus 10, and star 1 does not follow that rule.
        /// </summary>
        public enum Objs_PetRisingStar
        {
            None = 0,
            Img_Star1 = 1,
            Txt_UpToLevel = 2,
            Lst_Des = 3,
            Txt_UpStarConDes = 4,
            Txt_LevelNeed = 5,
            Txt_NeedTxt1 = 6,
            Txt_NeedTxt2 = 7,
            Txt_PieceNeed = 8,
            Txt_CoinNeed = 9,
            Btn_UpStar = 10,
            Txt_GeneralPieceintr = 11,
            Img_Star2 = 12,
            Img_Star3 = 13,
            Img_Star4 = 14,
            Img_Star5 = 15,
            Img_Star6 = 16,
            Img_Star7 = 17,
        }

        /// <summary>
        /// Con_Star1 through Con_Star7 are contiguous at 5 to 11, so each equals its digit plus 4;
        /// Con_Star7, for example, is 11.
        /// </summary>
        public enum Objs_PetRisingStarSuccess
        {
            None = 0,
            Img_PetIcon = 1,
            Txt_UpToLevel = 2,
            Txt_MakeSure = 3,
            Lst_Des = 4,
            Con_Star1 = 5,
            Con_Star2 = 6,
            Con_Star3 = 7,
            Con_Star4 = 8,
            Con_Star5 = 9,
            Con_Star6 = 10,
            Con_Star7 = 11,
        }

        /// <summary>
        /// Holds 7 members, values 0 through 6.
        /// </summary>
        public enum Objs_PetSource
        {
            None = 0,
            Con_SonPetItem = 1,
            Txt_GetPath = 2,
            Lst_Resources = 3,
            Img_Count = 4,
            Txt_Count = 5,
            Txt_PieceName = 6,
        }

        /// <summary>
        /// Holds 4 members, values 0 through 3.
        /// </summary>
        public enum Objs_PetStorage
        {
            None = 0,
            Lst_PetPiece = 1,
            Lst_NotGetPet = 2,
            Txt_NotGetPet = 3,
        }

        /// <summary>
        /// Holds 20 members, values 0 through 19, with Img_Icon last at 19. Tog_UsedDouble at 10 is
        /// the only member with the Tog_ prefix here.
        /// </summary>
        public enum Objs_PetTreasureHuntDetail
        {
            None = 0,
            Txt_AwardTitle = 1,
            Txt_LevelName = 2,
            Txt_UsedFeature = 3,
            Lst_Pets = 4,
            Lst_UsedSeekSkill = 5,
            Lst_MissionAward = 6,
            Txt_SeekSkillDetail = 7,
            Txt_PetExp = 8,
            Txt_Award = 9,
            Tog_UsedDouble = 10,
            Txt_DoubleAward = 11,
            Txt_DiamondCount = 12,
            Txt_QuickFinished = 13,
            Txt_QuickFinishedDiamond = 14,
            Txt_StartSeek = 15,
            Txt_LineUp = 16,
            Txt_Time = 17,
            Txt_Vip = 18,
            Img_Icon = 19,
        }
    }
}
