/*
 * Declares, inside the UIHandler partial class, a long run of nested Evts_ enums that number the
 * named controls of one view each, followed by handler methods for the StoryMain and Test panels.
 * Every enum opens with None = 0 and counts its entries upward by one with explicit values. The
 * StoryMain helpers push a refresh or a flag into each UIBinderStoryMain that UIHub hands back for
 * that panel type. The Test methods carry UIBinderAtt or UIActionAtt attributes: the binder
 * factories build a new binder from a panel-instance id, and the action handlers take their
 * arguments as a loose object array. CheckTest and RefreshFoldLst_Test read that instance id from
 * slot 0 to look the binder up again through UIHub.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// 0-UI每一个Binder都要有一个获取数据的方法
    /// 1-new Binder【并记录在dict中】--缓存数据；再次New Binder时，会去获取已经记录过的条目
    /// 2-打开同类面板，每次都会new 同一个Binder，查找记录的内容，做安全检查
    /// 3-安全检查的时候，再更新Single Datas和Lists Datas
    /// 4-Upadte  
    /// 6-点击Button的形式定义+注册
    /// 7-UI界面的获取
    /// 8-在数据被Binder之后刷新（两种方式）
    /// 9-使用点击Button的注册、触发(已配置回调属性--属性Id)
    /// 10-界面显示的层级
    /// 11-界面之间数据传递
    /// 12-注册Button事件的同时，做事件的过滤
    ///     只在特定的UI打开的时候接受特定的点击事件
    /// </summary>
    public sealed partial class UIHandler
    {
        #region Click evt 事件测试
        /// <summary>
        /// Members carry explicit values, so each name stays pinned to its number. None = 0 is what
        /// default(Evts_ActivityMain) and any unassigned field of this type read as, so a real
        /// control never takes 0.
        /// </summary>
        public enum Evts_ActivityMain
        {
            None = 0,
            /// <summary>
            /// Btn_Close has a different number in different enums: 1 here, 3 in Evts_AddFriend and
            /// 2 in Evts_CheckConfirmDialog. A value has to be read against its own enum type and
            /// never cast from one Evts_ enum to another.
            /// </summary>
            Btn_Close = 1,
            Btn_ImgFunction = 2,
            Btn_ImgFunctionTaskMode1 = 3,
            Btn_ImgFunctionCatMode = 4,
            Btn_ImgFunctionTaskMode2 = 5,
            Btn_ImgFunctionTaskMode3 = 6,
            Btn_ImgFunctionTaskMode4 = 7,
        }
        /// <summary>
        /// The entries are not all buttons. Imput_UserNameOrId = 4 shares the numbering with the
        /// Btn_ entries, so code that switches on this type meets an input entry as well as clicks.
        /// </summary>
        public enum Evts_AddFriend
        {
            None = 0,
            Btn_Search = 1,
            Btn_Replace = 2,
            Btn_Close = 3,
            Imput_UserNameOrId = 4,
        }
        public enum Evts_AutomatedTestDict
        {
            None = 0,
            Btn_Back = 1,
        }
        /// <summary>
        /// The values run without gaps from 1 to 12. Appending a new entry at 13 leaves every
        /// existing name at its value. Inserting one in the middle and renumbering shifts every
        /// later name, and any stored or compared number then points at a different control.
        /// </summary>
        public enum Evts_AutomatedTestMain
        {
            None = 0,
            Btn_Dict = 1,
            Btn_BackToStart = 2,
            Btn_BackToPrev = 3,
            Btn_Start = 4,
            Btn_OnlyDoThis = 5,
            Btn_GoNext = 6,
            Btn_StopAmdBackToStart = 7,
            Btn_ChangeMode = 8,
            Btn_Pause = 9,
            Btn_AddSpeed = 10,
            Btn_ReduceSpeed = 11,
            Btn_Record = 12,
        }
        public enum Evts_AwardBattle
        {
            None = 0,
            Btn_Close = 1,
            Btn_NextBattle = 2,
            Btn_MakeSure = 3,
            Btn_SkipAnim = 4,
        }
        /// <summary>
        /// Btn_MakeSureNormal = 1 and Btn_MakeSure = 2 match Evts_AwardNormal and
        /// Evts_CelebratePetStar. Evts_AwardNormalPet, however, puts Btn_MakeSure at 1, so the same
        /// name again does not mean the same number.
        /// </summary>
        public enum Evts_AwardDiamond
        {
            None = 0,
            Btn_MakeSureNormal = 1,
            Btn_MakeSure = 2,
        }
        public enum Evts_AwardNormal
        {
            None = 0,
            Btn_MakeSureNormal = 1,
            Btn_MakeSure = 2,
            Btn_SkipAnim = 3,
        }
        /// <summary>
        /// This enum has a single control, so its only non-default value is 1.
        /// </summary>
        public enum Evts_AwardNormalPet
        {
            None = 0,
            Btn_MakeSure = 1,
        }
        /// <summary>
        /// Not every name uses the Btn_ prefix: ButtonFightBoss and ButtonCutscene are spelled out
        /// in full, and Group_Tabs sits in the same numbering as the buttons. Any lookup by name
        /// must use these names exactly as written.
        /// </summary>
        public enum Evts_BattleMain
        {
            None = 0,
            Btn_Test = 1,
            ButtonFightBoss = 2,
            Btn_AutoSkill = 3,
            ButtonCutscene = 4,
            Btn_Chat = 5,
            Group_Tabs = 6,
            Btn_HideShortChat = 7,
            Btn_ExpandShortChat = 8,
        }
        public enum Evts_BossInfo
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_CelebrateAddSlot
        {
            None = 0,
            Btn_MakeSure = 1,
        }
        public enum Evts_CelebrateChara
        {
            None = 0,
            Btn_Close = 1,
            Btn_SkipAnim = 2,
        }
        public enum Evts_CelebratePetStar
        {
            None = 0,
            Btn_MakeSureNormal = 1,
            Btn_MakeSure = 2,
        }
        public enum Evts_CelebratePetUnlock
        {
            None = 0,
            Btn_MakeSure = 1,
            Btn_SkipAnim = 2,
        }
        public enum Evts_CelebrateUpgrade
        {
            None = 0,
            Btn_MakeSure = 1,
        }
        /// <summary>
        /// Ipt_Naming = 3 and Group_ProfSelect = 6 stand between the buttons in one sequence, so
        /// the number alone tells nothing about the kind of entry.
        /// </summary>
        public enum Evts_CharaCreate
        {
            None = 0,
            Btn_Close = 1,
            Btn_FinishRegister = 2,
            Ipt_Naming = 3,
            Btn_Random = 4,
            Btn_PrevStep = 5,
            Group_ProfSelect = 6,
        }
        public enum Evts_CharaCreateProf
        {
            None = 0,
            Btn_Close = 1,
            Btn_NextStep = 2,
            Btn_NextPage = 3,
            Btn_PrevPage = 4,
        }
        public enum Evts_CharaEquipMain
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_CharaInfoSocial
        {
            None = 0,
            Btn_Close = 1,
            Btn_AddFriend = 2,
            Btn_Challenge = 3,
            Btn_Private = 4,
            Btn_Shield = 5,
        }
        /// <summary>
        /// Group_EquipOrSuit takes 5 between Btn_Reborn and Btn_StarArray, so appending
        /// Btn_StarArray after the group entry did not renumber it.
        /// </summary>
        public enum Evts_CharaMain
        {
            None = 0,
            Btn_Props = 1,
            Btn_Skill = 2,
            Btn_CareerUp = 3,
            Btn_Reborn = 4,
            Group_EquipOrSuit = 5,
            Btn_StarArray = 6,
        }
        public enum Evts_CharaProfUp
        {
            None = 0,
            Btn_Close = 1,
            Btn_Up = 2,
        }
        public enum Evts_CharaProps
        {
            None = 0,
            Btn_Close = 1,
        }
        /// <summary>
        /// Tabs_Up holds 1 here, ahead of Btn_Close = 2. Code that assumes Btn_Close is always 1
        /// gets this panel wrong.
        /// </summary>
        public enum Evts_CharaReborn
        {
            None = 0,
            Tabs_Up = 1,
            Btn_Close = 2,
            Btn_Up = 3,
            Btn_UpIntro = 4,
        }
        public enum Evts_CharaRebornRule
        {
            None = 0,
            Btn_Close = 1,
        }
        /// <summary>
        /// Tabs_Menu = 1 is followed by three buttons. Evts_CommonBottom and Evts_FriendMain also
        /// use the name Tabs_Menu, with value 1 in each of those three enums.
        /// </summary>
        public enum Evts_CharaSkills
        {
            None = 0,
            Tabs_Menu = 1,
            Btn_Runes = 2,
            Btn_Close = 3,
            Btn_CheckRune = 4,
        }
        /// <summary>
        /// Input prefixes vary across the block: Input_Field here, Ipt_ in Evts_CharaCreate and
        /// Imput_ in Evts_AddFriend. Searches for input entries have to cover all three spellings.
        /// </summary>
        public enum Evts_ChatMain
        {
            None = 0,
            TabMenus = 1,
            Btn_Short = 2,
            Btn_SelectRoom = 3,
            Btn_Back = 4,
            Btn_Expression = 5,
            Btn_Voice = 6,
            Btn_Txt = 7,
            Btn_Left = 8,
            Btn_Right = 9,
            Input_Field = 10,
            Btn_LongPressed = 11,
            Btn_SendOut = 12,
        }
        /// <summary>
        /// Here Btn_Close = 2 and Btn_Cancel = 3. That is the reverse of Evts_CheckCostDialog,
        /// Evts_CheckDialog and Evts_CheckDialog_Notify, where Btn_Cancel = 2 and Btn_Close = 3, so
        /// these dialog enums cannot stand in for one another by value.
        /// </summary>
        public enum Evts_CheckConfirmDialog
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Close = 2,
            Btn_Cancel = 3,
        }
        public enum Evts_CheckCostDialog
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Cancel = 2,
            Btn_Close = 3,
        }
        /// <summary>
        /// Evts_CheckDialog and Evts_CheckDialog_Notify have identical members and values. An int
        /// taken from one therefore names the same button in the other, which does not hold for
        /// Evts_CheckConfirmDialog.
        /// </summary>
        public enum Evts_CheckDialog
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Cancel = 2,
            Btn_Close = 3,
        }
        public enum Evts_CheckDialog_Medal
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Close = 2,
        }
        public enum Evts_CheckDialog_Notify
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Cancel = 2,
            Btn_Close = 3,
        }
        /// <summary>
        /// Confirm = 1 and Close = 2, the same pair as in Evts_CheckDialog_Medal and
        /// Evts_CheckDialog_Warning. Evts_CheckDialog_Shop keeps only the Confirm entry.
        /// </summary>
        public enum Evts_CheckDialog_OneBtn
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Close = 2,
        }
        public enum Evts_CheckDialog_Shop
        {
            None = 0,
            Btn_Confirm = 1,
        }
        public enum Evts_CheckDialog_Warning
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Close = 2,
        }
        public enum Evts_CommonBottom
        {
            None = 0,
            Tabs_Menu = 1,
        }
        public enum Evts_CommonLeft
        {
            None = 0,
            Btn_PVE = 1,
            Btn_QuickBattle = 2,
            Btn_OnHookSetting = 3,
        }
        /// <summary>
        /// This enum holds only None, so no control is numbered. An int cast into it is still
        /// accepted by C#, but for anything other than 0 Enum.IsDefined returns false.
        /// </summary>
        public enum Evts_CommonMenuBg
        {
            None = 0,
        }
        public enum Evts_CommonSystemNotify
        {
            None = 0,
        }
        public enum Evts_CommonTop
        {
            None = 0,
            Btn_CharaInfo = 1,
        }
        public enum Evts_CommonWaiting
        {
            None = 0,
        }
        /// <summary>
        /// The members and values match Evts_DetailEquip_Chara_S_White one for one, from None = 0
        /// through Btn_BreakOut = 5.
        /// </summary>
        public enum Evts_DetailEquip_Chara
        {
            None = 0,
            Btn_Close = 1,
            Btn_Replace = 2,
            Btn_LvUp = 3,
            Btn_Jewel = 4,
            Btn_BreakOut = 5,
        }
        /// <summary>
        /// This enum keeps the same five entries as Evts_DetailEquip_Chara. Adding a member to only
        /// one of the two breaks that one-to-one match of values.
        /// </summary>
        public enum Evts_DetailEquip_Chara_S_White
        {
            None = 0,
            Btn_Close = 1,
            Btn_Replace = 2,
            Btn_LvUp = 3,
            Btn_Jewel = 4,
            Btn_BreakOut = 5,
        }
        /// <summary>
        /// Btn_Sell2 = 3 and Btn_Use2 = 5 are separate values from Btn_Sell = 2 and Btn_Use = 4, so
        /// handling one of a pair does not cover the other.
        /// </summary>
        public enum Evts_DetailProp_Bag
        {
            None = 0,
            Btn_Close = 1,
            Btn_Sell = 2,
            Btn_Sell2 = 3,
            Btn_Use = 4,
            Btn_Use2 = 5,
        }
        public enum Evts_DialogMode
        {
            None = 0,
            Btn_MakeSure = 1,
            Btn_Close = 2,
        }
        public enum Evts_EquipLevelupMeterial
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_EquipLvSectionUp
        {
            None = 0,
            Btn_Close = 1,
            Btn_LevelUpgrade = 2,
        }
        public enum Evts_EquipLvUp
        {
            None = 0,
            Btn_Close = 1,
            Btn_Levelup = 2,
            Btn_LevelupToTop = 3,
        }
        public enum Evts_EquipSelect_Melt
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_EquipedJewel
        {
            None = 0,
            Btn_RemoveFromSlot = 1,
            Btn_Close = 2,
        }
        public enum Evts_EvilBossDetail
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_EvilStageDetail
        {
            None = 0,
            Btn_BossDetail = 1,
            Btn_SelectFriend = 2,
            Btn_Close = 3,
        }
        public enum Evts_FeedPet
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_FightPowerLevelUpNotify
        {
            None = 0,
            Btn_Close = 1,
            Tog_Notice = 2,
        }
        public enum Evts_FirstPurchase
        {
            None = 0,
            Btn_Close = 1,
            Btn_Go = 2,
        }
        /// <summary>
        /// Btn_Delete = 4 and Btn_DeleteFriend = 5 are distinct entries. Eleven controls run from 1
        /// to 11.
        /// </summary>
        public enum Evts_FriendMain
        {
            None = 0,
            Tabs_Menu = 1,
            Btn_Close = 2,
            Btn_Add = 3,
            Btn_Delete = 4,
            Btn_DeleteFriend = 5,
            Btn_Replace = 6,
            Btn_Back = 7,
            Btn_GetAward = 8,
            Btn_AcceptAll = 9,
            Btn_RefuseAll = 10,
            Btn_FriendShipStrengthDes = 11,
        }
        public enum Evts_GiftPack
        {
            None = 0,
            Btn_Close = 1,
            Btn_Check = 2,
            Ipt_GiftNumber = 3,
        }
        public enum Evts_GuildFn_CopyMain
        {
            None = 0,
            Btn_ChapterAward = 1,
            Btn_Add = 2,
            Btn_Back = 3,
            Btn_Chapter = 4,
        }
        public enum Evts_GuildFn_PetMain
        {
            None = 0,
            Btn_Close = 1,
            Btn_LaunchDonation = 2,
        }
        public enum Evts_GuildFn_PrayMain
        {
            None = 0,
            Chest_Menu = 1,
            Btn_Help = 2,
            Btn_Log = 3,
            Btn_Close = 4,
        }
        public enum Evts_GuildFn_ScienceMain
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_GuildFn_TrainingMain
        {
            None = 0,
            Btn_Close = 1,
            Btn_Award = 2,
        }
        public enum Evts_GuildInfo_ChapterAwardPreview
        {
            None = 0,
            Btn_Close = 1,
            Btn_Award = 2,
        }
        public enum Evts_GuildInfo_ChapterResetTips
        {
            None = 0,
            Btn_Close = 1,
            Btn_Comfirm = 2,
        }
        /// <summary>
        /// There is no Btn_Close in this enum. The six entries, split by their _f and _c suffixes,
        /// fill 1 to 6 in declaration order.
        /// </summary>
        public enum Evts_GuildInfo_CopyAward
        {
            None = 0,
            Btn_Confirm_f = 1,
            Btn_AllConfirm_f = 2,
            Btn_Confirm_c = 3,
            Btn_GotoGuildStage_c = 4,
            Btn_Confirm_All_c = 5,
            Btn_GotoGuildStage_All_c = 6,
        }
        public enum Evts_GuildInfo_CopyChapter
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_GuildInfo_CopyMainStageDetail
        {
            None = 0,
            Btn_Close = 1,
            Btn_Challenge = 2,
            Btn_FarmBoss = 3,
        }
        /// <summary>
        /// This enum holds only None, like the other item enums with no numbered controls, such as
        /// Evts_ItemBossInfo, Evts_ItemMonster and Evts_ItemPetUsedSkill.
        /// </summary>
        public enum Evts_GuildInfo_ItemCopyAward
        {
            None = 0,
        }
        public enum Evts_GuildInfo_ItemTrainingAward
        {
            /// <summary>
            /// The bare name Toggle = 1 recurs in Evts_ItemCharaGuildApplyInfo at 1 and in
            /// Evts_ItemCharaGuildInfo at 2. Its value depends on the enum that holds it.
            /// </summary>
            None = 0,
            Toggle = 1,
        }
        public enum Evts_GuildInfo_ItemTrainingFriendSelect
        {
            None = 0,
            Btn_Toggle = 1,
        }
        public enum Evts_GuildInfo_MemberDetailTip
        {
            None = 0,
            Btn_Close = 1,
            Btn_detailshow = 2,
            Group_Menu = 3,
        }
        /// <summary>
        /// The six Tog_Order entries take 4 through 9, after the three buttons. A new button
        /// appended at the end gets 10, not 4.
        /// </summary>
        public enum Evts_GuildInfo_MemberMain
        {
            None = 0,
            Btn_Close = 1,
            Btn_QuitGuild = 2,
            Btn_Jump_MemberApply = 3,
            Tog_OrderLevel = 4,
            Tog_OrderReborn = 5,
            Tog_OrderFight = 6,
            Tog_OrderPosition = 7,
            Tog_OrderActive = 8,
            Tog_OrderTime = 9,
        }
        public enum Evts_GuildInfo_SearchResult
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_GuildInfo_Training
        {
            None = 0,
            Btn_Award = 1,
            Btn_Close = 2,
            Btn_Award_Other = 3,
        }
        public enum Evts_GuildInfo_TrainingAward
        {
            None = 0,
            Btn_Close = 1,
            Btn_Confirm = 2,
            Btn_Cancel = 3,
        }
        public enum Evts_GuildInfo_TrainingFriendSelect
        {
            None = 0,
            Btn_Close = 1,
            Btn_Confirm = 2,
            Btn_Cancel = 3,
        }
        /// <summary>
        /// Group_OrderTab = 2 sits between Btn_Close and the buttons, and four Tog_ entries follow
        /// from 5 to 8.
        /// </summary>
        public enum Evts_GuildLeader_ApplyMember
        {
            None = 0,
            Btn_Close = 1,
            Group_OrderTab = 2,
            Btn_Refuse = 3,
            Btn_Agree = 4,
            Tog_SelectAll = 5,
            Tog_OrderLv = 6,
            Tog_OrderRebirth = 7,
            Tog_OrderPower = 8,
        }
        public enum Evts_GuildLeader_EditIcon
        {
            None = 0,
            Btn_Close = 1,
            Btn_Confirm = 2,
        }
        public enum Evts_GuildLeader_EditNotice
        {
            None = 0,
            Btn_Close = 1,
            Btn_ConfirmEdit = 2,
            Ipt_Notice = 3,
        }
        public enum Evts_GuildMain
        {
            None = 0,
            Btn_Back = 1,
            Btn_GuildLeaguer = 2,
            Btn_GuildRank = 3,
            Group_Func = 4,
        }
        public enum Evts_GuildNo_Create
        {
            None = 0,
            Btn_Close = 1,
            Ipt_Naming = 2,
            Btn_Create = 3,
        }
        public enum Evts_GuildNo_Main
        {
            None = 0,
            Btn_Close = 1,
            Btn_Search = 2,
            Btn_Create = 3,
            Btn_Recommend = 4,
            Ipt_Search = 5,
        }
        public enum Evts_GuildNo_Recommend
        {
            None = 0,
            Btn_Close = 1,
            Btn_Refresh = 2,
        }
        public enum Evts_GuildPetInfo_ApplySelect
        {
            None = 0,
            Btn_Close = 1,
            Btn_Confirm = 2,
        }
        public enum Evts_GuildPetInfo_DonationDetail
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_GuildPetInfo_ItemApplySelect
        {
            None = 0,
            Tog_Select = 1,
        }
        public enum Evts_GuildPray_Help
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_GuildPray_Log
        {
            None = 0,
            Btn_Close = 1,
            Btn_Back = 2,
        }
        public enum Evts_GuildRank
        {
            None = 0,
            Btn_Close = 1,
        }
        public enum Evts_GuildShop
        {
            None = 0,
            Btn_Back = 1,
            Btn_Refresh = 2,
        }
        /// <summary>
        /// Imput_UserNameOrId is 3 here but 4 in Evts_AddFriend. The same field name carries a
        /// different number in each enum.
        /// </summary>
        public enum Evts_InputDialog
        {
            None = 0,
            Btn_Confirm = 1,
            Btn_Close = 2,
            Imput_UserNameOrId = 3,
        }
        public enum Evts_Inventory
        {
            None = 0,
            Btn_Close = 1,
            Btn_ExtendInventory = 2,
            Btn_Melting = 3,
            Group_Tabs = 4,
        }
        public enum Evts_InventoryEquipDetail
        {
            None = 0,
            Btn_Close = 1,
        }
        /// <summary>
        /// The digit in each name equals its value (Btn_Receieve1 = 1 up to Btn_Receieve3 = 3).
        /// This lines up only because None occupies 0.
        /// </summary>
        public enum Evts_Item7DayGifts
        {
            None = 0,
            Btn_Receieve1 = 1,
            Btn_Receieve2 = 2,
            Btn_Receieve3 = 3,
        }
        public enum Evts_ItemActivity
        {
            None = 0,
            Btn_Selected = 1,
        }
        public enum Evts_ItemActivityTxt
        {
            None = 0,
        }
        public enum Evts_ItemAddFriend
        {
            None = 0,
            Btn_AddFriend = 1,
        }
        public enum Evts_ItemArenaAward
        {
            None = 0,
        }
        /// <summary>
        /// As with the receive buttons above, Btn_Avater1 to Btn_Avater3 carry values 1 to 3, so
        /// the suffix and the value coincide.
        /// </summary>
        public enum Evts_ItemArenaRank
        {
            None = 0,
            Btn_Avater1 = 1,
            Btn_Avater2 = 2,
            Btn_Avater3 = 3,
        }
        public enum Evts_ItemBattlePowerUp
        {
            None = 0,
            Btn_Jump = 1,
        }
        public enum Evts_ItemBossInfo
        {
            None = 0,
        }
        public enum Evts_ItemBossSkill
        {
            None = 0,
        }
        public enum Evts_ItemButton
        {
            None = 0,
            Btn_Select = 1,
        }
        public enum Evts_ItemChannel
        {
            None = 0,
            Btn_Selected = 1,
        }
        public enum Evts_ItemChapter
        {
            None = 0,
            Btn_SelectChapter = 1,
        }
        public enum Evts_ItemCharaDetail
        {
            None = 0,
            Btn_Avar = 1,
        }
        public enum Evts_ItemCharaGuildApplyInfo
        {
            None = 0,
            Toggle = 1,
            Btn_Avatar = 2,
        }
        public enum Evts_ItemCharaGuildInfo
        {
            None = 0,
            Btn_detailshow = 1,
            Toggle = 2,
            Btn_managemode = 3,
            Btn_capture = 4,
        }
        public enum Evts_ItemCharaInfo
        {
            None = 0,
        }
        public enum Evts_ItemCharaInfoByChara
        {
            None = 0,
            Btn_Avatar = 1,
        }
        public enum Evts_ItemCharaInfoInArenaMain
        {
            None = 0,
            Btn_Avatar = 1,
        }
        public enum Evts_ItemCharaInfoInBattle
        {
            None = 0,
        }
        public enum Evts_ItemCharaInfoInCharaMain
        {
            None = 0,
        }
        public enum Evts_ItemCharaInfoInProp
        {
            None = 0,
        }
        public enum Evts_ItemCharaInfoLogin
        {
            None = 0,
        }
        public enum Evts_ItemCharaInfo_InMapArena
        {
            None = 0,
            Btn_Challenge = 1,
        }
        public enum Evts_ItemCharaInfo_InRank
        {
            None = 0,
            Btn_Avater = 1,
        }
        public enum Evts_ItemCharaInfo_ProfUp
        {
            None = 0,
        }
        public enum Evts_ItemCharaInfo_Social
        {
            None = 0,
            Btn_Left = 1,
            Btn_Right = 2,
            Btn_Deatil = 3,
        }
        public enum Evts_ItemCharaProfInfo
        {
            None = 0,
            Btn_Check = 1,
        }
        public enum Evts_ItemChat
        {
            None = 0,
            Btn_Other = 1,
            Btn_OtherVoice = 2,
            Btn_MyVoice = 3,
        }
        /// <summary>
        /// Seven entries run from 1 to 7. Btn_Operate and Btn_OperateEquipedJewel are different
        /// values even though one name extends the other.
        /// </summary>
        public enum Evts_ItemCommonItem
        {
            None = 0,
            Btn_Operate = 1,
            Btn_OperateEquipedJewel = 2,
            Btn_ToggleMeltingEquip = 3,
            Btn_DropItem = 4,
            Btn_JumpJewelInlay = 5,
            Btn_CheckRecipe4Make = 6,
            Btn_GoodsDetail = 7,
        }
        public enum Evts_ItemCommonItem_GuildAvatar
        {
            None = 0,
            Tog_GuildIcon = 1,
        }
        public enum Evts_ItemComnCondition
        {
            None = 0,
        }
        public enum Evts_ItemComnItemReward
        {
            None = 0,
        }
        public enum Evts_ItemCurrency
        {
            None = 0,
            Btn_Charge = 1,
        }
        public enum Evts_ItemDailyAward
        {
            None = 0,
            Btn_GetAward = 1,
        }
        public enum Evts_ItemDeleteFriend
        {
            None = 0,
            Tog_Select = 1,
        }
        public enum Evts_ItemEquipInStarArray
        {
            None = 0,
            Btn_Check = 1,
        }
        public enum Evts_ItemEquipSlot
        {
            None = 0,
            Btn_Check = 1,
        }
        /// <summary>
        /// Btn_Equip = 1 and Tog_Check = 2 mix a button and a toggle in one count.
        /// </summary>
        public enum Evts_ItemEquipment
        {
            None = 0,
            Btn_Equip = 1,
            Tog_Check = 2,
        }
        public enum Evts_ItemEvil
        {
            None = 0,
            Btn_Normal = 1,
            Btn_Hard = 2,
            Btn_AddCount = 3,
        }
        public enum Evts_ItemEvilUserSlot
        {
            None = 0,
            Btn_Selected = 1,
        }
        public enum Evts_ItemExpression
        {
            None = 0,
            Btn_Selected = 1,
        }
        public enum Evts_ItemFeedItem
        {
            None = 0,
            Btn_Feed = 1,
        }
        public enum Evts_ItemFightAttr
        {
            None = 0,
        }
        public enum Evts_ItemFightSkilInPetDetail
        {
            None = 0,
        }
        public enum Evts_ItemFightSkill
        {
            None = 0,
        }
        public enum Evts_ItemFightSpecial
        {
            None = 0,
        }
        public enum Evts_ItemFloorLayer
        {
            None = 0,
            Btn_Enter = 1,
        }
        public enum Evts_ItemFriend
        {
            None = 0,
            Btn_SendGift = 1,
            Btn_SayHello = 2,
        }
        public enum Evts_ItemFriendApply
        {
            None = 0,
            Btn_Accept = 1,
            Btn_Refuse = 2,
        }
        public enum Evts_ItemFriendHelper
        {
            None = 0,
            Btn_GetAward = 1,
        }
        public enum Evts_ItemFriendInfo
        {
            None = 0,
            Btn_Select = 1,
        }
        public enum Evts_ItemFriendPetInfo
        {
            None = 0,
            Btn_Select = 1,
        }
        public enum Evts_ItemFriendStrength
        {
            None = 0,
            Btn_StrengthBuf = 1,
            Btn_HightStrengthBuf = 2,
        }
        public enum Evts_ItemGoodsDiamond
        {
            None = 0,
            Btn_Click = 1,
            Btn_Buy = 2,
        }
        public enum Evts_ItemGuildInfo
        {
            None = 0,
            Btn_apply = 1,
            Btn_SignSet = 2,
            Btn_NoticeSet = 3,
        }
        public enum Evts_ItemGuildPetDonation
        {
            None = 0,
            Btn_Detail = 1,
            Btn_Donation = 2,
        }
        public enum Evts_ItemGuildPray_LogDetail
        {
            None = 0,
        }
        public enum Evts_ItemGuildPray_Type
        {
            None = 0,
            Btn_Pray = 1,
        }
        public enum Evts_ItemGuildScienceDetail
        {
            None = 0,
            Btn_Upgrade = 1,
            Btn_GuildLock = 2,
        }
        public enum Evts_ItemGuildShop
        {
            None = 0,
            Btn_Buy = 1,
        }
        public enum Evts_ItemGuildTrainingCamp_Type
        {
            None = 0,
            Btn_Practice = 1,
        }
        public enum Evts_ItemGuild_CopyChapterDetail
        {
            None = 0,
            Btn_Detail = 1,
        }
        public enum Evts_ItemGuild_CopyMainStage
        {
            None = 0,
            Btn_Detail = 1,
        }
        public enum Evts_ItemJewel
        {
            None = 0,
            Btn_Equip = 1,
            Btn_RemoveFromSlot = 2,
        }
        public enum Evts_ItemJewelComposite
        {
            None = 0,
            Btn_Combine = 1,
        }
        public enum Evts_ItemJewelSlot
        {
            None = 0,
            Btn_Click = 1,
            Btn_UnlockSlock = 2,
        }
        public enum Evts_ItemLeftActivity
        {
            None = 0,
            Btn_Activity = 1,
        }
        public enum Evts_ItemLevelupMeterial
        {
            None = 0,
            Btn_Click = 1,
        }
        public enum Evts_ItemMail
        {
            None = 0,
            Btn_Receive = 1,
            Btn_Delete = 2,
        }
        public enum Evts_ItemMailAward
        {
            None = 0,
        }
        public enum Evts_ItemMajorMainMenu
        {
            None = 0,
            Btn_Check = 1,
        }
        public enum Evts_ItemMapPVESword
        {
            None = 0,
        }
        /// <summary>
        /// Img_Icon = 1 is numbered alongside Btn_Buy = 2, so this enum also covers an entry with
        /// an image prefix.
        /// </summary>
        public enum Evts_ItemMarketGoods
        {
            None = 0,
            Img_Icon = 1,
            Btn_Buy = 2,
        }
        public enum Evts_ItemMeltPaperCost
        {
            None = 0,
        }
        public enum Evts_ItemMeltSuitOwn
        {
            None = 0,
        }
        public enum Evts_ItemMeltSuitSelected
        {
            None = 0,
        }
        public enum Evts_ItemMeltingExchangeEquip
        {
            None = 0,
            Btn_ExchangeEquip = 1,
        }
        public enum Evts_ItemMission
        {
            None = 0,
            Btn_MissionGet = 1,
            Btn_MissionProg = 2,
        }
        public enum Evts_ItemMissionAward
        {
            None = 0,
            Btn_ToDetail = 1,
        }
        public enum Evts_ItemMonster
        {
            None = 0,
        }
        public enum Evts_ItemMyCharaInfo_InRankMy
        {
            None = 0,
        }
        public enum Evts_ItemOffLineAward
        {
            None = 0,
        }
        public enum Evts_ItemOtherPetInfo
        {
            None = 0,
        }
        public enum Evts_ItemPVECharpter
        {
            None = 0,
        }
        public enum Evts_ItemPVEMap
        {
            None = 0,
        }
        /// <summary>
        /// Btn_DisCharge = 1 is the sole control here.
        /// </summary>
        public enum Evts_ItemPet
        {
            None = 0,
            Btn_DisCharge = 1,
        }
        public enum Evts_ItemPetAndMonster
        {
            None = 0,
            Btn_AddPet = 1,
        }
        public enum Evts_ItemPetAwardItem
        {
            None = 0,
        }
        public enum Evts_ItemPetInfo
        {
            None = 0,
        }
        public enum Evts_ItemPetMission
        {
            None = 0,
            Btn_ToMissionDetail = 1,
            Btn_Prise = 2,
            Btn_Left = 3,
        }
        public enum Evts_ItemPetSlot
        {
            None = 0,
            Btn_AddOrReplace = 1,
        }
        /// <summary>
        /// This is the last enum in the region and holds only None, so it numbers no control.
        /// </summary>
        public enum Evts_ItemPetUsedSkill
        {
            None = 0,
        }
        #endregion

        #region Main ui event

        /// <summary>
        /// 实时刷新数据方法
        /// </summary>
        private void Update_StoryMain()
        {
            // Calls UpdateLocksAndComplete on each UIBinderStoryMain that UIHub.GetBinders returns
            // for the StoryMain panel type. When that list is empty, ForEach runs zero times and
            // nothing happens.
            UIHub.instance.GetBinders<UIBinderStoryMain>(UIPanelType.StoryMain).ForEach(i => {
                i.UpdateLocksAndComplete();
            });
        }

        /// <summary>
        /// 检查续播按钮的动画
        /// </summary>
        private void CheckingAnimToToggleReplyBtn_StoryMain(bool isAnimPlaying)
        {
            // The flag is negated before it is passed on. A call with isAnimPlaying = true hands
            // false to ToggleReplyBtnByCheckingAnim on each StoryMain binder, and a call with
            // false hands true. Callers pass the playing state, not the button state.
            UIHub.instance.GetBinders<UIBinderStoryMain>(UIPanelType.StoryMain).ForEach(i => {
                i.ToggleReplyBtnByCheckingAnim(!isAnimPlaying);
            });
        }

        #endregion

        #region Test ui event demo
        /// <summary>
        /// 获取数据方法,target panel is Test
        /// </summary>
        [UIBinderAtt(UIPanelType.Test)]
        public UIBinder GetUIData4Test(int instanceID)
        {
            // Each call returns a fresh UIBinderTest, and nothing is cached here. The first
            // argument is the constant 1, and the instance id from the caller goes second. The
            // Test_ItemFold factory below passes 39 in the first position.
            return new UIBinderTest(1, instanceID);
        }

        /// <summary>
        /// Test 面板 - 监听点击事件
        /// </summary>
        [UIActionAtt(1, UIPanelType.Test)]
        public void CheckTest(params object[] arr)
        {
            // The layout of arr is read as [instance id, event kind]. Slot 1 is unboxed straight
            // to Btn_EvtTyp, so an array with fewer than two elements throws
            // IndexOutOfRangeException. A slot that does not unbox to Btn_EvtTyp throws
            // InvalidCastException.
            if((Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Enter)
            {
                Debug.LogError("====== devuser ===> enter long press state!");
                // Long-press enter only logs and returns early, so it never reaches the
                // normal-click work below.
                return;
            }

            if ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Exit)
            {
                Debug.LogError("====== devuser ===> exit long press state!");
                // Long-press exit also returns here. A press that ends a long press therefore does
                // not also count as a normal click.
                return;
            }

            // Only NormalClick does real work. Any other Btn_EvtTyp value fails all three checks,
            // and the method ends without effect.
            if ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.NormalClick)
            {
                Debug.LogError("Test button event!");
                // Slot 0 must be a boxed int holding the panel-instance id. It selects which
                // UIBinderTest receives OnTestButton, and the dialog opens only after that call
                // returns.
                UIHub.instance.GetBinder<UIBinderTest>((int)arr[0]).OnTestButton();
                // The dictionary maps button kinds to their labels, giving only Confirm and
                // Cancel. The callback receives the UIEnum_CheckDlgBtnType of the pressed button.
                UIHub.instance.LoadCheckDialogUI("Dialog", "This is a check dialog ui!", new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, "Confirm11" }, { UIEnum_CheckDlgBtnType.Cancel, "Cancel22" } }, (btn) =>
                {
                    // A button kind other than Confirm or Cancel matches neither branch and is
                    // ignored by this callback.
                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                    {
                        Debug.LogError("close panel with confirm operation!!!!!");
                    }
                    else if (btn == UIEnum_CheckDlgBtnType.Cancel)
                    {
                        Debug.LogError("close panel with confirm operation___________");
                    }
                });
            }
        }

        /// <summary>
        /// 推送过来的数据是：float
        /// </summary>
        [UIActionAtt(2, UIPanelType.Test)]
        public void Slider_Test(params object[] arr) {
            // Slot 0 is unboxed as float. A boxed double or int in that slot throws
            // InvalidCastException instead of converting, so the pusher must box a float.
            Debug.LogWarning(" ====== AlvaZa-UN ===> Slider_Test: " + (float)arr[0]);
        }

        /// <summary>
        /// (int:Idx, int:groupIdx, int:Action Type)
        /// </summary>
        [UIActionAtt(3, UIPanelType.Test)]
        public void Group_Test(params object[] arr)
        {
            Debug.LogWarning(" ====== AlvaZa-UN ===> Group_Test: " + arr.Length);

            // Exactly three elements is the documented shape. Any other length goes to the else
            // branch, which still reads slots 0 to 2. A longer array is logged with slot 2 as a
            // second index, and a shorter one throws IndexOutOfRangeException.
            if (arr.Length == 3)
            {
                Debug.LogWarning(" ====== AlvaZa-UN ===> Group_Test 0: " + (int)arr[1]);
                Debug.LogWarning(" ====== AlvaZa-UN ===> Idx: " + (int)arr[0]);
                Debug.LogWarning(" ====== AlvaZa-UN ===> Action Type: " + (int)arr[2]);
            }
            else 
            {
                Debug.LogWarning(" ====== AlvaZa-UN ===> Group_Test 0: " + (int)arr[1]);
                Debug.LogWarning(" ====== AlvaZa-UN ===> Idx 1: " + (int)arr[0]);
                Debug.LogWarning(" ====== AlvaZa-UN ===> Idx 2: " + (int)arr[2]);
            }
        }
            
        /// <summary>
        /// UIPanelType, guideEvtLft
        /// </summary>
        [UIActionAtt(4, UIPanelType.Test)]
        public void TestGuide1_Test(params object[] arr) {
            // The guide is advanced with string keys: UIPanelType.Test.ToString() yields "Test",
            // and 4.ToString() yields "4". That 4 is the same as this method's UIActionAtt id, so
            // changing one without the other makes the pair disagree.
            WelriLix.Module.Guide.Module_Guide.instance.GoNext(UIPanelType.Test.ToString(), 4.ToString());
            // The log comes after GoNext. If slot 0 does not unbox to int, the guide has already
            // moved on before the exception is thrown.
            Debug.LogWarning(" ====== AlvaZa-UN ===> Guide_Test1: " + (int)arr[0]);
        }

        /// <summary>
        /// UIPanelType, UIPanelType.Test_ItemFold
        /// </summary>
        [UIActionAtt(6, UIPanelType.Test)]
        public void RefreshFoldLst_Test(params object[] arr)
        {
            // Slot 0 is the panel-instance id as a boxed int. It picks the UIBinderTest whose
            // RefreshFoldLst runs, and a missing or non-int slot throws before any refresh.
            UIHub.instance.GetBinder<UIBinderTest>((int)arr[0]).RefreshFoldLst();
        }
        /// <summary>
        /// item fold
        /// </summary>
        [UIBinderAtt(UIPanelType.Test_ItemFold)]
        public UIBinder GetBinder4Test_ItemFold(int instanceID) { return new UIBinderTest_ItemFold(39, instanceID); }
        #endregion
    }
}
