/*
 * Defines the integer ids of the game's UI panels and list-item views, and ties each id to prefab
 * names through UIPrefabDesc attributes from WelriLix.Module.UI. Each attribute carries a prefab
 * name string. Most also carry a UIPanelClass group, and some add a UIEnum_DlgBG background kind.
 * A member holds several attributes when several prefabs share one id. The file holds only data:
 * code that reads the attributes by reflection can get from an id to its prefabs and grouping,
 * while the regions only group members by feature and the written numbers carry the identity.
 */
using WelriLix.Module.UI;
using UnityEngine;

//Panel分类
namespace WelriLix.Business.UI
{
	/// <summary>
	/// Every member has an explicit value, so moving a member to another region keeps its number,
	/// and a new member must take a number nothing else uses. Checked over the whole list, only
	/// NONE shares a value with another member. The underlying type is int by default. Stacking
	/// UIPrefabDesc on one member compiles only because that attribute allows multiple uses.
	/// </summary>
	public enum UIPanelType
	{
		/// <summary>
		/// Zero is also the value of any UIPanelType field not yet assigned, and this member has no
		/// UIPrefabDesc, so no prefab is tied to it. NONE further down has the same value, so
		/// Enum.ToString or Enum.GetName on 0 may return either name, while Enum.Parse maps both
		/// "None" and "NONE" to 0.
		/// </summary>
		None = 0,
        //临时 test
        #region Test
        [UIPrefabDesc("UI_Test", UIPanelClass.Test)]
        [UIPrefabDesc("UI_Test22", UIPanelClass.Test)]
		Test = 1,
        /// <summary>
        /// Test-class members 2 through 10 each hold a single prefab; with Test = 1 above them they
        /// fill 1 to 10 without gaps, and the region then jumps to 39.
        /// </summary>
        [UIPrefabDesc("UI_AutomatedTestMain", UIPanelClass.Test)]
		AutomatedTestMain = 2,
        [UIPrefabDesc("UI_AutomatedTestDict", UIPanelClass.Test)]
		AutomatedTestDict = 3,
        [UIPrefabDesc("UI_ItemTestTask", UIPanelClass.Test)]
		ItemTestTask = 4,
        [UIPrefabDesc("UI_SelectRangeDialog", UIPanelClass.Test)]
		SelectRangeDialog = 5,
        [UIPrefabDesc("UI_InputDialog", UIPanelClass.Test)]
        InputDialog = 6,
        [UIPrefabDesc("UI_SelectIndexDialog", UIPanelClass.Test)]
        SelectIndexDialog = 7,
        [UIPrefabDesc("UI_ItemButton", UIPanelClass.Test)]
        ItemButton = 8,
        [UIPrefabDesc("UI_CheckConfirmDialog", UIPanelClass.Test)]
        CheckConfirmDialog = 9,
        [UIPrefabDesc("UI_ItemTestDiffSize", UIPanelClass.Test)]
        ItemTestDiffSize = 10,
        /// <summary>
        /// Test_ItemFold and Test_3DModel sit in the Test region yet take 39 and 40, so a member's
        /// region says nothing about its numeric range.
        /// </summary>
        [UIPrefabDesc("UI_Test_ItemFold", UIPanelClass.Test)]
        Test_ItemFold = 39,
        [UIPrefabDesc("UI_Test_3DModel", UIPanelClass.Test)]
        Test_3DModel = 40,
        #endregion
        /// <summary>
        /// SplashMain is the only member given UIPanelClass.Splash, and 42 to 50 are left
        /// unassigned before DialogBG.
        /// </summary>
        [UIPrefabDesc("UI_SplashMain", UIPanelClass.Splash)]
        SplashMain = 41,
        /// <summary>
        /// DialogBG bundles three prefabs under one id and passes no background argument itself;
        /// their names end in A_0, A_100 and Normal_75, while elsewhere the third argument uses the
        /// UIEnum_DlgBG values Normal and A_100.
        /// </summary>
        [UIPrefabDesc("UI_DialogBG_A_0", UIPanelClass.Basic)]
        [UIPrefabDesc("UI_DialogBG_A_100", UIPanelClass.Basic)]
        [UIPrefabDesc("UI_DialogBG_Normal_75", UIPanelClass.Basic)]
        DialogBG = 51,
        /// <summary>
        /// CheckDialog opens a family of Dlg-class dialogs with the Normal background; its siblings
        /// take 57 to 62, after Waiting, Loading, SystemNotify and WebView, so the family is not
        /// contiguous in value.
        /// </summary>
        [UIPrefabDesc("UI_CheckDialog", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CheckDialog = 52,
        /// <summary>
        /// Waiting, Loading and SystemNotify share Basic with DialogBG and, like it, pass no
        /// background, leaving that to the attribute's default.
        /// </summary>
        [UIPrefabDesc("UI_Waiting", UIPanelClass.Basic)]
        Waiting = 53,
        [UIPrefabDesc("UI_Loading", UIPanelClass.Basic)]
        Loading = 54,
        /// <summary>
        /// Member name and prefab string differ here (SystemNotify against UI_SysNotify); renaming
        /// the member leaves the string as it is.
        /// </summary>
        [UIPrefabDesc("UI_SysNotify", UIPanelClass.Basic)]
        SystemNotify = 55,
        /// <summary>
        /// WebView uses class Comn yet passes UIEnum_DlgBG.Normal, which shows the class and the
        /// background are set independently in each attribute.
        /// </summary>
        [UIPrefabDesc("UI_WebView", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        WebView = 56,

        /// <summary>
        /// CheckCostDialog picks up the Dlg family at 57 and it runs to CheckDialog_Notify at 62;
        /// the next member declared, Module_Cutscene, is 10001.
        /// </summary>
        [UIPrefabDesc("UI_CheckCostDialog", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CheckCostDialog = 57,
        [UIPrefabDesc("UI_CheckDialog_OneBtn", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CheckDialog_OneBtn = 58,
        [UIPrefabDesc("UI_CheckDialog_Modal", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CheckDialog_Modal = 59,
        [UIPrefabDesc("UI_CheckDialog_Shop", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CheckDialog_Shop = 60,
        [UIPrefabDesc("UI_CheckDialog_Warning", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CheckDialog_Warning = 61,
        [UIPrefabDesc("UI_CheckDialog_Notify", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CheckDialog_Notify = 62,

        //剧情
        #region Module
        [UIPrefabDesc("UI_Module_Cutscene", UIPanelClass.Module)]
        Module_Cutscene = 10001,
        /// <summary>
        /// The two Module members, 10001 and 10002, are the largest values that carry a prefab, yet
        /// they are declared before Tip_ValsChange = 72; Enum.GetValues returns members sorted by
        /// value, not in this declaration order.
        /// </summary>
        [UIPrefabDesc("UI_ItemModuleCutsceneText", UIPanelClass.Module)]
        ItemModuleCutsceneText = 10002,
        #endregion
        #region 主界面
        #region Tips

        /// <summary>
        /// 主界面 属性值增加提示
        /// </summary>
        [UIPrefabDesc("UI_Tip_ValsChange", UIPanelClass.Notify)]
        Tip_ValsChange = 72,

        #endregion
        #endregion

        #region 公会
        /// <summary>
        /// Item_加入公会_公会信息
        /// </summary>
        [UIPrefabDesc("UI_ItemGuildInfo_GuildNo_Apply_Recommend", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemGuildInfo_SearchGuild", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemGuildInfo_Rank", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemGuildInfo_GuildNo_Apply", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemGuildInfo_GuildMain", UIPanelClass.Comn)]
        ItemGuildInfo = 73,

        /// <summary>
        /// 公会成员信息
        /// </summary>
        [UIPrefabDesc("UI_ItemCharaGuildInfo_MemberDetailTip", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCharaGuildInfo_Member", UIPanelClass.Comn)]
        ItemCharaGuildInfo = 74,
        /// <summary>
        /// ItemCharaGuildApplyInfo is its own id although its prefab, UI_ItemCharaGuildInfo_Apply,
        /// shares the stem of ItemCharaGuildInfo's two prefabs; which member a prefab belongs to is
        /// set only by where its attribute is placed.
        /// </summary>
        [UIPrefabDesc("UI_ItemCharaGuildInfo_Apply", UIPanelClass.Comn)]
        ItemCharaGuildApplyInfo = 75,

        #endregion

        #region Tips
        /// <summary>
        /// Tip_StrsChange sits in a second Tips region, apart from Tip_ValsChange, and takes 76
        /// right after the guild items, with the same Notify class.
        /// </summary>
        [UIPrefabDesc("UI_Tip_StrsChange", UIPanelClass.Notify)]
        Tip_StrsChange = 76,

        #endregion

        #region 好友(选好友再确定支援兽)
        /// <summary>
        /// ItemCharaInfoByChara holds six prefabs numbered 1 to 6 whose stem, ItemFriendCharaInfo,
        /// does not appear in the member name; all six share one class and pass no background.
        /// </summary>
        [UIPrefabDesc("UI_ItemFriendCharaInfo1", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemFriendCharaInfo2", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemFriendCharaInfo3", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemFriendCharaInfo4", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemFriendCharaInfo5", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemFriendCharaInfo6", UIPanelClass.Comn)]
        ItemCharaInfoByChara = 77,
        [UIPrefabDesc("UI_ItemCharaInfo_Login", UIPanelClass.Comn)]
        ItemCharaInfoLogin = 78,
		[UIPrefabDesc("UI_ItemValsTxtWithColor", UIPanelClass.Comn)]
        ItemValsTxtWithColor = 79,
        #endregion

        #region 领取_选择

        #region 选择兑换次数
        /// <summary>
        /// ItemComnItemReward restarts at 99 after ItemValsTxtWithColor = 79, leaving 80 to 98
        /// unassigned, so new members can take those numbers without touching existing ones.
        /// </summary>
        [UIPrefabDesc("UI_ItemComnItemReward", UIPanelClass.Comn)]
        ItemComnItemReward = 99,
        [UIPrefabDesc("UI_ItemComnCondition", UIPanelClass.Comn)]
        ItemComnCondition = 100,
        #endregion


        #region CharaInfo
        /// <summary>
        /// The prefab string is spelled UI_CharaInfo_Socail while the member is CharaInfoSocial;
        /// the attribute stores the string as written, so renaming either leaves the other
        /// unchanged. CharaInfoSocialS at 104 uses the same spelling with an _S suffix.
        /// </summary>
        [UIPrefabDesc("UI_CharaInfo_Socail", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        CharaInfoSocial = 101,
        #endregion
        #region ItemSkill
        /// <summary>
        /// ItemSkill栏
        /// </summary>
        [UIPrefabDesc("UI_ItemSkillAndRune", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemSkillInfoIcon", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemSkillInfoIcon_s", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemSkillInfo1", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemSkillInfo2", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemSkillInfo_InAreanShop", UIPanelClass.Comn)]
        ItemSkillInfo = 102,
        #endregion
        #region Pet
        /// <summary>
        /// Pet信息
        /// </summary>
        [UIPrefabDesc("UI_ItemPetInfo", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InPetSlot", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InPetFightSlot", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InItemPet", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InItemPetCarry", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InPetStorage", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InPetSeek", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo1FightSkill", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo2FightSkill", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo3FightSkill", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InPetSources", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_InPetRefining", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemInfo_InSelectMissionPet", UIPanelClass.Comn)]
        ItemPetInfo = 103,
        #endregion
        [UIPrefabDesc("UI_CharaInfo_Socail_S", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        CharaInfoSocialS = 104,

        /// <summary>
        /// 领取奖励
        /// </summary>
        [UIPrefabDesc("UI_AwardNormal", UIPanelClass.Award, UIEnum_DlgBG.Normal)]
        AwardNormal = 105,

        /// <summary>
        /// 礼包面板
        /// </summary>
        [UIPrefabDesc("UI_GiftPack", UIPanelClass.MajorMain, UIEnum_DlgBG.Normal)]
        GiftPack = 106,

        /// <summary>
        /// 宣传(分享)面板
        /// </summary>
        [UIPrefabDesc("UI_SpreadShare", UIPanelClass.MajorMain, UIEnum_DlgBG.Normal)]
        SpreadShare = 107,

        #region Item
        /// <summary>
        /// ItemEquipment maps four equipment prefabs starting with UI_ItemEquip_ to 108, all Comn;
        /// the UI_ItemCommonItem_Equip prefabs belong to ItemCommonItem instead.
        /// </summary>
        [UIPrefabDesc("UI_ItemEquip_Chara_NotEquiped", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemEquip_Chara", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemEquip_Detail", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemEquip_Melt", UIPanelClass.Comn)]
        ItemEquipment = 108,
        /// <summary>
        /// ItemJewelEquip is the only member whose attributes use UIPanelClass.Bag, not the BagMain
        /// class that most panels at 302 to 308 use.
        /// </summary>
        [UIPrefabDesc("UI_ItemJewelEquip", UIPanelClass.Bag)]
        [UIPrefabDesc("UI_ItemJewelEquip_1", UIPanelClass.Bag)]
        ItemJewelEquip = 109,
        #endregion

        /// <summary>
        /// SpreadDetail takes 112, leaving 110 and 111 unassigned; it is Comn with a Normal
        /// background, unlike SpreadShare at 107, which is MajorMain.
        /// </summary>
        [UIPrefabDesc("UI_SpreadDetail", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        SpreadDetail = 112,

        #region 选择购买数量
        /// <summary>
        /// 选择购买数量
        /// </summary>
        [UIPrefabDesc("UI_SelectBuyCount", UIPanelClass.Award, UIEnum_DlgBG.Normal)]
        SelectBuyCount = 113,
        #endregion

        /// <summary>
        /// ShowItemDetail shares the Award class and Normal background with SelectBuyCount just
        /// above, at 113 and 114.
        /// </summary>
        [UIPrefabDesc("UI_ShowItemDetail", UIPanelClass.Award, UIEnum_DlgBG.Normal)]
        ShowItemDetail = 114,

        /// <summary>
        /// The prefab string for ItemBossInfo is UI_ItemBossInfo_InSkyTowner, stored exactly as
        /// written.
        /// </summary>
        [UIPrefabDesc("UI_ItemBossInfo_InSkyTowner", UIPanelClass.Comn)]
        ItemBossInfo = 115,

        [UIPrefabDesc("UI_AwardNormalPet", UIPanelClass.Award, UIEnum_DlgBG.Normal)]
        AwardNormalPet = 116,

        /// <summary>
        /// ItemOtherPetInfo is a separate id from ItemPetInfo = 103 even though both its prefab
        /// names start with UI_ItemPetInfo_.
        /// </summary>
        [UIPrefabDesc("UI_ItemPetInfo_InSelectHelpPet", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetInfo_inFriendShipStength", UIPanelClass.Comn)]
        ItemOtherPetInfo = 117,

        /// <summary>
        /// From here to 125 each chara-info view gets its own id with one or two prefabs;
        /// ItemCharaInfoInBattle holds UI_ItemCharaInfo_CommonTop, so member name and prefab suffix
        /// need not match.
        /// </summary>
        [UIPrefabDesc("UI_ItemCharaInfo_CommonTop", UIPanelClass.Comn)]
        ItemCharaInfoInBattle = 118,

        [UIPrefabDesc("UI_ItemCharaInfo_CharaProps", UIPanelClass.Comn)]
        ItemCharaInfoInProp = 119,

        /// <summary>
        /// The My and Other arena prefabs share 120, so the id alone does not tell which of the two
        /// is meant; only the attribute list names both.
        /// </summary>
        [UIPrefabDesc("UI_ItemMyCharaInfo_InMapArena", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemOtherCharaInfo_InMapArena", UIPanelClass.Comn)]
        ItemCharaInfoInArenaMain=120,

        [UIPrefabDesc("UI_ItemCharaInfo_CharaMain", UIPanelClass.Comn)]
        ItemCharaInfoInCharaMain = 121,

        [UIPrefabDesc("UI_ItemMyCharaInfo_InRankMy", UIPanelClass.Comn)]
        ItemMyCharaInfo_InRankMy = 122,

        [UIPrefabDesc("UI_ItemCharaInfo_Social", UIPanelClass.Comn)]
        ItemCharaInfo_Social = 123,

        [UIPrefabDesc("UI_ItemCharaInfo_ProfUp", UIPanelClass.Comn)]
        ItemCharaInfo_ProfUp = 124,

        /// <summary>
        /// ItemCharaInfo = 125 holds UI_ItemCharaInfo7; 126 to 149 are not assigned before
        /// CommonTop.
        /// </summary>
        [UIPrefabDesc("UI_ItemCharaInfo7", UIPanelClass.Comn)]
        ItemCharaInfo = 125,
        #endregion

        #region Comn
        #region Resource
        /// <summary>
        /// CommonTop and CommonBottom begin a run from 150 to 163 in which every number is taken.
        /// </summary>
        [UIPrefabDesc("UI_CommonTop", UIPanelClass.Comn)]
		CommonTop = 150,
        [UIPrefabDesc("UI_CommonBottom", UIPanelClass.Comn)]
		CommonBottom = 151,
        [UIPrefabDesc("UI_ItemCurrency", UIPanelClass.Comn)]
        ItemCurrency = 152,
        /// <summary>
        /// Both avatar prefab names start with UI_ItemCommonItem_ yet belong to ItemCharaIcon, not
        /// ItemCommonItem; a prefix does not place a prefab under a member.
        /// </summary>
        [UIPrefabDesc("UI_ItemCommonItem_CharaAvatar2", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_CharaAvatar", UIPanelClass.Comn)]
        ItemCharaIcon = 153,

        /// <summary>
        /// ItemPropValue gathers six UI_ItemProp_ prefabs, one of them named DonationLog, while the
        /// UI_ItemProp_Type1 prefabs sit under ItemText = 165.
        /// </summary>
        [UIPrefabDesc("UI_ItemProp_DonationLog", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemProp_Type2_3", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemProp_Type2_SuitAttr", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemProp_Type2_2", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemProp_Type2_1", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemProp_Type2_5", UIPanelClass.Comn)]
        ItemPropValue = 154,
        [UIPrefabDesc("UI_CommonCurrency", UIPanelClass.Comn)]
        CommonCurrency = 155,
        [UIPrefabDesc("UI_CommonMenuBg", UIPanelClass.Comn)]
        CommonMenuBg = 156,

        /// <summary>
        /// BossInfo and LevelInfo, at 157 and 158, are Notify panels with the Normal background.
        /// </summary>
        [UIPrefabDesc("UI_BossInfo", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        BossInfo = 157,
        [UIPrefabDesc("UI_LevelInfo", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        LevelInfo = 158,
        #region Item 资源
        /// <summary>
        /// ItemCommonItem stacks 36 attributes, more than any other member here. Two of the names,
        /// UI_ItemActivityTaskAward and UI_ItemCommonItem1_InActivity, lack the UI_ItemCommonItem_
        /// prefix but still map to 159. Adding a prefab to this id means adding one more attribute
        /// line, with no other member to change.
        /// </summary>
        [UIPrefabDesc("UI_ItemCommonItem_GuildShop", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_InSkyTower_InStage", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_EquipOrMelt_XZ", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_Detail_Chara_L", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_Detail_Chara_S_White", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_MeltPaper", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Award", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Jewel_NoAttr", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_Detail_Chara_S", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Prop_EquipLvUp", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_MeltExchange", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_Detail_Bag", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_EquipOrMelt", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_Melt", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip_JewelInlay", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_JewelEquip", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_JewelEquip_1", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_JewelCombine", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_JewelCombine_S", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_JewelDetail", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Jewel_S", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Bag_JewelEquiped", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Equip", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_MapReward", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Detail", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Detail_1", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Bag", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Melt_S", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_Jewel", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_InSkyTower", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_InLevelInfo", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_InSweepResult", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemActivityTaskAward", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem1_InActivity", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemCommonItem_InFirstPurchase", UIPanelClass.Comn)]
        ItemCommonItem = 159,
        #endregion
        /// <summary>
        /// CommonLeft takes 160 right after ItemCommonItem's 159.
        /// </summary>
        [UIPrefabDesc("UI_CommonLeft", UIPanelClass.Comn)]
        CommonLeft = 160,

        [UIPrefabDesc("UI_SelectSweepNum", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        SelectSweepNum = 161,
        [UIPrefabDesc("UI_QuickBattle", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        QuickBattle = 162,
        /// <summary>
        /// AwardBattle ends the unbroken run at 163; 164 is skipped before ItemText = 165.
        /// </summary>
        [UIPrefabDesc("UI_AwardBattle", UIPanelClass.Award, UIEnum_DlgBG.Normal)]
        AwardBattle = 163,
        #region ItemProp

		/// <summary>
		/// ItemText passes only prefab names, with no UIPanelClass or background argument, so those
		/// come from the attribute's other constructor overload or default parameters;
		/// ItemBossSkill and ItemBattlePowerUp do the same.
		/// </summary>
		[UIPrefabDesc("UI_ItemProp_Type1")]
		[UIPrefabDesc("UI_ItemProp_Type1_1")]
		ItemText = 165,
        #endregion
        #region ItemBossSkill

		/// <summary>
		/// ItemBossSkill = 166 holds two boss-skill prefabs; 167 and 168 are not assigned.
		/// </summary>
		[UIPrefabDesc("UI_ItemBossSkill")]
        [UIPrefabDesc("UI_ItemTowerBossSkill")]
		ItemBossSkill = 166,
        #endregion

        #region 离线奖励
        /// <summary>
        /// OffLineAward, at 169, stores the prefab UI_AwardOffLine, whose word order differs from
        /// the member name.
        /// </summary>
        [UIPrefabDesc("UI_AwardOffLine", UIPanelClass.Award, UIEnum_DlgBG.Normal)]
        OffLineAward = 169,

        [UIPrefabDesc("UI_ItemOffLineAward", UIPanelClass.Comn)]
        ItemOffLineAward = 170,


        /// <summary>
        /// DialogMode, 171, is a Dlg-class panel though it lies in the offline-award region; region
        /// placement does not set the class.
        /// </summary>
        [UIPrefabDesc("UI_DialogMode", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        DialogMode = 171,

		#endregion
		/// <summary>
		/// FightPowerLevelUpNotify is Notify with the Normal background, and ItemBattlePowerUp
		/// right after it at 173 passes neither a class nor a background.
		/// </summary>
		[UIPrefabDesc("UI_FightPowerLevelUpNotify", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        FightPowerLevelUpNotify = 172,
		[UIPrefabDesc("UI_ItemBattlePowerUp")]
		ItemBattlePowerUp = 173,

        //庆祝
        #region 庆祝
        [UIPrefabDesc("UI_CelebrateChara", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        CelebrateChara = 181,

        [UIPrefabDesc("UI_CelebratePetUnlock", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        CelebratePetUnlock = 182,

        [UIPrefabDesc("UI_CelebratePetStar", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        CelebratePetStar = 183,

        /// <summary>
        /// CelebrateUpgrade and CelebrateAddSlot switch to the Notify class while keeping the
        /// Normal background, so this region mixes Comn and Notify.
        /// </summary>
        [UIPrefabDesc("UI_CelebrateUpgrade", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        CelebrateUpgrade = 184,

        /// <summary>
        /// 庆祝开孔
        /// </summary>
        [UIPrefabDesc("UI_CelebrateAddSlot", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        CelebrateAddSlot = 185,
        #endregion

        #region 获得钻石伪动画
        /// <summary>
        /// AwardDiamond takes 191, after 186 to 190 are skipped; its class is Comn, not Award,
        /// since the class argument, not the name, sets the grouping.
        /// </summary>
        [UIPrefabDesc("UI_AwardDiamond", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        AwardDiamond = 191,
        #endregion

        #region 规则(列表)
        /// <summary>
        /// Rule, at 192, is a Dlg panel with the Normal background and the last member before
        /// MajorMain at 201.
        /// </summary>
        [UIPrefabDesc("UI_Rule", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        Rule = 192,
        #endregion
        #endregion
        #endregion

        #region MajorMain
        /// <summary>
        /// UIPanelClass.MajorMain is used here and also by GiftPack, SpreadShare and
        /// ItemMajorMainMenu.
        /// </summary>
        [UIPrefabDesc("UI_MajorMain", UIPanelClass.MajorMain)]
        MajorMain = 201,
        /// <summary>
        /// ItemMajorMenu bundles three numbered prefabs under 202 and is the only member using
        /// UIPanelClass.Major.
        /// </summary>
        [UIPrefabDesc("UI_ItemMajorMenu_1", UIPanelClass.Major)]
        [UIPrefabDesc("UI_ItemMajorMenu_2", UIPanelClass.Major)]
        [UIPrefabDesc("UI_ItemMajorMenu_3", UIPanelClass.Major)]
        ItemMajorMenu = 202,
        /// <summary>
        /// ItemMajorMainMenu stores UI_Item_MajorMainTitle, whose wording differs from the member
        /// name.
        /// </summary>
        [UIPrefabDesc("UI_Item_MajorMainTitle", UIPanelClass.MajorMain)]
        ItemMajorMainMenu = 203,
        #endregion

        #region Bag
        /// <summary>
        /// BagMain is 302; 301 and 303 are not assigned, and the bag panels that follow take 304 to
        /// 308.
        /// </summary>
        [UIPrefabDesc("UI_BagMain", UIPanelClass.BagMain)]
        BagMain = 302,
        [UIPrefabDesc("UI_DetailEquip_Bag", UIPanelClass.BagMain, UIEnum_DlgBG.Normal)]
        DetailEquip_Bag = 304,
        [UIPrefabDesc("UI_DetailProp_Bag", UIPanelClass.BagMain, UIEnum_DlgBG.Normal)]
        DetailProp_Bag = 305,
        /// <summary>
        /// PropSell and DetailJewel_Equiped use Comn, not BagMain, although they are declared in
        /// the Bag region.
        /// </summary>
        [UIPrefabDesc("UI_PropSell", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        PropSell = 306,
        [UIPrefabDesc("UI_DetailJewel_Equiped", UIPanelClass.Comn, UIEnum_DlgBG.Normal)]
        DetailJewel_Equiped = 307,
        [UIPrefabDesc("UI_DetailJewel_Bag", UIPanelClass.BagMain, UIEnum_DlgBG.Normal)]
        DetailJewel_Bag = 308,
        #endregion

        #region Battle
        /// <summary>
        /// BattleMain, BattleSkills and ItemSkillBattle take 401 to 403, all Battle class and none
        /// with a background argument.
        /// </summary>
        [UIPrefabDesc("UI_BattleMain", UIPanelClass.Battle)]
        BattleMain = 401,
        [UIPrefabDesc("UI_BattleSkills", UIPanelClass.Battle)]
        BattleSkills = 402,
        [UIPrefabDesc("UI_ItemSkill_Battle", UIPanelClass.Battle)]
        ItemSkillBattle = 403,
        #endregion

        #region Chara
        /// <summary>
        /// The chara ids step by tens from CharaMain = 501 through CharaProps 511, CharaSkills 521,
        /// CharaProfUp 531, CharaReborn 541, EquipSelect_Chara 551 and CharaEquipMain 561, with
        /// other members filling numbers between the steps.
        /// </summary>
        [UIPrefabDesc("UI_CharaMain", UIPanelClass.CharaMain)]
        CharaMain = 501,
        /// <summary>
        /// CharaProps is a Dlg panel, not one of the chara classes, though it is numbered with
        /// them.
        /// </summary>
        [UIPrefabDesc("UI_CharaProps", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        CharaProps = 511,
        [UIPrefabDesc("UI_CharaSkills", UIPanelClass.CharaSkill, UIEnum_DlgBG.Normal)]
        CharaSkills = 521,
        /// <summary>
        /// CharaProfUp uses CharaProf, while ItemCharaProfInfo right after it at 532 uses Chara.
        /// </summary>
        [UIPrefabDesc("UI_CharaProfUp", UIPanelClass.CharaProf, UIEnum_DlgBG.Normal)]
        CharaProfUp = 531,
        [UIPrefabDesc("UI_ItemCharaProfInfo", UIPanelClass.Chara)]
        ItemCharaProfInfo = 532,
        [UIPrefabDesc("UI_CharaReborn", UIPanelClass.CharaReborn, UIEnum_DlgBG.Normal)]
        CharaReborn = 541,
        [UIPrefabDesc("UI_CharaRebornRule", UIPanelClass.CharaReborn, UIEnum_DlgBG.Normal)]
        CharaRebornRule = 542,
        /// <summary>
        /// EquipSelect_Chara, 551, uses CharaEquip, while JewelSelect_Combine and
        /// ItemJewelComposite at 552 and 553 use Chara.
        /// </summary>
        [UIPrefabDesc("UI_EquipSelect_Chara", UIPanelClass.CharaEquip, UIEnum_DlgBG.Normal)]
        EquipSelect_Chara = 551,
        [UIPrefabDesc("UI_JewelSelect_Combine", UIPanelClass.Chara, UIEnum_DlgBG.Normal)]
        JewelSelect_Combine = 552,
        [UIPrefabDesc("UI_ItemJewelComposite", UIPanelClass.Chara)]
        ItemJewelComposite = 553,
        /// <summary>
        /// MeltingShop, 554, uses MeltShop although it is declared in the Chara region;
        /// MeltingShop_Suit at 6001 and its items use the same class.
        /// </summary>
        [UIPrefabDesc("UI_MeltingShop", UIPanelClass.MeltShop, UIEnum_DlgBG.Normal)]
        MeltingShop = 554,
        [UIPrefabDesc("UI_ItemMeltingExchangeEquip", UIPanelClass.MeltShop)]
        ItemMeltingExchangeEquip = 555,
        /// <summary>
        /// ItemLevelupMeterial stores the prefab UI_ItemMat_LvSectionUp; both strings are kept as
        /// written.
        /// </summary>
        [UIPrefabDesc("UI_ItemMat_LvSectionUp", UIPanelClass.MeltShop)]
        ItemLevelupMeterial = 556,
        [UIPrefabDesc("UI_EquipSelect_Melt", UIPanelClass.MeltShop, UIEnum_DlgBG.Normal)]
        EquipSelect_Melt = 557,
        /// <summary>
        /// EquipLvUp and EquipLvSectionUp, 558 and 559, use Notify with the Normal background; 560
        /// is not assigned.
        /// </summary>
        [UIPrefabDesc("UI_EquipLvUp", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        EquipLvUp = 558,
        [UIPrefabDesc("UI_EquipLvSectionUp", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        EquipLvSectionUp = 559,
        [UIPrefabDesc("UI_CharaEquipMain", UIPanelClass.CharaEquip, UIEnum_DlgBG.Normal)]
        CharaEquipMain = 561,
        [UIPrefabDesc("UI_ItemEquipSlot", UIPanelClass.CharaEquip)]
        ItemEquipSlot = 562,
        /// <summary>
        /// DetailEquip_Chara_S carries UI_DetailEquip_Chara as well as the _S prefab, and
        /// UI_DetailEquip_Chara is also the single prefab of EquipmentDetail_L = 570, so that name
        /// alone does not identify one member.
        /// </summary>
        [UIPrefabDesc("UI_DetailEquip_Chara", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        [UIPrefabDesc("UI_DetailEquip_Chara_S", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        DetailEquip_Chara_S = 563,
        /// <summary>
        /// EquipLevelupMeterial takes 565, leaving 564 unassigned; its prefab is
        /// UI_EquipLvUp_Mat_Get.
        /// </summary>
        [UIPrefabDesc("UI_EquipLvUp_Mat_Get", UIPanelClass.CharaEquip, UIEnum_DlgBG.Normal)]
        EquipLevelupMeterial = 565,
        [UIPrefabDesc("UI_ItemSuitEquip", UIPanelClass.CharaEquip)]
        ItemSuitEquip = 566,
        /// <summary>
        /// JewelInlay is Notify with the Normal background, while the equipment panels around it
        /// use CharaEquip.
        /// </summary>
        [UIPrefabDesc("UI_JewelInlay", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        JewelInlay = 567,
        /// <summary>
        /// ItemJewelSlot bundles three slot prefabs under Notify with no background argument.
        /// </summary>
        [UIPrefabDesc("UI_ItemJewelSlot_S", UIPanelClass.Notify)]
        [UIPrefabDesc("UI_ItemJewelSlot", UIPanelClass.Notify)]
        [UIPrefabDesc("UI_ItemJewelSlot_InEquipDetail", UIPanelClass.Notify)]
        ItemJewelSlot = 568,
        [UIPrefabDesc("UI_JewelSelect_Chara", UIPanelClass.CharaEquip, UIEnum_DlgBG.Normal)]
        JewelSelect_Chara = 569,
        /// <summary>
        /// This prefab also appears on DetailEquip_Chara_S at 563, and both members give it Notify
        /// and Normal.
        /// </summary>
        [UIPrefabDesc("UI_DetailEquip_Chara", UIPanelClass.Notify, UIEnum_DlgBG.Normal)]
        EquipmentDetail_L = 570,
        [UIPrefabDesc("UI_ItemSkillSlot", UIPanelClass.CharaSkill)]
        ItemSkillSlot = 571,
        /// <summary>
        /// ItemSkill holds UI_ItemSkillSmall, which ItemSkillSmall = 575 also holds with the same
        /// CharaSkill class.
        /// </summary>
        [UIPrefabDesc("UI_ItemSkill", UIPanelClass.CharaSkill)]
        [UIPrefabDesc("UI_ItemSkillSmall", UIPanelClass.CharaSkill)]
        ItemSkill = 572,
        /// <summary>
        /// The third prefab, UI_ItemRune_InArenaShop, gets class Chara here, while
        /// ItemRune_InArenaShop = 1506 carries the same string with Map_Arena, so one prefab name
        /// is paired with two classes.
        /// </summary>
        [UIPrefabDesc("UI_ItemRune", UIPanelClass.CharaSkill)]
        [UIPrefabDesc("UI_ItemRuneDetail", UIPanelClass.CharaSkill)]
        [UIPrefabDesc("UI_ItemRune_InArenaShop", UIPanelClass.Chara)]
        ItemRune = 573,
        /// <summary>
        /// SkillRune at 574 is the CharaSkill panel with the Normal background; the slot, skill and
        /// rune items around it pass none.
        /// </summary>
        [UIPrefabDesc("UI_SkillRune", UIPanelClass.CharaSkill, UIEnum_DlgBG.Normal)]
        SkillRune = 574,
        [UIPrefabDesc("UI_ItemSkillSmall", UIPanelClass.CharaSkill)]
        ItemSkillSmall = 575,
        /// <summary>
        /// DetailEquip_Chara_S_White uses CharaEquip while DetailEquip_Chara_S uses Notify, even
        /// though their prefab names differ only by the _White suffix.
        /// </summary>
        [UIPrefabDesc("UI_DetailEquip_Chara_S_White", UIPanelClass.CharaEquip, UIEnum_DlgBG.Normal)]
        DetailEquip_Chara_S_White = 576,
        #endregion

        #region StarArray
        /// <summary>
        /// StarArray = 591 and its two items at 592 and 593 share the StarArray class; only the
        /// panel gets a background.
        /// </summary>
        [UIPrefabDesc("UI_StarArray", UIPanelClass.StarArray, UIEnum_DlgBG.Normal)]
        StarArray = 591,
        [UIPrefabDesc("UI_ItemEquipInStarArray", UIPanelClass.StarArray)]
        ItemEquipInStarArray = 592,
        [UIPrefabDesc("UI_ItemStarFunctionInfo", UIPanelClass.StarArray)]
        ItemStarFunctionInfo = 593,
        #endregion

        #region Pet
        /// <summary>
        /// PetMain = 601 alone uses the PetMain class; the rest of this region uses Pet, apart from
        /// ItemSource and PetDetailInfo, which use Comn.
        /// </summary>
        [UIPrefabDesc("UI_PetMain", UIPanelClass.PetMain)]
        PetMain = 601,
        [UIPrefabDesc("UI_ItemPetSlot", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemPetFightSlot", UIPanelClass.Pet)]
        ItemPetSlot = 602,
        /// <summary>
        /// ItemFightSpecial's six prefabs differ only by their In... suffix; all use Pet with no
        /// background.
        /// </summary>
        [UIPrefabDesc("UI_ItemFightSpecial_InPetMain", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemFightSpecial_InPetItem", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemFightSpecial_InPetItem_Carry", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemFightSpecial_InPetDetail", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemFightSpecial_InSelectHelpPet", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemFightSpecial_InFriendShipStrength", UIPanelClass.Pet)]
        ItemFightSpecial = 603,
        [UIPrefabDesc("UI_SelectPet", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        SelectPet = 604,
        /// <summary>
        /// ItemPet holds the plain and the carry prefab; the storage variant is a separate id,
        /// ItemPet_InPetStorage = 619.
        /// </summary>
        [UIPrefabDesc("UI_ItemPet", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemPet_carry", UIPanelClass.Pet)]
        ItemPet = 605,
        /// <summary>
        /// ItemFightSkill holds the carry and non-carry prefabs; the pet-detail variant has its own
        /// id at 641.
        /// </summary>
        [UIPrefabDesc("UI_ItemFightSkill_InPetItem_Carry", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemFightSkill_InPetItem", UIPanelClass.Pet)]
        ItemFightSkill = 606,
        [UIPrefabDesc("UI_PetDetail", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetDetail = 607,
        /// <summary>
        /// ItemSeekSkill holds five context variants; the refining-list variant is a separate id at
        /// 624.
        /// </summary>
        [UIPrefabDesc("UI_ItemSeekSkill_InPetDetail", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekSkill_InPetRefining", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekSkill_InPetRefiningSuccess", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekSkill_InMissionDetail", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekSkill_InSelectMissionPet", UIPanelClass.Pet)]
        ItemSeekSkill = 608,
        /// <summary>
        /// ItemSeekAttr holds six prefabs, one of them UI_ItemMonsterSeekAttr_InMissionDetail,
        /// whose stem differs from the rest.
        /// </summary>
        [UIPrefabDesc("UI_ItemSeekAttr_InPetDetail", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekAttr_InPetRefining", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekAttr_InPetRefiningSuccess", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekAttr_InMissionDetail", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemMonsterSeekAttr_InMissionDetail", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemSeekAttr_InSelectMissionPet", UIPanelClass.Pet)]
        ItemSeekAttr = 609,
        /// <summary>
        /// PetFitSkill through PetWakeUpSuccess, 610 to 615, are Pet panels with the Normal
        /// background, with ItemUpStarDes at 613 as the one member among them that passes none.
        /// </summary>
        [UIPrefabDesc("UI_PetFitSkill", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetFitSkill = 610,
        [UIPrefabDesc("UI_PetRisingStar", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetRisingStar = 611,
        [UIPrefabDesc("UI_PetRisingStarSuccess", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetRisingStarSuccess = 612,
        [UIPrefabDesc("UI_ItemUpStarDes", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemUpStarDes_1", UIPanelClass.Pet)]
        ItemUpStarDes = 613,
        [UIPrefabDesc("UI_PetWakeUp", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetWakeUp = 614,
        [UIPrefabDesc("UI_PetWakeUpSuccess", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetWakeUpSuccess = 615,
        [UIPrefabDesc("UI_PetSource", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetSource = 616,
        /// <summary>
        /// ItemSource, though in the Pet region, uses Comn and holds an equipment-level-up variant
        /// besides the plain prefab.
        /// </summary>
        [UIPrefabDesc("UI_ItemSource_EquipLvUpProp", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemSource", UIPanelClass.Comn)]
        ItemSource = 617,
        [UIPrefabDesc("UI_PetStorage", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetStorage = 618,
        [UIPrefabDesc("UI_ItemPet_InPetStorage", UIPanelClass.Pet)]
        ItemPet_InPetStorage = 619,
        [UIPrefabDesc("UI_FeedPet", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        FeedPet = 620,
        [UIPrefabDesc("UI_ItemFeedItem", UIPanelClass.Pet)]
        ItemFeedItem = 621,
        [UIPrefabDesc("UI_PetRefining", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetRefining = 622,
        /// <summary>
        /// ItemSeekAttr_InPetRefiningSeekAttrLst and the seek-skill list at 624 are separate ids
        /// from ItemSeekAttr and ItemSeekSkill although their prefab names share those stems.
        /// </summary>
        [UIPrefabDesc("UI_ItemSeekAttr_InPetRefiningSeekAttrLst", UIPanelClass.Pet)]
        ItemSeekAttr_InPetRefiningSeekAttrLst = 623,
        [UIPrefabDesc("UI_ItemSeekSkill_InPetRefiningSeekSkillLst", UIPanelClass.Pet)]
        ItemSeekSkill_InPetRefiningSeekSkillLst = 624,
        [UIPrefabDesc("UI_PetRefiningSuccess", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetRefiningSuccess = 625,
        /// <summary>
        /// PetTreasureHuntingMain and PetTreasureHuntDetail, 626 and 627, use different stems in
        /// both member and prefab names, each stored as written.
        /// </summary>
        [UIPrefabDesc("UI_PetTreasureHuntingMain", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetTreasureHuntingMain = 626,
        [UIPrefabDesc("UI_PetTreasureHuntDetail", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        PetTreasureHuntDetail = 627,
        [UIPrefabDesc("UI_SelectMissionPet", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        SelectMissionPet = 628,
        [UIPrefabDesc("UI_UsedSeekSkillDetail", UIPanelClass.Pet, UIEnum_DlgBG.Normal)]
        UsedSeekSkillDetail = 629,
        [UIPrefabDesc("UI_ItemPetUsedSkill", UIPanelClass.Pet)]
        ItemPetUsedSkill = 630,
        [UIPrefabDesc("UI_ItemPetMission", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemPetDoingMission", UIPanelClass.Pet)]
        ItemPetMission = 631,
        /// <summary>
        /// ItemMissionAward holds three prefabs, including UI_ItemMissionAwardNoBg; none of the
        /// three passes a UIEnum_DlgBG argument.
        /// </summary>
        [UIPrefabDesc("UI_ItemMissionAward", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemMissionAward_InMissionDetail", UIPanelClass.Pet)]
        [UIPrefabDesc("UI_ItemMissionAwardNoBg", UIPanelClass.Pet)]
        ItemMissionAward = 632,
        [UIPrefabDesc("UI_ItemMonster", UIPanelClass.Pet)]
        ItemMonster = 633,
        [UIPrefabDesc("UI_ItemPetAndMonster", UIPanelClass.Pet)]
        ItemPetAndMonster = 634,
        [UIPrefabDesc("UI_ItemSeekSkillAndMatchIcon", UIPanelClass.Pet)]
        ItemSeekSkillAndMatchIcon = 635,
        [UIPrefabDesc("UI_ItemSeekAttrAndMatchIcon", UIPanelClass.Pet)]
        ItemSeekAttrAndMatchIcon = 636,
        /// <summary>
        /// Item_InSelectMissionPet stores UI_Item_InSelectMissionPet, while ItemPetInfo carries the
        /// similar but different string UI_ItemInfo_InSelectMissionPet.
        /// </summary>
        [UIPrefabDesc("UI_Item_InSelectMissionPet", UIPanelClass.Pet)]
        Item_InSelectMissionPet = 637,
        [UIPrefabDesc("UI_ItemFightAttr", UIPanelClass.Pet)]
        ItemFightAttr = 638,
        [UIPrefabDesc("UI_ItemPetAwardItem", UIPanelClass.Pet)]
        ItemPetAwardItem = 639,
        /// <summary>
        /// PetDetailInfo uses Comn and holds three numbered fight-skill prefabs whose stem,
        /// ItemPetDetailInfo, differs from the ItemPetInfo fight-skill prefabs under 103.
        /// </summary>
        [UIPrefabDesc("UI_ItemPetDetailInfo1FightSkill", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetDetailInfo2FightSkill", UIPanelClass.Comn)]
        [UIPrefabDesc("UI_ItemPetDetailInfo3FightSkill", UIPanelClass.Comn)]
        PetDetailInfo = 640,
        /// <summary>
        /// ItemFightSkilInPetDetail = 641 ends the Pet block; 642 to 800 are not assigned.
        /// </summary>
        [UIPrefabDesc("UI_ItemPetFightSkill_InPetDetail", UIPanelClass.Pet)]
        ItemFightSkilInPetDetail = 641,
        #endregion

        #region Sign
        /// <summary>
        /// SignMain = 801 is the only Sign member with a background; ItemSign maps both its normal
        /// and MAX prefab to 802.
        /// </summary>
        [UIPrefabDesc("UI_SignMain", UIPanelClass.Sign, UIEnum_DlgBG.Normal)]
        SignMain = 801,
        [UIPrefabDesc("UI_ItemSign", UIPanelClass.Sign)]
        [UIPrefabDesc("UI_ItemSign_MAX", UIPanelClass.Sign)]
        ItemSign = 802,
        [UIPrefabDesc("UI_Item7DayGifts", UIPanelClass.Sign)]
        Item7DayGifts = 803,
        #endregion

        #region Rank
        /// <summary>
        /// RankMain = 901; the rank items follow at 902 and 903, then MyRankMain jumps to 951.
        /// </summary>
        [UIPrefabDesc("UI_RankMain", UIPanelClass.Rank, UIEnum_DlgBG.Normal)]
        RankMain = 901,
        [UIPrefabDesc("UI_ItemCharaDetail1", UIPanelClass.Rank)]
        [UIPrefabDesc("UI_ItemCharaDetail2", UIPanelClass.Rank)]
        [UIPrefabDesc("UI_ItemCharaDetail3", UIPanelClass.Rank)]
        ItemCharaDetail = 902,
        /// <summary>
        /// ItemArenaRank is Rank class although one of its prefabs names the arena main screen.
        /// </summary>
        [UIPrefabDesc("UI_ItemArenaRank_InRankMain", UIPanelClass.Rank)]
        [UIPrefabDesc("UI_ItemArenaRank_InArenaMain", UIPanelClass.Rank)]
        ItemArenaRank = 903,
        /// <summary>
        /// MyRankMain stores UI_RankMy, with the words reversed against the member name.
        /// </summary>
        [UIPrefabDesc("UI_RankMy", UIPanelClass.Rank, UIEnum_DlgBG.Normal)]
        MyRankMain = 951,
        #endregion

        #region Activity
        /// <summary>
        /// The Activity block fills 1001 to 1007 in one class; ActivityMain, LeftActivityDetail and
        /// FirstPurchase pass Normal, and the other four pass no background.
        /// </summary>
        [UIPrefabDesc("UI_ActivityMain", UIPanelClass.Activity, UIEnum_DlgBG.Normal)]
        ActivityMain = 1001,
        [UIPrefabDesc("UI_ItemActivity", UIPanelClass.Activity)]
        ItemActivity = 1002,
        [UIPrefabDesc("UI_ItemActivityTxt", UIPanelClass.Activity)]
        ItemActivityTxt = 1003,
        [UIPrefabDesc("UI_LeftActivity", UIPanelClass.Activity)]
        LeftActivity = 1004,
        [UIPrefabDesc("UI_ItemLeftActivity", UIPanelClass.Activity)]
        ItemLeftActivity = 1005,
        [UIPrefabDesc("UI_LeftActivityDetail", UIPanelClass.Activity, UIEnum_DlgBG.Normal)]
        LeftActivityDetail = 1006,
        [UIPrefabDesc("UI_FirstPurchase", UIPanelClass.Activity, UIEnum_DlgBG.Normal)]
        FirstPurchase = 1007,
        #endregion

        #region Setting
        /// <summary>
        /// Setting = 1102 is the only member with UIPanelClass.Settings; 1101 is not assigned.
        /// </summary>
        [UIPrefabDesc("UI_Setting", UIPanelClass.Settings, UIEnum_DlgBG.Normal)]
        Setting = 1102,
        #endregion

        #region Map_Plunder
        /// <summary>
        /// Map_PlunderMain = 1201 is the only member with UIPanelClass.Map_Plunder.
        /// </summary>
        [UIPrefabDesc("UI_Map_PlunderMain", UIPanelClass.Map_Plunder, UIEnum_DlgBG.Normal)]
        Map_PlunderMain = 1201,
        #endregion

        #region Map_Evil
        /// <summary>
        /// The Map_Evil block runs 1301 to 1306, and all of it except ItemEvil and ItemEvilUserSlot
        /// passes Normal.
        /// </summary>
        [UIPrefabDesc("UI_Map_EvilMain", UIPanelClass.Map_Evil, UIEnum_DlgBG.Normal)]
        Map_EvilMain = 1301,
        [UIPrefabDesc("UI_ItemEvil", UIPanelClass.Map_Evil)]
        ItemEvil = 1302,
        [UIPrefabDesc("UI_EvilStageDetail", UIPanelClass.Map_Evil, UIEnum_DlgBG.Normal)]
        EvilStageDetail = 1303,
        /// <summary>
        /// SelectHelperFriend is Map_Evil class, not Friend; compare SelectHelpPet at 1909.
        /// </summary>
        [UIPrefabDesc("UI_SelectHelperFriend", UIPanelClass.Map_Evil, UIEnum_DlgBG.Normal)]
        SelectHelperFriend = 1304,
        [UIPrefabDesc("UI_ItemEvilUserSlot", UIPanelClass.Map_Evil)]
        ItemEvilUserSlot = 1305,
        [UIPrefabDesc("UI_EvilBossDetail", UIPanelClass.Map_Evil, UIEnum_DlgBG.Normal)]
        EvilBossDetail = 1306,
        #endregion

        #region Map_Tower
        /// <summary>
        /// Map_Tower runs 1401 to 1406, with Normal only on TowerMain and TowerFloor.
        /// </summary>
        [UIPrefabDesc("UI_TowerMain", UIPanelClass.Map_Tower, UIEnum_DlgBG.Normal)]
        TowerMain = 1401,
        [UIPrefabDesc("UI_ItemTowerFloor", UIPanelClass.Map_Tower)]
        ItemTowerFloor = 1402,
        [UIPrefabDesc("UI_ItemTowerLayer", UIPanelClass.Map_Tower)]
        ItemTowerLayer = 1403,
        [UIPrefabDesc("UI_ItemTowerAllFloor", UIPanelClass.Map_Tower)]
        ItemTowerAllFloor = 1404,
        [UIPrefabDesc("UI_TowerFloor", UIPanelClass.Map_Tower, UIEnum_DlgBG.Normal)]
        TowerFloor = 1405,
        [UIPrefabDesc("UI_ItemTowerStageDetail", UIPanelClass.Map_Tower)]
        ItemTowerStageDetail = 1406,
        #endregion

        #region Map_Arena
        /// <summary>
        /// Map_ArenaMain = 1501 starts the arena block, which ends at 1509 with no number skipped.
        /// </summary>
        [UIPrefabDesc("UI_Map_ArenaMain", UIPanelClass.Map_Arena, UIEnum_DlgBG.Normal)]
        Map_ArenaMain = 1501,
        [UIPrefabDesc("UI_ItemCharaInfo_InMapArena", UIPanelClass.Map_Arena)]
        ItemCharaInfo_InMapArena = 1502,
        [UIPrefabDesc("UI_ItemArenaAward", UIPanelClass.Map_Arena)]
        ItemArenaAward = 1503,
        [UIPrefabDesc("UI_ItemDailyAward", UIPanelClass.Map_Arena)]
        ItemDailyAward = 1504,
        [UIPrefabDesc("UI_ItemSkill_InArenaShop", UIPanelClass.Map_Arena)]
        ItemSkill_InArenaShop = 1505,
        /// <summary>
        /// This prefab string is also attached to ItemRune = 573, there under class Chara.
        /// </summary>
        [UIPrefabDesc("UI_ItemRune_InArenaShop", UIPanelClass.Map_Arena)]
        ItemRune_InArenaShop = 1506,
        [UIPrefabDesc("UI_ShowSkillInfo", UIPanelClass.Map_Arena, UIEnum_DlgBG.Normal)]
        ShowSkillInfo = 1507,
        [UIPrefabDesc("UI_ItemCharaInfo_InRank", UIPanelClass.Map_Arena)]
        [UIPrefabDesc("UI_ItemMyCharaInfo_InRank", UIPanelClass.Map_Arena)]
        ItemCharaInfo_InRank = 1508,
        /// <summary>
        /// ItemSkillInfo_InArenaShop holds the unfolded and folded prefabs, both with InAreanShop
        /// spelled as written.
        /// </summary>
        [UIPrefabDesc("UI_ItemunFoldSkill_InAreanShop", UIPanelClass.Map_Arena)]
        [UIPrefabDesc("UI_ItemFoldSkill_InAreanShop", UIPanelClass.Map_Arena)]
        ItemSkillInfo_InArenaShop = 1509,
        #endregion

        #region Mission
        /// <summary>
        /// MissionMain = 1601 has the only background in the Mission class.
        /// </summary>
        [UIPrefabDesc("UI_MissionMain", UIPanelClass.Mission, UIEnum_DlgBG.Normal)]
        MissionMain = 1601,
        /// <summary>
        /// ItemMission holds seven prefabs under 1602: two UI_ItemMission_ names and five numbered
        /// UI_ItemActivityTask ones.
        /// </summary>
        [UIPrefabDesc("UI_ItemMission_ProfUpCondition", UIPanelClass.Mission)]
        [UIPrefabDesc("UI_ItemMission_Mission", UIPanelClass.Mission)]
        [UIPrefabDesc("UI_ItemActivityTask1", UIPanelClass.Mission)]
        [UIPrefabDesc("UI_ItemActivityTask2", UIPanelClass.Mission)]
        [UIPrefabDesc("UI_ItemActivityTask3", UIPanelClass.Mission)]
        [UIPrefabDesc("UI_ItemActivityTask4", UIPanelClass.Mission)]
        [UIPrefabDesc("UI_ItemActivityTask5", UIPanelClass.Mission)]
        ItemMission = 1602,
        #endregion

        #region Market
        /// <summary>
        /// The class argument is UIPanelClass.Macket as spelled in that enum, while the member
        /// names here use Market.
        /// </summary>
        [UIPrefabDesc("UI_MarketMain", UIPanelClass.Macket, UIEnum_DlgBG.Normal)]
        MarketMain = 1701,
        [UIPrefabDesc("UI_ItemMarketGoods", UIPanelClass.Macket)]
        ItemMarketGoods = 1702,
        [UIPrefabDesc("UI_Market_Help", UIPanelClass.Macket, UIEnum_DlgBG.Normal)]
        Market_Help = 1703,
        /// <summary>
        /// ItemShop = 1800 is Macket class and sits just below GuildNo_Main = 1801.
        /// </summary>
        [UIPrefabDesc("UI_ItemShop", UIPanelClass.Macket)]
        ItemShop = 1800,
        #endregion

        #region 公会
        #region 未加入公会
        /// <summary>
        /// Guild ids run from 1801 to 1894, grouped roughly by tens per feature, each feature block
        /// using its own guild class while the entry, leader and member panels share Guild.
        /// </summary>
        [UIPrefabDesc("UI_GuildNo_Main", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildNo_Main = 1801,
        [UIPrefabDesc("UI_GuildNo_Create", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildNo_Create = 1802,
        [UIPrefabDesc("UI_GuildNo_Recommend", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildNo_Recommend = 1803,
        /// <summary>
        /// ItemGuildNo_GuildDetail stores UI_ItemGuildNo_Guild; the Detail part of the member name
        /// is absent from the prefab.
        /// </summary>
        [UIPrefabDesc("UI_ItemGuildNo_Guild", UIPanelClass.Guild)]
        ItemGuildNo_GuildDetail = 1804,
        #endregion
        #region 首页界面
        /// <summary>
        /// 公会首界面
        /// </summary>
        [UIPrefabDesc("UI_GuildMain", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildMain = 1811,
        /// <summary>
        /// 功能界面-祭拜
        /// </summary>
        [UIPrefabDesc("UI_GuildFn_PrayMain", UIPanelClass.GuildPray, UIEnum_DlgBG.Normal)]
        GuildFn_PrayMain = 1812,
        /// <summary>
        /// 功能界面-修炼
        /// </summary>
        [UIPrefabDesc("UI_GuildFn_TrainingMain", UIPanelClass.GuildTraining, UIEnum_DlgBG.Normal)]
        GuildFn_TrainingMain = 1813,

        /// <summary>
        /// 功能界面-科研
        /// </summary>
        [UIPrefabDesc("UI_GuildFn_ScienceMain", UIPanelClass.GuildScience, UIEnum_DlgBG.Normal)]
        GuildFn_ScienceMain = 1814,

        /// <summary>
        /// 功能界面-副本
        /// </summary>
        [UIPrefabDesc("UI_GuildFn_CopyMain", UIPanelClass.GuildCopy, UIEnum_DlgBG.Normal)]
        GuildFn_CopyMain = 1815,

        /// <summary>
        /// 功能界面-商店
        /// </summary>
        [UIPrefabDesc("UI_GuildFn_ShopMain", UIPanelClass.GuildShop, UIEnum_DlgBG.Normal)]
        GuildFn_ShopMain = 1816,

        /// <summary>
        /// 功能界面-宠物
        /// </summary>
        [UIPrefabDesc("UI_GuildFn_PetMain", UIPanelClass.GuildPet, UIEnum_DlgBG.Normal)]
        GuildFn_PetMain = 1817,
        #endregion
        /// <summary>
        /// GuildLeader_EditNotice, EditIcon and ApplyMember, 1820 to 1822, share the Guild class
        /// with the Normal background.
        /// </summary>
        [UIPrefabDesc("UI_GuildLeader_EditNotice", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildLeader_EditNotice = 1820,

        [UIPrefabDesc("UI_GuildLeader_EditIcon", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildLeader_EditIcon = 1821,

        [UIPrefabDesc("UI_GuildLeader_ApplyMember", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildLeader_ApplyMember = 1822,
        /// <summary>
        /// ItemCommonItem_GuildAvatar is its own id under Guild, separate from ItemCommonItem = 159
        /// despite the shared stem.
        /// </summary>
        [UIPrefabDesc("UI_ItemCommonItem_GuildAvatar", UIPanelClass.Guild)]
        ItemCommonItem_GuildAvatar = 1823,

        #region 成员界面
        /// <summary>
        /// The member panels at 1830 to 1833 are all Guild class with the Normal background.
        /// </summary>
        [UIPrefabDesc("UI_GuildInfo_RankMain", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildInfo_RankMain = 1830,
        [UIPrefabDesc("UI_GuildInfo_MemberMain", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildInfo_MemberMain = 1831,
        [UIPrefabDesc("UI_GuildInfo_MemberDetailTip", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildInfo_MemberDetailTip = 1832,
        [UIPrefabDesc("UI_GuildInfo_SearchResult", UIPanelClass.Guild, UIEnum_DlgBG.Normal)]
        GuildInfo_SearchResult = 1833,
        #endregion

        #region 祭拜
        /// <summary>
        /// The pray panels at 1841 and 1842 use GuildPray, the class GuildFn_PrayMain also uses;
        /// ItemGuildScienceDetail, declared later, takes 1840 just below them.
        /// </summary>
        [UIPrefabDesc("UI_GuildPray_Help", UIPanelClass.GuildPray, UIEnum_DlgBG.Normal)]
        GuildPray_Help = 1841,
        [UIPrefabDesc("UI_GuildPray_Log", UIPanelClass.GuildPray, UIEnum_DlgBG.Normal)]
        GuildPray_Log = 1842,
        [UIPrefabDesc("UI_ItemGuildPray_Type", UIPanelClass.GuildPray)]
        ItemGuildPray_Type=1843,
        [UIPrefabDesc("UI_ItemGuildPray_LogDetail", UIPanelClass.GuildPray)]
        ItemGuildPray_LogDetail = 1844,
        #endregion
        #region 修炼
        /// <summary>
        /// The training block 1851 to 1856 uses GuildTraining throughout.
        /// </summary>
        [UIPrefabDesc("UI_ItemGuildTrainingCamp_Type", UIPanelClass.GuildTraining)]
        ItemGuildTrainingCamp_Type = 1851,
        [UIPrefabDesc("UI_GuildInfo_TrainingFriendSelect", UIPanelClass.GuildTraining, UIEnum_DlgBG.Normal)]
        GuildInfo_TrainingFriendSelect = 1852,

        [UIPrefabDesc("UI_GuildInfo_ItemTrainingFriendSelect", UIPanelClass.GuildTraining)]
        GuildInfo_ItemTrainingFriendSelect = 1853,
        [UIPrefabDesc("UI_GuildInfo_Training", UIPanelClass.GuildTraining, UIEnum_DlgBG.Normal)]
        GuildInfo_Training = 1854,

        /// <summary>
        /// GuildInfo_TrainingAward passes Normal, while GuildInfo_ItemTrainingAward at 1856 passes
        /// none.
        /// </summary>
        [UIPrefabDesc("UI_GuildInfo_TrainingAward", UIPanelClass.GuildTraining, UIEnum_DlgBG.Normal)]
        GuildInfo_TrainingAward = 1855,
        /// <summary>
        /// 公会修炼界面 任务列表届面
        /// </summary>
        [UIPrefabDesc("UI_GuildInfo_ItemTrainingAward", UIPanelClass.GuildTraining)]
        GuildInfo_ItemTrainingAward = 1856,
        #endregion
        #region 科研
        /// <summary>
        /// ItemGuild科研条目
        /// </summary>
        [UIPrefabDesc("UI_ItemGuildScienceDetail", UIPanelClass.GuildScience)]
        ItemGuildScienceDetail=1840,
        #endregion
        #region 副本
        /// <summary>
        /// The copy block 1871 to 1879 uses GuildCopy throughout.
        /// </summary>
        [UIPrefabDesc("UI_ItemGuild_CopyMainStage", UIPanelClass.GuildCopy)]
        ItemGuild_CopyMainStage = 1871,

        [UIPrefabDesc("UI_GuildInfo_CopyMainStageDetail", UIPanelClass.GuildCopy, UIEnum_DlgBG.Normal)]
        GuildInfo_CopyMainStageDetail = 1872,
        [UIPrefabDesc("UI_GuildInfo_CopyChapter", UIPanelClass.GuildCopy, UIEnum_DlgBG.Normal)]
        GuildInfo_CopyChapter = 1873,
        [UIPrefabDesc("UI_ItemGuild_CopyChapterDetail", UIPanelClass.GuildCopy)]
        ItemGuild_CopyChapterDetail = 1874,

        /// <summary>
        /// GuildInfo_CopyAward and GuildInfo_ChapterAwardPreview pass no background, although other
        /// GuildInfo_ copy panels here pass Normal.
        /// </summary>
        [UIPrefabDesc("UI_GuildInfo_CopyAward", UIPanelClass.GuildCopy)]
        GuildInfo_CopyAward = 1875,

        [UIPrefabDesc("UI_GuildInfo_ChapterAwardPreview", UIPanelClass.GuildCopy)]
        GuildInfo_ChapterAwardPreview = 1876,
        [UIPrefabDesc("UI_ItemGuild_ChapterAwardPreview", UIPanelClass.GuildCopy)]
        ItemGuild_ChapterAwardPreview = 1877,
        [UIPrefabDesc("UI_GuildInfo_ChapterResetTips", UIPanelClass.GuildCopy, UIEnum_DlgBG.Normal)]
        GuildInfo_ChapterResetTips = 1878,
        /// <summary>
        /// GuildInfo_ItemCopyAward stores UI_ItemGuildReward, a name that differs from the
        /// member's.
        /// </summary>
        [UIPrefabDesc("UI_ItemGuildReward", UIPanelClass.GuildCopy)]
        GuildInfo_ItemCopyAward = 1879,
        #endregion
        #region 公会商店
        /// <summary>
        /// ItemGuildShop = 1881 and GuildFn_ShopMain are the only members in GuildShop.
        /// </summary>
        [UIPrefabDesc("UI_ItemGuildShop", UIPanelClass.GuildShop)]
        ItemGuildShop = 1881,
        #endregion
        #region 公会宠物
        /// <summary>
        /// ItemGuildPetDonation maps UI_ItemGuildPetDonation and its _other variant to 1891.
        /// </summary>
        [UIPrefabDesc("UI_ItemGuildPetDonation", UIPanelClass.GuildPet)]
        [UIPrefabDesc("UI_ItemGuildPetDonation_other", UIPanelClass.GuildPet)]
        ItemGuildPetDonation = 1891,
        [UIPrefabDesc("UI_GuildPetInfo_DonationDetail", UIPanelClass.GuildPet, UIEnum_DlgBG.Normal)]
        GuildPetInfo_DonationDetail = 1892,
        [UIPrefabDesc("UI_GuildPetInfo_ApplySelect", UIPanelClass.GuildPet, UIEnum_DlgBG.Normal)]
        GuildPetInfo_ApplySelect = 1893,
        [UIPrefabDesc("UI_GuildPetInfo_ItemApplySelect", UIPanelClass.GuildPet)]
        GuildPetInfo_ItemApplySelect=1894,

        #endregion
        #endregion

        #region 好友
        /// <summary>
        /// The Friend block runs from 1901 to 1913 in the Friend class, and only FriendMain and
        /// AddFriend pass a background.
        /// </summary>
        [UIPrefabDesc("UI_FriendMain", UIPanelClass.Friend, UIEnum_DlgBG.Normal)]
        FriendMain = 1901,

        [UIPrefabDesc("UI_ItemFriend", UIPanelClass.Friend)]
        ItemFriend = 1902,

        /// <summary>
        /// ItemReceivedGift stores UI_ItemReceiveGift, whose wording differs from the member name.
        /// </summary>
        [UIPrefabDesc("UI_ItemReceiveGift", UIPanelClass.Friend)]
        ItemReceivedGift = 1903,

        [UIPrefabDesc("UI_ItemFriendHelper", UIPanelClass.Friend)]
        ItemFriendHelper = 1904,

        [UIPrefabDesc("UI_AddFriend", UIPanelClass.Friend, UIEnum_DlgBG.Normal)]
        AddFriend = 1905,

        [UIPrefabDesc("UI_ItemAddFriend", UIPanelClass.Friend)]
        ItemAddFriend = 1906,
        [UIPrefabDesc("UI_ItemDeleteFriend", UIPanelClass.Friend)]
        ItemDeleteFriend = 1907,
        [UIPrefabDesc("UI_ItemFriendStrength", UIPanelClass.Friend)]
        ItemFriendStrength = 1908,

        /// <summary>
        /// SelectHelpPet is a Friend-class entry with no background, unlike SelectPet at 604.
        /// </summary>
        [UIPrefabDesc("UI_SelectHelpPet", UIPanelClass.Friend)]
        SelectHelpPet = 1909,
        [UIPrefabDesc("UI_ItemFriendInfo", UIPanelClass.Friend)]
        ItemFriendInfo = 1910,
        [UIPrefabDesc("UI_ItemFriendPetInfo", UIPanelClass.Friend)]
        ItemFriendPetInfo = 1911,
        /// <summary>
        /// ItemFriendApply takes 1913; 1912 is not assigned.
        /// </summary>
        [UIPrefabDesc("UI_ItemFriendApply", UIPanelClass.Friend)]
        ItemFriendApply = 1913,
        #endregion

        #region ShopMain
        /// <summary>
        /// ShopMain = 2001 uses RMBShop, the class most of the top-up block below also uses.
        /// </summary>
        [UIPrefabDesc("UI_ShopMain", UIPanelClass.RMBShop, UIEnum_DlgBG.Normal)]
        ShopMain=2001,
        #endregion

        #region 充值
        [UIPrefabDesc("UI_RMBShop", UIPanelClass.RMBShop, UIEnum_DlgBG.Normal)]
        RMBShop = 2002,
        [UIPrefabDesc("UI_ItemGoodsDiamond", UIPanelClass.RMBShop)]
        ItemGoodsDiamond = 2003,
        /// <summary>
        /// ShopGoodsDetail and ShopGoodsDetail_1, 2004 and 2007, use Dlg rather than RMBShop.
        /// </summary>
        [UIPrefabDesc("UI_ShopGoodsDetail", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        ShopGoodsDetail = 2004,

        [UIPrefabDesc("UI_ItemShopFashion", UIPanelClass.RMBShop)]
        ItemShopFashion = 2005,
		[UIPrefabDesc("UI_ItemShopFashionDetail", UIPanelClass.RMBShop)]
        ItemShopFashionDetail = 2006,

		[UIPrefabDesc("UI_ShopGoodsDetail_1", UIPanelClass.Dlg, UIEnum_DlgBG.Normal)]
        ShopGoodsDetail_1 = 2007,
        #endregion

        #region 邮件
        /// <summary>
        /// MailMain = 2101 passes Normal; its items at 2102 to 2104 pass none.
        /// </summary>
        [UIPrefabDesc("UI_MailMain", UIPanelClass.Mail, UIEnum_DlgBG.Normal)]
        MailMain = 2101,
        [UIPrefabDesc("UI_ItemMail", UIPanelClass.Mail)]
        ItemMail = 2102,
        [UIPrefabDesc("UI_ItemSystem", UIPanelClass.Mail)]
        ItemSystem = 2103,
        /// <summary>
        /// ItemMailAward holds UI_ItemMailAward and also the shorter UI_ItemAward.
        /// </summary>
        [UIPrefabDesc("UI_ItemMailAward", UIPanelClass.Mail)]
        [UIPrefabDesc("UI_ItemAward", UIPanelClass.Mail)]
        ItemMailAward = 2104,
        #endregion

        #region Login
        /// <summary>
        /// Chara creation takes 2201, 2203 and 2204, leaving 2202 unassigned; these first two are
        /// the only Login members with a background.
        /// </summary>
        [UIPrefabDesc("UI_Login_Chara_Create_Prof", UIPanelClass.Login, UIEnum_DlgBG.Normal)]
        CharaCreateProf = 2201,
        [UIPrefabDesc("UI_Login_Chara_Create_NameIcon", UIPanelClass.Login, UIEnum_DlgBG.Normal)]
        CharaCreateNameIcon = 2203,
        [UIPrefabDesc("UI_Login_Chara_Create", UIPanelClass.Login)]
        CharaCreate = 2204,
        /// <summary>
        /// LoginMain = 2301 starts the login screens up to LoginBg = 2304, and LoginMain_BS jumps
        /// to 2311.
        /// </summary>
        [UIPrefabDesc("UI_LoginMain", UIPanelClass.Login)]
        LoginMain = 2301,
		[UIPrefabDesc("UI_Login_Chara_Select", UIPanelClass.Login)]
		LoginCharaSelect = 2302,
        [UIPrefabDesc("UI_ItemCharaSlot", UIPanelClass.Login)]
        ItemCharaSlot = 2303,
        [UIPrefabDesc("UI_LoginBg", UIPanelClass.Login)]
        LoginBg = 2304,

		[UIPrefabDesc("UI_LoginMain_BS", UIPanelClass.Login)]
        LoginMain_BS = 2311,
        #endregion

        #region map_pve
		/// <summary>
		/// PVEMain passes UIEnum_DlgBG.A_100, one of only three members, with PVEBigMain and
		/// ChatMain, whose background is not Normal.
		/// </summary>
		[UIPrefabDesc("UI_PVEMain", UIPanelClass.Map_PVE, UIEnum_DlgBG.A_100)]
        PVEMain = 2401,
        /// <summary>
        /// Item_PVE地图信息(在关卡界面那个)
        /// </summary>
        [UIPrefabDesc("UI_ItemStageInfo_BattleMain", UIPanelClass.Map_PVE)]
        [UIPrefabDesc("UI_ItemStageInfo", UIPanelClass.Map_PVE)]
        ItemStageInfo = 2402,
        [UIPrefabDesc("UI_OnHookSetting", UIPanelClass.Map_PVE, UIEnum_DlgBG.Normal)]
        OnHookSetting = 2403,
        /// <summary>
        /// Item_PVE地图列表(小地图)
        /// </summary>
        [UIPrefabDesc("UI_ItemPVECharpter", UIPanelClass.Map_PVE)]
        ItemPVECharpter = 2404,

		/// <summary>
		/// ItemMapPVESword uses Basic although it is declared among the Map_PVE members.
		/// </summary>
		[UIPrefabDesc("UI_ItemMapPVESword", UIPanelClass.Basic)]
		ItemMapPVESword = 2405,

		//大地图
		[UIPrefabDesc("UI_PVEBigMain", UIPanelClass.Map_PVE, UIEnum_DlgBG.A_100)]
		PVEBigMain = 2406,
        /// <summary>
        /// ItemPVEMap and ItemChapter at 2407 and 2408 are Map_PVE items; UI_ItemChapter is a
        /// different string from UI_ItemPVECharpter at 2404.
        /// </summary>
        [UIPrefabDesc("UI_ItemPVEMap", UIPanelClass.Map_PVE)]
        ItemPVEMap = 2407,
		[UIPrefabDesc("UI_ItemChapter", UIPanelClass.Map_PVE)]
		ItemChapter = 2408,
		#endregion

		#region 故事
		/// <summary>
		/// StoryMain = 2501 passes Normal; ItemStoryChapter at 2502 holds three prefabs and passes
		/// none.
		/// </summary>
		[UIPrefabDesc("UI_StoryMain", UIPanelClass.Story, UIEnum_DlgBG.Normal)]
		StoryMain = 2501,
        [UIPrefabDesc("UI_ItemStoryChapter_Share", UIPanelClass.Story)]
		[UIPrefabDesc("UI_ItemStoryChapter_Detail", UIPanelClass.Story)]
		[UIPrefabDesc("UI_ItemStoryChapter", UIPanelClass.Story)]
		ItemStoryChapter = 2502,
        #endregion

        #region 聊天 
        [UIPrefabDesc("UI_ItemChat", UIPanelClass.Chat)]
        [UIPrefabDesc("UI_ItemChat_InBattle", UIPanelClass.Chat)]
        ItemChat = 2601,

        /// <summary>
        /// ChatMain uses A_100, like PVEMain and PVEBigMain.
        /// </summary>
        [UIPrefabDesc("UI_ChatMain", UIPanelClass.Chat, UIEnum_DlgBG.A_100)]
        ChatMain = 2602,

        /// <summary>
        /// ItemChannel's prefab is spelled UI_ItemChanel; the stored string, not the member name,
        /// carries the prefab name.
        /// </summary>
        [UIPrefabDesc("UI_ItemChanel", UIPanelClass.Chat)]
        ItemChannel = 2603,

        [UIPrefabDesc("UI_ItemExpression", UIPanelClass.Chat)]
        ItemExpression = 2604,

        #endregion

        #region 装备套装回收界面
        /// <summary>
        /// 分解_套装
        /// </summary>
        [UIPrefabDesc("UI_MeltShop_Suit", UIPanelClass.MeltShop)]
		MeltingShop_Suit = 6001,
        /// <summary>
        /// Item_回收拥有的装备
        /// </summary>
        [UIPrefabDesc("UI_ItemMeltSuitOwn", UIPanelClass.MeltShop)]
        ItemMeltSuitOwn = 6002,
        /// <summary>
        /// 回收_提取回收纸
        /// </summary>
        [UIPrefabDesc("UI_ItemMeltPaperCost", UIPanelClass.MeltShop)]
        ItemMeltPaperCost = 6003,
        /// <summary>
        /// 套装界面_选中
        /// </summary>
        [UIPrefabDesc("UI_ItemMeltSuitSelected", UIPanelClass.MeltShop)]
        ItemMeltSuitSelected = 6004,
		#endregion

        // Names the guide compares panel ids with; no prefab of this game is made for them.
        NONE = None,
        /// <summary>
        /// The List_ members and NONE carry no UIPrefabDesc, so reading attributes off them yields
        /// none. Their values, 20001 to 20005, lie above every member that carries one, whose
        /// largest is 10002.
        /// </summary>
        List_YuanDi = 20001,
        List_WenZi = 20002,
        List_FuNvLv = 20003,
        List_YouJian = 20004,
        List_Friend = 20005,
	}
}
