/*
 * Declares nested enum types of the partial UIHandler class, and nothing else. Each enum is an
 * int-backed list of named constants. None is fixed at 0, and the other members are numbered by
 * hand, one after another, in the order they are declared. The types fall into two families,
 * prefixed Evts_ and Objs_. Nothing here holds state or needs calls in a set order. The enums
 * matter only through code that compares, switches on, stores or converts their values, so every
 * number is a contract and is written out explicitly rather than left to the compiler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// Outside code reaches each enum as UIHandler.Evts_ItemPet_InPetStorage and so on. Because
        /// every enum is its own type, a name used in several of them gets a separate value in
        /// each. Here Btn_WakeUp is 4, while Evts_PetDetailInfo.Btn_WakeUp is 6. The two are not
        /// equal as ints and cannot be compared without a cast.
        /// </summary>
        public enum Evts_ItemPet_InPetStorage
        {
            /// <summary>
            /// Every enum in this file fixes None at 0. A field, array slot or default(...) of any
            /// of these types therefore reads as None until something assigns it.
            /// </summary>
            None = 0,
            Btn_Activite = 1,
            Btn_Upgrade = 2,
            Btn_ToDetail = 3,
            Btn_WakeUp = 4,
            /// <summary>
            /// Numbering here runs without gaps, so a member added after Btn_ToGetPiece would take
            /// 6. If an existing number were reused, two names would share one value. The compiler
            /// allows that, and ToString would then return only one of the names for that value.
            /// </summary>
            Btn_ToGetPiece = 5,
        }


        /// <summary>
        /// None is the only member of Evts_ItemPropValue. Enum.GetValues on this type yields a
        /// single element, and any nonzero int cast to it names no member.
        /// </summary>
        public enum Evts_ItemPropValue
        {
            None = 0,
        }


        /// <summary>
        /// With the default int backing, (Evts_ItemReceivedGift)3 is Btn_InReturn.
        /// (Evts_ItemReceivedGift)4 still compiles and runs without an exception. It names no
        /// member: Enum.IsDefined returns false for it and ToString gives "4".
        /// </summary>
        public enum Evts_ItemReceivedGift
        {
            None = 0,
            Btn_GetNormalGift = 1,
            Btn_GetDiamondGift = 2,
            Btn_InReturn = 3,
        }


        /// <summary>
        /// Evts_ItemRoleIcon and the next enum, Evts_ItemRoleSlot, each have one member besides
        /// None, and both are numbered 1. Because the types differ, a switch over one cannot be
        /// given the other's value without a cast.
        /// </summary>
        public enum Evts_ItemRoleIcon
        {
            None = 0,
            Btn_Check = 1,
        }


        public enum Evts_ItemRoleSlot
        {
            None = 0,
            Btn_Select = 1,
        }


        /// <summary>
        /// Btn_Selected and Btn_UnLocked are 1 and 2. Evts_ItemRune_InArenaShop below also uses 1,
        /// for Btn_Buy, so converting between the two enums through int changes the meaning.
        /// </summary>
        public enum Evts_ItemRune
        {
            None = 0,
            Btn_Selected = 1,
            Btn_UnLocked = 2,
        }


        public enum Evts_ItemRune_InArenaShop
        {
            None = 0,
            Btn_Buy = 1,
        }


        /// <summary>
        /// This enum and the next, Evts_ItemSeekAttrAndMatchIcon, declare only None. Their values
        /// carry no information beyond "unset", yet each is still a distinct type for overloads and
        /// generic arguments.
        /// </summary>
        public enum Evts_ItemSeekAttr
        {
            None = 0,
        }


        public enum Evts_ItemSeekAttrAndMatchIcon
        {
            None = 0,
        }


        /// <summary>
        /// Tog_Select is 1 here and also 1 in Evts_ItemSeekSkill_InPetRefiningSeekSkillLst and
        /// Evts_Item_InSelectMissionPet. An int cast moves the value between these enums without
        /// changing the name, but they remain separate types.
        /// </summary>
        public enum Evts_ItemSeekAttr_InPetRefiningSeekAttrLst
        {
            None = 0,
            Tog_Select = 1,
        }


        public enum Evts_ItemSeekSkill
        {
            None = 0,
        }


        public enum Evts_ItemSeekSkillAndMatchIcon
        {
            None = 0,
        }


        public enum Evts_ItemSeekSkill_InPetRefiningSeekSkillLst
        {
            None = 0,
            Tog_Select = 1,
        }


        /// <summary>
        /// Btn_Click is 1 and Btn_Buy is 2. Btn_Buy is 1 in Evts_ItemRune_InArenaShop and in
        /// Evts_ShopGoodsDetail, so the same name does not carry the same number from one enum to
        /// the next.
        /// </summary>
        public enum Evts_ItemShop
        {
            None = 0,
            Btn_Click = 1,
            Btn_Buy = 2,
        }


        /// <summary>
        /// These members keep the Button_ prefix and lower-case words exactly as written. C# names
        /// are case-sensitive, so code must say Button_buy, not Button_Buy. Evts_RMBShop's
        /// Button_Buy_gold belongs to another type entirely.
        /// </summary>
        public enum Evts_ItemShopFashion
        {
            None = 0,
            Button_buy = 1,
            Button_dresson = 2,
            Button_tryon = 3,
        }


        /// <summary>
        /// Button_buy is 2 here but 1 in Evts_ItemShopFashion. Any mapping between the fashion list
        /// and its detail enum has to match by name or by an explicit table, not by casting the
        /// int.
        /// </summary>
        public enum Evts_ItemShopFashionDetail
        {
            None = 0,
            Button_back = 1,
            Button_buy = 2,
            Button_dress = 3,
        }


        public enum Evts_ItemSign
        {
            None = 0,
            Btn_Receieve = 1,
        }


        /// <summary>
        /// Btn_Upgrade is 1 here and 2 in Evts_ItemPet_InPetStorage. Btn_Replace, at 2, has no
        /// counterpart in that enum.
        /// </summary>
        public enum Evts_ItemSkill
        {
            None = 0,
            Btn_Upgrade = 1,
            Btn_Replace = 2,
        }


        public enum Evts_ItemSkillBattle
        {
            None = 0,
            Btn_Cast = 1,
        }


        public enum Evts_ItemSkillInfo
        {
            None = 0,
        }


        /// <summary>
        /// Only this arena-shop skill enum has a member besides None: Btn_Skill = 1.
        /// Evts_ItemSkill_InArenaShop below holds None alone. Evts_ItemSkillSlot and
        /// Evts_ItemSkillSmall each also map Btn_Skill to 1.
        /// </summary>
        public enum Evts_ItemSkillInfo_InArenaShop
        {
            None = 0,
            Btn_Skill = 1,
        }


        public enum Evts_ItemSkillSlot
        {
            None = 0,
            Btn_Skill = 1,
        }


        public enum Evts_ItemSkillSmall
        {
            None = 0,
            Btn_Skill = 1,
        }


        public enum Evts_ItemSkill_InArenaShop
        {
            None = 0,
        }


        public enum Evts_ItemSource
        {
            None = 0,
            Btn_Go = 1,
        }


        public enum Evts_ItemStageInfo
        {
            None = 0,
            Btn_Level = 1,
        }


        public enum Evts_ItemStarFunctionInfo
        {
            None = 0,
        }


        /// <summary>
        /// Enum.GetValues sorts by value, and here that matches source order. It yields five
        /// entries, None, Btn_EnterShare, Btn_ExitShare, Btn_Share and Btn_GetReward, numbered 0 to
        /// 4.
        /// </summary>
        public enum Evts_ItemStoryChapter
        {
            None = 0,
            Btn_EnterShare = 1,
            Btn_ExitShare = 2,
            Btn_Share = 3,
            Btn_GetReward = 4,
        }


        public enum Evts_ItemSuitEquip
        {
            None = 0,
        }


        public enum Evts_ItemSystem
        {
            None = 0,
            Btn_Detail = 1,
        }


        public enum Evts_ItemTestTask
        {
            None = 0,
            Btn_Task = 1,
        }


        public enum Evts_ItemText
        {
            None = 0,
        }


        public enum Evts_ItemTowerAllFloor
        {
            None = 0,
        }


        public enum Evts_ItemTowerFloor
        {
            None = 0,
            Btn_Check = 1,
        }


        /// <summary>
        /// Btn_Sweep is 1 and Btn_Challenge is 2. Evts_LevelInfo further down also has Btn_Sweep,
        /// but numbered 2, after its Btn_Close.
        /// </summary>
        public enum Evts_ItemTowerStageDetail
        {
            None = 0,
            Btn_Sweep = 1,
            Btn_Challenge = 2,
        }


        public enum Evts_ItemUpStarDes
        {
            None = 0,
        }


        public enum Evts_ItemValsTxtWithColor
        {
            None = 0,
        }


        public enum Evts_Item_InSelectMissionPet
        {
            None = 0,
            Tog_Select = 1,
        }


        public enum Evts_JewelComposite
        {
            None = 0,
            Btn_Close = 1,
        }


        /// <summary>
        /// Btn_GoCompositeUI and Btn_Remove follow Btn_Close as 2 and 3. Evts_JewelInlay reuses
        /// Btn_Close = 1 with a different second member, Btn_RemoveAllJewel = 2.
        /// </summary>
        public enum Evts_JewelDetail
        {
            None = 0,
            Btn_Close = 1,
            Btn_GoCompositeUI = 2,
            Btn_Remove = 3,
        }


        public enum Evts_JewelInlay
        {
            None = 0,
            Btn_Close = 1,
            Btn_RemoveAllJewel = 2,
        }


        /// <summary>
        /// Btn_MakeSure comes first here, at 1, and Btn_Close second, at 2. In most other enums in
        /// this file Btn_Close is 1, so no single number stands for Btn_Close across the file.
        /// </summary>
        public enum Evts_LeftActivityDetail
        {
            None = 0,
            Btn_MakeSure = 1,
            Btn_Close = 2,
            Btn_Receieve = 3,
        }


        public enum Evts_LevelInfo
        {
            None = 0,
            Btn_Close = 1,
            Btn_Sweep = 2,
            Btn_Boss = 3,
        }


        public enum Evts_LoginCharaSelect
        {
            None = 0,
            Btn_Logout = 1,
            Btn_EnterGame = 2,
        }


        /// <summary>
        /// The five members besides None run from 1 to 5 in declaration order. Evts_LoginMain_BS
        /// below is a separate type whose value 1 is Ipt_Usr, not Btn_LoginByWeiXin.
        /// </summary>
        public enum Evts_LoginMain
        {
            None = 0,
            Btn_LoginByWeiXin = 1,
            Btn_LoginByQQ = 2,
            Btn_LoginByAnonymous = 3,
            Btn_ClearLocalData = 4,
            Btn_Cheat = 5,
        }


        public enum Evts_LoginMain_BS
        {
            None = 0,
            Ipt_Usr = 1,
            Ipt_Psw = 2,
            Btn_Login = 3,
        }


        public enum Evts_MailMain
        {
            None = 0,
            Btn_Close = 1,
            Tab_Menus = 2,
            Btn_ReceiveAll = 3,
        }


        /// <summary>
        /// Tabs_MenuSub is declared first and gets 1, ahead of Tabs_MenuMain at 2. Code must not
        /// assume the two tab members are ordered by their names.
        /// </summary>
        public enum Evts_MajorMain
        {
            None = 0,
            Tabs_MenuSub = 1,
            Tabs_MenuMain = 2,
            Btn_Story = 3,
        }


        public enum Evts_Map_ArenaMain
        {
            None = 0,
            Btn_Close = 1,
            Tab_Menu = 2,
            Btn_AddChallenge = 3,
            Btn_Intro = 4,
        }


        public enum Evts_Map_EvilMain
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_Map_TowerMain
        {
            None = 0,
            Btn_Close = 1,
            Btn_BuySweepTimes = 2,
        }


        public enum Evts_MarketMain
        {
            None = 0,
            Btn_ActivityAward = 1,
            Btn_Return = 2,
            Btn_Refresh = 3,
            Btn_Info = 4,
        }


        public enum Evts_Market_Help
        {
            None = 0,
            Btn_Close = 1,
        }


        /// <summary>
        /// Btn_Close, Btn_Close2 and Btn_Close3 are three separate values: 1, 2 and 3. A switch
        /// case on Btn_Close matches only 1. Group_Tabs and Group_MeltingSlot take 7 and 8 after
        /// the buttons.
        /// </summary>
        public enum Evts_MeltingShop
        {
            None = 0,
            Btn_Close = 1,
            Btn_Close2 = 2,
            Btn_Close3 = 3,
            Btn_Melting = 4,
            Btn_Refresh = 5,
            Btn_ProduceEquip = 6,
            Group_Tabs = 7,
            Group_MeltingSlot = 8,
        }


        public enum Evts_MeltingShop_Suit
        {
            None = 0,
            Btn_Make = 1,
            Btn_JumpPetTreasure = 2,
        }


        public enum Evts_MissionMain
        {
            None = 0,
            Btn_Close = 1,
            Btn_ActivityAwardGet = 2,
            Tabs_Menus = 3,
        }


        /// <summary>
        /// Btn_Next, Btn_Next_Bottom1, Btn_Next_Bottom2_1 and Btn_Next_Bottom2_2 are the four
        /// distinct values 2, 3, 4 and 5. The underscores and digits are part of the names, not a
        /// nested grouping.
        /// </summary>
        public enum Evts_Module_Cutscene
        {
            None = 0,
            Btn_Skip = 1,
            Btn_Next = 2,
            Btn_Next_Bottom1 = 3,
            Btn_Next_Bottom2_1 = 4,
            Btn_Next_Bottom2_2 = 5,
        }


        public enum Evts_MyRankMain
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_OffLineAward
        {
            None = 0,
            Btn_MakeSure = 1,
        }


        /// <summary>
        /// The five Tog_ members hold the unbroken run 1 to 5, and Btn_MakeSure follows at 6. A
        /// range test from Tog_White to Tog_Orange therefore covers exactly the toggles, but only
        /// while no member is inserted inside that run.
        /// </summary>
        public enum Evts_OnHookSetting
        {
            None = 0,
            Tog_White = 1,
            Tog_Green = 2,
            Tog_Blue = 3,
            Tog_Purple = 4,
            Tog_Orange = 5,
            Btn_MakeSure = 6,
        }


        public enum Evts_PVEBigMain
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_PVEMain
        {
            None = 0,
            Btn_Close = 1,
            Btn_LookAllChapter = 2,
        }


        public enum Evts_PetDetail
        {
            None = 0,
        }


        /// <summary>
        /// Ten members follow None, so the largest defined value is Btn_Active = 10. For example,
        /// (Evts_PetDetailInfo)11 compiles but names no member.
        /// </summary>
        public enum Evts_PetDetailInfo
        {
            None = 0,
            Btn_Close = 1,
            Btn_Source = 2,
            Btn_ChangePet = 3,
            Btn_Refining = 4,
            Btn_UpStar = 5,
            Btn_WakeUp = 6,
            Btn_GetPiece = 7,
            Btn_FitSkills = 8,
            Btn_Feed = 9,
            Btn_Active = 10,
        }


        public enum Evts_PetFitSkill
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_PetMain
        {
            None = 0,
            Btn_Warehouse = 1,
            Btn_Seek = 2,
        }


        public enum Evts_PetRefining
        {
            None = 0,
            Btn_Close = 1,
            Btn_Refining = 2,
        }


        public enum Evts_PetRefiningSuccess
        {
            None = 0,
            Btn_Close = 1,
            Btn_MakeSure = 2,
        }


        public enum Evts_PetRisingStar
        {
            None = 0,
            Btn_Close = 1,
            Btn_UpStar = 2,
        }


        public enum Evts_PetRisingStarSuccess
        {
            None = 0,
            Btn_Close = 1,
            Btn_MakeSure = 2,
        }


        public enum Evts_PetSource
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_PetStorage
        {
            None = 0,
            Btn_Close = 1,
        }


        /// <summary>
        /// Tog_UsedDouble is the last member, at 6, after five buttons numbered 1 to 5.
        /// </summary>
        public enum Evts_PetTreasureHuntDetail
        {
            None = 0,
            Btn_Close = 1,
            Btn_SeekSkillDetail = 2,
            Btn_QuickFinished = 3,
            Btn_StartSeek = 4,
            Btn_LineUp = 5,
            Tog_UsedDouble = 6,
        }


        public enum Evts_PetTreasureHuntingMain
        {
            None = 0,
            Tab_Menus = 1,
            Btn_Close = 2,
            Btn_AddMission = 3,
        }


        public enum Evts_PetWakeUp
        {
            None = 0,
            Btn_Close = 1,
            Btn_WakeUp = 2,
        }


        public enum Evts_PetWakeUpSuccess
        {
            None = 0,
            Btn_Close = 1,
            Btn_MakeSure = 2,
        }


        public enum Evts_QuickBattle
        {
            None = 0,
            Btn_QuickBattle = 1,
            Btn_Close = 2,
        }


        /// <summary>
        /// Btn_BuyGold (2) and Button_Buy_gold (4) are different names with different values,
        /// despite their similar wording. The same holds for Btn_BuyGold10 (3) and
        /// Button_Buy_gold10 (5). This enum's members run up to 14.
        /// </summary>
        public enum Evts_RMBShop
        {
            None = 0,
            Btn_Close = 1,
            Btn_BuyGold = 2,
            Btn_BuyGold10 = 3,
            Button_Buy_gold = 4,
            Button_Buy_gold10 = 5,
            Button_Buy_diamond = 6,
            Button_Buy_diamond10 = 7,
            Button_Equip_levelup = 8,
            Button_GetHonor = 9,
            Tabs_Menu = 10,
            Img_noBuyGold = 11,
            Img_noBuyGold10 = 12,
            Button_friend_food = 13,
            Button_diamond_food = 14,
        }


        public enum Evts_RankMain
        {
            None = 0,
            Btn_Back = 1,
            Btn_MyRank = 2,
            Tabs_Menu = 3,
        }


        public enum Evts_ReplaceEquipment
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_ReplaceJewel
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_RoleCreateNameIcon
        {
            None = 0,
            Btn_Close = 1,
            Btn_FinishRegister = 2,
            Ipt_Naming = 3,
            Btn_Random = 4,
            Btn_PrevStep = 5,
        }


        public enum Evts_Rule
        {
            None = 0,
            Btn_Close = 1,
        }


        /// <summary>
        /// Btn_Add is 1 here and also 1 in Evts_SelectSweepNum, but Btn_Reduce is 2 here and 3
        /// there. Btn_Close is 4 in both. Only Btn_Add and Btn_Close survive an int cast between
        /// the two enums with the same name.
        /// </summary>
        public enum Evts_SelectBuyCount
        {
            None = 0,
            Btn_Add = 1,
            Btn_Reduce = 2,
            Btn_Buy = 3,
            Btn_Close = 4,
        }


        public enum Evts_SelectHelpPet
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Close = 2,
        }


        public enum Evts_SelectHelperFriend
        {
            None = 0,
            Btn_Close = 1,
            Btn_StrongHelp = 2,
            Btn_NormalHelp = 3,
        }


        public enum Evts_SelectIndexDialog
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_SelectMissionPet
        {
            None = 0,
            Btn_Close = 1,
            Btn_MakeSure = 2,
            Tog_Order = 3,
        }


        public enum Evts_SelectPet
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_SelectRangeDialog
        {
            None = 0,
            Proc_proc = 1,
            Btn_Confirm = 2,
            Btn_Close = 3,
        }


        public enum Evts_SelectSweepNum
        {
            None = 0,
            Btn_Add = 1,
            Btn_Sweep = 2,
            Btn_Reduce = 3,
            Btn_Close = 4,
        }


        /// <summary>
        /// Slide_SellCount is the last member, at 5. The buttons before it run from 1 to 4, with
        /// Btn_Min = 3 and Btn_Max = 4.
        /// </summary>
        public enum Evts_SellInventoryProps
        {
            None = 0,
            Btn_Close = 1,
            Btn_Sell = 2,
            Btn_Min = 3,
            Btn_Max = 4,
            Slide_SellCount = 5,
        }


        /// <summary>
        /// The two Slid_ members are last, at 7 and 8, after the Tog_ and Btn_ members numbered 1
        /// to 6.
        /// </summary>
        public enum Evts_Setting
        {
            None = 0,
            Tog_fullbagNotify = 1,
            Tog_beenPlounderNotify = 2,
            Btn_bindQQ = 3,
            Btn_bindWeiXin = 4,
            Btn_signout = 5,
            Btn_Close = 6,
            Slid_musicVolume = 7,
            Slid_BGMVolume = 8,
        }


        /// <summary>
        /// Evts_ShopGoodsDetail and Evts_ShopGoodsDetail_1 have the same names with the same
        /// numbers. A value cast from one to the other through int keeps its name, though the
        /// compiler still treats them as unrelated types.
        /// </summary>
        public enum Evts_ShopGoodsDetail
        {
            None = 0,
            Btn_Buy = 1,
            Btn_close = 2,
        }



        public enum Evts_ShopGoodsDetail_1
        {
            None = 0,
            Btn_Buy = 1,
            Btn_close = 2,
        }


        public enum Evts_ShowItemDetail
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Close = 2,
        }


        public enum Evts_ShowSkillInfo
        {
            None = 0,
            Btn_Close = 1,
            Btn_MakeSure = 2,
        }


        public enum Evts_SignMain
        {
            None = 0,
            Tabs_Menu = 1,
            Btn_SingleSign = 2,
            Btn_Sign = 3,
            Btn_GetReWard = 4,
            Btn_Close = 5,
        }


        public enum Evts_SkillRune
        {
            None = 0,
            Btn_Close = 1,
            Btn_Left = 2,
            Btn_Right = 3,
        }


        public enum Evts_SplashMain
        {
            None = 0,
        }


        public enum Evts_SpreadDetail
        {
            None = 0,
            Btn_Close = 1,
            Btn_Close2 = 2,
        }


        /// <summary>
        /// Grop_SharePlatform is spelled exactly like that and is numbered 7, after six buttons.
        /// </summary>
        public enum Evts_SpreadShare
        {
            None = 0,
            Btn_Close = 1,
            Btn_GetShareGift = 2,
            Btn_SavePost = 3,
            Btn_CopyLink = 4,
            Btn_ShareToFriends = 5,
            Btn_Detail = 6,
            Grop_SharePlatform = 7,
        }


        public enum Evts_StarArray
        {
            None = 0,
            Btn_Back = 1,
            Btn_Left = 2,
            Btn_Right = 3,
            Btn_ActiveStarArr = 4,
            Btn_DoubleStarArr = 5,
            Btn_Rule = 6,
        }


        /// <summary>
        /// Group_ChapterMenu sits at 5, between Btn_Next (4) and Btn_SwitchChapterPic (6). The Btn_
        /// members of this enum are therefore not one unbroken run.
        /// </summary>
        public enum Evts_StoryMain
        {
            None = 0,
            Btn_Close = 1,
            Btn_SwitchChapterDetail = 2,
            Btn_Prev = 3,
            Btn_Next = 4,
            Group_ChapterMenu = 5,
            Btn_SwitchChapterPic = 6,
            Btn_ReplayChapter = 7,
        }


        public enum Evts_Test
        {
            None = 0,
            Btn_Check = 1,
            Slider_Test = 2,
            Group_Test = 3,
            Btn_TestGuide1 = 4,
            Btn_TestGuide2 = 5,
            Btn_RefreshFoldLst = 6,
        }


        public enum Evts_Test_3DModel
        {
            None = 0,
            Btn_Model = 1,
        }


        public enum Evts_Test_ItemFold
        {
            None = 0,
        }


        public enum Evts_Tip_StrsChange
        {
            None = 0,
        }


        public enum Evts_Tip_ValsChange
        {
            None = 0,
        }


        public enum Evts_TowerFloor
        {
            None = 0,
            Btn_Close = 1,
            Btn_Back = 2,
            Btn_BuySweepTimes = 3,
        }


        public enum Evts_UsedSeekSkillDetail
        {
            None = 0,
            Btn_Close = 1,
        }


        public enum Evts_UserInfo
        {
            None = 0,
            Btn_Close = 1,
            Btn_AddFriend = 2,
            Btn_Challenge = 3,
            Btn_Private = 4,
            Btn_Shield = 5,
            Btn_DetailPro = 6,
        }


        public enum Evts_WebView
        {
            None = 0,
            Btn_Close = 1,
        }


        /// <summary>
        /// Objs_ActivityMain has 52 members besides None, numbered 1 to 52 in declaration order
        /// with no gaps. Btn_Close therefore lands at 46, between the TaskMode4 members and the
        /// description texts, and the next new member would take 53.
        /// </summary>
        public enum Objs_ActivityMain
        {
            None = 0,
            Lst_Activity = 1,
            Con_WebView = 2,
            Con_Img = 3,
            Img_Img = 4,
            Btn_ImgFunction = 5,
            /// <summary>
            /// The TaskMode blocks begin at different numbers: Con_TaskMode1 is 6, Con_TaskMode2 is
            /// 24, Con_TaskMode3 is 31 and Con_TaskMode4 is 39. The blocks differ in length,
            /// because the CatMode members sit between modes 1 and 2 and mode 3 has the extra
            /// Lst_Task3Title. So the number of a TaskModeN member cannot be found by a fixed
            /// offset from N. For example, the Con_CoolDownTime members are 9, 27, 34 and 42.
            /// </summary>
            Con_TaskMode1 = 6,
            Img_TitleBgTaskMode1 = 7,
            Btn_ImgFunctionTaskMode1 = 8,
            Con_CoolDownTimeTaskMode1 = 9,
            Txt_CoolDownTimeTitleTaskMode1 = 10,
            Txt_CoolDownTimeTaskMode1 = 11,
            Lst_Task1 = 12,
            Con_CatMode = 13,
            Img_TitleBgCatMode = 14,
            Btn_ImgFunctionCatMode = 15,
            Txt_SubFunctionName = 16,
            Txt_Own = 17,
            Txt_CatDes = 18,
            Lst_txt = 19,
            Txt_OwnCount = 20,
            Txt_Need = 21,
            Txt_NeedCount = 22,
            Img_NeedIcon = 23,
            Con_TaskMode2 = 24,
            Img_TitleBgTaskMode2 = 25,
            Btn_ImgFunctionTaskMode2 = 26,
            Con_CoolDownTimeTaskMode2 = 27,
            Txt_CoolDownTimeTitleTaskMode2 = 28,
            Txt_CoolDownTimeTaskMode2 = 29,
            Lst_Task2 = 30,
            Con_TaskMode3 = 31,
            Img_TitleBgTaskMode3 = 32,
            Btn_ImgFunctionTaskMode3 = 33,
            Con_CoolDownTimeTaskMode3 = 34,
            Txt_CoolDownTimeTitleTaskMode3 = 35,
            Txt_CoolDownTimeTaskMode3 = 36,
            Lst_Task3 = 37,
            Lst_Task3Title = 38,
            Con_TaskMode4 = 39,
            Img_TitleBgTaskMode4 = 40,
            Btn_ImgFunctionTaskMode4 = 41,
            Con_CoolDownTimeTaskMode4 = 42,
            Txt_CoolDownTimeTitleTaskMode4 = 43,
            Txt_CoolDownTimeTaskMode4 = 44,
            Lst_Task4 = 45,
            Btn_Close = 46,
            /// <summary>
            /// The four description members are consecutive, so Txt_Description_ModeN equals 46 +
            /// N. For example, Txt_Description_Mode3 is 49.
            /// </summary>
            Txt_Description_Mode1 = 47,
            Txt_Description_Mode2 = 48,
            Txt_Description_Mode3 = 49,
            Txt_Description_Mode4 = 50,
            Txt_Max_CatMode = 51,
            Img_CatModeNew = 52,
        }


        /// <summary>
        /// Imput_UserNameOrId is spelled as written and is 1. Txt_PlaceHolder is 4, after the list
        /// at 3.
        /// </summary>
        public enum Objs_AddFriend
        {
            None = 0,
            Imput_UserNameOrId = 1,
            Txt_Replace = 2,
            Lst_AddFriend = 3,
            Txt_PlaceHolder = 4,
        }


        public enum Objs_AutomatedTestDict
        {
            None = 0,
            Lst_Tasks = 1,
            Txt_Back = 2,
            Txt_Path = 3,
        }


        /// <summary>
        /// con_Detail starts with a lower-case letter, unlike its neighbours Con_Simple and
        /// Con_Btn. Code naming it must use that exact case. Btn_Record, added last at 18, comes
        /// after the Txt_Simple members rather than beside the other buttons.
        /// </summary>
        public enum Objs_AutomatedTestMain
        {
            None = 0,
            Txt_TaskName = 1,
            Txt_Status = 2,
            Txt_Title = 3,
            Txt_CurrentTask = 4,
            Btn_Dict = 5,
            Btn_BackToStart = 6,
            Btn_BackToPrev = 7,
            Btn_Start = 8,
            Btn_OnlyToThis = 9,
            Btn_GoNext = 10,
            Btn_StopAmdBackToStart = 11,
            Btn_Pause = 12,
            Con_Simple = 13,
            con_Detail = 14,
            Con_Btn = 15,
            Txt_SimpleTaskName = 16,
            Txt_SimpleStatus = 17,
            Btn_Record = 18,
        }


        /// <summary>
        /// Two sets of success members exist. Txt_SuccessTitle and Txt_SuccessAddScore are 9 and
        /// 10, and their "2" variants are 16 and 17, after the two Con_ArenaSuccessInfo members.
        /// </summary>
        public enum Objs_AwardBattle
        {
            None = 0,
            Con_Award = 1,
            List_Items = 2,
            Btn_NextBattle = 3,
            Con_ArenaAward = 4,
            Img_ArenaLevel = 5,
            Txt_ArenaLevel = 6,
            Proc_proc = 7,
            Txt_ArenaScore = 8,
            Txt_SuccessTitle = 9,
            Txt_SuccessAddScore = 10,
            Txt_ArenaSuccessCurrencyCount = 11,
            Img_ArenaCurrency = 12,
            Btn_MakeSure = 13,
            Con_ArenaSuccessInfo2 = 14,
            Con_ArenaSuccessInfo1 = 15,
            Txt_SuccessTitle2 = 16,
            Txt_SuccessAddScore2 = 17,
        }


        /// <summary>
        /// Objs_AwardDiamond, Objs_AwardNormal and Objs_CelebratePetStar declare the same nine
        /// names with the same numbers, 1 to 9. Objs_AwardNormal alone adds Btn_SkipAnim = 10.
        /// Values 0 to 9 keep their names under an int cast between these enums, but 10 names
        /// nothing in the other two.
        /// </summary>
        public enum Objs_AwardDiamond
        {
            None = 0,
            Lst_Awards1 = 1,
            Btn_MakeSureNormal = 2,
            Con_Normal = 3,
            Con_RMBShop = 4,
            Con_Award1 = 5,
            Con_Award2 = 6,
            Lst_Award1 = 7,
            Lst_Award2 = 8,
            Btn_MakeSure = 9,
        }


        public enum Objs_AwardNormal
        {
            None = 0,
            Lst_Awards1 = 1,
            Btn_MakeSureNormal = 2,
            Con_Normal = 3,
            Con_RMBShop = 4,
            Con_Award1 = 5,
            Con_Award2 = 6,
            Lst_Award1 = 7,
            Lst_Award2 = 8,
            Btn_MakeSure = 9,
            Btn_SkipAnim = 10,
        }


        public enum Objs_AwardNormalPet
        {
            None = 0,
            Lst_Awards = 1,
            Btn_MakeSure = 2,
            Txt_Exp = 3,
        }


        /// <summary>
        /// ButtonFightBoss, ButtonCutscene, EfxFightBoss and ButtonMaxLevel are written without an
        /// underscore, unlike the rest of the enum. Scroll_Chats comes last at 19, after Lst_Chats
        /// at 16.
        /// </summary>
        public enum Objs_BattleMain
        {
            None = 0,
            Lst_Skill = 1,
            Con_BattleAuto = 2,
            SonItem_StageInfo = 3,
            ButtonFightBoss = 4,
            ButtonCutscene = 5,
            Con_Notify_NextStage = 6,
            Txt_Notify_NextStage = 7,
            EfxFightBoss = 8,
            ButtonMaxLevel = 9,
            Con_CountDown = 10,
            Txt_BattleStart = 11,
            Txt_BossFlag = 12,
            Btn_Chat = 13,
            Img_Chat = 14,
            Group_Tabs = 15,
            Lst_Chats = 16,
            Con_Skills = 17,
            SonGeneral_ComnLeft = 18,
            Scroll_Chats = 19,
        }


        public enum Objs_BossInfo
        {
            None = 0,
            Img_Icon = 1,
            Txt_BossName = 2,
            Txt_LevelTitle = 3,
            Txt_Level = 4,
            Txt_FightTitle = 5,
            Txt_Fight = 6,
            Txt_SkillTxt = 7,
            Lst_Skills = 8,
            ConLevel = 9,
            Con_Fight = 10,
            Con_Skill = 11,
            Con_Lst = 12,
        }


        public enum Objs_CelebrateAddSlot
        {
            None = 0,
        }


        /// <summary>
        /// The three Efx_ members are consecutive at 8, 9 and 10. A loop from Efx_Warrior to
        /// Efx_Assassin visits exactly those three.
        /// </summary>
        public enum Objs_CelebrateChara
        {
            None = 0,
            Img_Bg = 1,
            RImg_Avatar = 2,
            Img_Pro = 3,
            Img_Reborn = 4,
            Img_Award = 5,
            Img_AwardFrame = 6,
            Txt_AwardName = 7,
            Efx_Warrior = 8,
            Efx_Mage = 9,
            Efx_Assassin = 10,
        }


        public enum Objs_CelebratePetStar
        {
            None = 0,
            Lst_Awards1 = 1,
            Btn_MakeSureNormal = 2,
            Con_Normal = 3,
            Con_RMBShop = 4,
            Con_Award1 = 5,
            Con_Award2 = 6,
            Lst_Award1 = 7,
            Lst_Award2 = 8,
            Btn_MakeSure = 9,
        }


        public enum Objs_CelebratePetUnlock
        {
            None = 0,
            Txt_PetName = 1,
            Img_PetIcon = 2,
            Txt_PetCardName = 3,
            Img_PetCardBG = 4,
        }


        public enum Objs_CelebrateUpgrade
        {
            None = 0,
        }


        public enum Objs_CharaCreate
        {
            None = 0,
            Txt_TitleSelectIcon = 1,
            Txt_TitleNaming = 2,
            List_Icon = 3,
            Ipt_Naming = 4,
            Txt_TitlePanel = 5,
            Txt_FinishCreate = 6,
            Txt_BtnPrevStep = 7,
            Txt_PlaceHolder = 8,
            Txt_Desc = 9,
            RImg_Avatar = 10,
            Img_CareerName = 11,
            Img_CareerIcon = 12,
            Group_ProfSelect = 13,
            Con_AvatarLst1 = 14,
            Con_AvatarLst2 = 15,
            List_Icons2 = 16,
            Btn_Close = 17,
        }


        public enum Objs_CharaCreateProf
        {
            None = 0,
            Txt_Title = 1,
            Txt_JobName = 2,
            Txt_Desc = 3,
            RImg_Avatar = 4,
            Btn_NextPage = 5,
            Btn_PrevPage = 6,
            Txt_BtnNextName = 7,
            Img_CareerIcon = 8,
            Txt_SelectTitle = 9,
            Img_Name = 10,
            Img_CareerName = 11,
        }


        public enum Objs_CharaEquipMain
        {
            None = 0,
            Txt_Name = 1,
            Txt_Desc = 2,
            Img_Achieve = 3,
            List_Reward = 4,
            Progress_Prog = 5,
        }


        /// <summary>
        /// Unlock_Chat_Con is 8 and Unlock_Chat_Desc is 9. Each Unlock_ pair here is adjacent, with
        /// Desc one above Con.
        /// </summary>
        public enum Objs_CharaInfoSocial
        {
            None = 0,
            Txt_Title = 1,
            SonItem_CharaInfo = 2,
            Con_Btns = 3,
            Btn_AddFriend = 4,
            Btn_Challenge = 5,
            Btn_Private = 6,
            Btn_Shield = 7,
            Unlock_Chat_Con = 8,
            Unlock_Chat_Desc = 9,
        }


        /// <summary>
        /// The four Unlock_ pairs run from 15 to 22, each Con odd and its Desc one higher. For
        /// example, Unlock_Reborn_Con is 19 and Unlock_Reborn_Desc is 20. This odd/even split does
        /// not hold in Objs_CharaInfoSocial, where the Con is 8.
        /// </summary>
        public enum Objs_CharaMain
        {
            None = 0,
            Txt_BtnNameProps = 1,
            Txt_BtnNameSkill = 2,
            Txt_BtnNameJobChange = 3,
            Txt_BtnNameReborn = 4,
            Txt_BasicPropTitle = 5,
            Lst_BasicProp = 6,
            Lst_Equip = 7,
            RImg_CharaAvata = 8,
            SonItem_CharaInfo = 9,
            Btn_CareerUp = 10,
            Btn_Reborn = 11,
            Img_SkillNew = 12,
            Img_JobUpNew = 13,
            Img_RebornNew = 14,
            Unlock_Skill_Con = 15,
            Unlock_Skill_Desc = 16,
            Unlock_StarArr_Con = 17,
            Unlock_StarArr_Desc = 18,
            Unlock_Reborn_Con = 19,
            Unlock_Reborn_Desc = 20,
            Unlock_ProfUp_Con = 21,
            Unlock_ProfUp_Desc = 22,
            Btn_StarArray = 23,
            Img_StarArrayNew = 24,
            Txt_MaxProfess = 25,
        }


        /// <summary>
        /// The profession lists are declared from 3 down to 1, so their numbers fall as the suffix
        /// rises: Lst_Profs_N equals 11 − 2N and Con_Profs_N equals 12 − 2N. For example,
        /// Lst_Profs_1 is 9 and Con_Profs_1 is 10.
        /// </summary>
        public enum Objs_CharaProfUp
        {
            None = 0,
            SonItem_CharaInfo = 1,
            Lst_UpCondition = 2,
            Txt_BtnCloseName = 3,
            Txt_BtnUpName = 4,
            Lst_Profs_3 = 5,
            Con_Profs_3 = 6,
            Lst_Profs_2 = 7,
            Con_Profs_2 = 8,
            Lst_Profs_1 = 9,
            Con_Profs_1 = 10,
        }


        public enum Objs_CharaProps
        {
            None = 0,
            Txt_PanelTitle = 1,
            SonItem_CharaInfo = 2,
        }


        public enum Objs_CharaReborn
        {
            None = 0,
            Lst_UpCondition = 1,
            Tabs_Up = 2,
            Txt_BtnCloseName = 3,
            Txt_BtnUpName = 4,
            Txt_BtnUpIntroName = 5,
            Txt_RebornIntro = 6,
            Con_RebornIntro = 7,
            Con_UpCondition = 8,
            RImg_Chara3DAvatar = 9,
            Txt_Menu1 = 10,
            Txt_Menu2 = 11,
        }


        public enum Objs_CharaRebornRule
        {
            None = 0,
            Txt_Title1 = 1,
            Txt_RuleInfo1 = 2,
            Txt_Title2 = 3,
            Txt_RuleInfo2 = 4,
        }


        /// <summary>
        /// The Unlock_ members fill 25 to 30 in Con/Desc pairs, and Btn_Close comes last at 31.
        /// Adding a member after it would take 32 and would not disturb the earlier numbers.
        /// </summary>
        public enum Objs_CharaSkills
        {
            None = 0,
            Tabs_Menu = 1,
            Txt_CheckRune = 2,
            Txt_Runes = 3,
            Lst_SkillSlots = 4,
            Txt_SelectedRunesDes = 5,
            Con_SonItemSkill = 6,
            Btn_Runes = 7,
            Con_Runes = 8,
            Lst_Skills = 9,
            Lst_Runes = 10,
            Txt_NotSkill = 11,
            Txt_RebirthDes = 12,
            Scroll_Runes = 13,
            Txt_SelectMenuName1 = 14,
            Txt_SelectMenuName2 = 15,
            Con_Skills = 16,
            Img_PVENew = 17,
            Img_PVPNew = 18,
            Img_UnLockRuneNew = 19,
            Scroll_skills = 20,
            Img_NameBg = 21,
            Img_Big_Bg1 = 22,
            Img_Big_Bg2 = 23,
            Img_Big_Bg3 = 24,
            Unlock_Rune_Con = 25,
            Unlock_Rune_Desc = 26,
            Unlock_RuneManual_Con = 27,
            Unlock_RuneManual_Desc = 28,
            Unlock_MapArena_Con = 29,
            Unlock_MapArena_Desc = 30,
            Btn_Close = 31,
        }


        /// <summary>
        /// TabMenus and the three TxtChannelName members are written without an underscore. The
        /// four Txt_selectedMenu members end the enum at 38 to 41, so Txt_selectedMenuN equals 37 +
        /// N.
        /// </summary>
        public enum Objs_ChatMain
        {
            None = 0,
            TabMenus = 1,
            Con_WorldChat = 2,
            Img_WorldChatLstBg = 3,
            Btn_SelectRoom = 4,
            Txt_RoomName = 5,
            WorldChat_Scroll = 6,
            Lst_WorldChat = 7,
            Con_GuildChat = 8,
            Img_GuildChatLstBg = 9,
            GuildChat_Scroll = 10,
            Lst_GuildChat = 11,
            Con_PrivateChat = 12,
            Lst_PrivateUsers = 13,
            Img_PrivateChatLstBg = 14,
            PrivateChat_Scroll = 15,
            Lst_PrivateChat = 16,
            Img_Expression_Bg = 17,
            Lst_Expressions = 18,
            Con_Input = 19,
            Btn_Voice = 20,
            Btn_Txt = 21,
            Input_Field = 22,
            Txt_PlaceHold = 23,
            Btn_LongPressed = 24,
            Btn_SendOut = 25,
            Con_ShelledFriend = 26,
            Lst_ShelledFriend = 27,
            Txt_ShelledDes = 28,
            Con_Rooms = 29,
            Txt_CurrentRoom = 30,
            Btn_Back = 31,
            TxtChannelName1 = 32,
            Lst_PublicChannels = 33,
            TxtChannelName2 = 34,
            Lst_ActivityChannels = 35,
            TxtChannelName3 = 36,
            Lst_LatelyChannels = 37,
            Txt_selectedMenu1 = 38,
            Txt_selectedMenu2 = 39,
            Txt_selectedMenu3 = 40,
            Txt_selectedMenu4 = 41,
        }


        /// <summary>
        /// This enum numbers Txt_Des as 1, while Objs_CheckCostDialog below numbers it 7.
        /// Btn_Confirm (2) and Btn_Cancel (3) match in both, so only those two keep their names
        /// under an int cast between the two dialog enums.
        /// </summary>
        public enum Objs_CheckConfirmDialog
        {
            None = 0,
            Txt_Des = 1,
            Btn_Confirm = 2,
            Btn_Cancel = 3,
        }


        public enum Objs_CheckCostDialog
        {
            None = 0,
            /// <summary>
            /// Btn_Close takes 1 here, pushing Btn_Confirm and Btn_Cancel to 2 and 3. The cost
            /// members follow at 4 to 6.
            /// </summary>
            Btn_Close = 1,
            Btn_Confirm = 2,
            Btn_Cancel = 3,
            Txt_CostTitle = 4,
            Img_CostIcon = 5,
            Txt_Cost = 6,
            /// <summary>
            /// Txt_Des is the highest value in this enum, at 7. A new member here would take 8.
            /// </summary>
            Txt_Des = 7,
        }
    }
}
