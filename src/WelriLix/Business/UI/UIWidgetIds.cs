/*
 * Maps widget names to the int ids a binder uses to find a widget, grouped by widget kind (texts,
 * lists, state groups, images, child items, buttons) and by panel. The static classes hold const
 * ints that pass straight into an int parameter, while the enums need an (int) cast at each call,
 * as UIBinderWebView does with its UIHandler names. Own ids of 1002 and up rise in declaration
 * order and each appears once. Several names resolve to the same UIHandler value, so they address
 * one widget and an update through either name changes it.
 */
namespace WelriLix.Business.UI
{
    // Widget ids of panels, passed to UIBinder.onUpdate*. Where the panel's UIHandler.Objs_ table
    // names the widget, the id is that value; the others are ids of their own, unique across these
    // tables, so each names one widget of its panel.

    public static class UIText
    {
        /// <summary>
        /// Takes the add-friend panel's Txt_PlaceHolder id, so text written through this name lands
        /// on the input's placeholder.
        /// </summary>
        public const int UIBinderAddFriend_Input_TextMeshPro = (int)UIHandler.Objs_AddFriend.Txt_PlaceHolder;
        /// <summary>
        /// This is the first own id, 1002; later own ids keep climbing in declaration order up to
        /// UIImage's 1309.
        /// </summary>
        public const int UIBinderAddFriend_Search = 1002;
        public const int UIBinderLevelInfo_Battle = 1003;
        public const int UIBinderLevelInfo_BossName = (int)UIHandler.Objs_LevelInfo.Txt_BossName;
        public const int UIBinderLevelInfo_BossTitle = (int)UIHandler.Objs_LevelInfo.Txt_BossNameTitle;
        /// <summary>
        /// The LevelInfo names follow Objs_LevelInfo widgets under other names; Chapter, for
        /// example, sets Txt_LevelName.
        /// </summary>
        public const int UIBinderLevelInfo_Chapter = (int)UIHandler.Objs_LevelInfo.Txt_LevelName;
        public const int UIBinderLevelInfo_Drop = (int)UIHandler.Objs_LevelInfo.Txt_DropTxt;
        public const int UIBinderLevelInfo_DropTitle = 1008;
        public const int UIBinderLevelInfo_SweepNum = (int)UIHandler.Objs_LevelInfo.Txt_SweepNum;
        public const int UIBinderLevelInfo_SweepNumTitle = (int)UIHandler.Objs_LevelInfo.Txt_SweepNumTitle;
        public const int UIBinderLevelInfo_Tip = 1011;
        public const int UIBinderOffLineAward_Title = 1012;
        public const int UIBinderQuickBattle_Cost = 1013;
        public const int UIBinderQuickBattle_Des = (int)UIHandler.Objs_QuickBattle.Txt_QuickBattleDes;
        /// <summary>
        /// LeftQuickBattleNum addresses the Txt_QuickBattleLeftDes widget, not a widget named for a
        /// number.
        /// </summary>
        public const int UIBinderQuickBattle_LeftQuickBattleNum = (int)UIHandler.Objs_QuickBattle.Txt_QuickBattleLeftDes;
        public const int UIBinderQuickBattle_LeftQuickBattleTitle = 1016;
        public const int UIBinderQuickBattle_Num = (int)UIHandler.Objs_QuickBattle.Txt_Num;
        public const int UIBinderQuickBattle_OverTimeTip = 1018;
        /// <summary>
        /// Although it is listed with the texts, this is the Btn_QuickBattle widget, the same value
        /// as UIBtn.UIBinderQuickBattle_QuickBattle, so both names touch one button.
        /// </summary>
        public const int UIBinderQuickBattle_QuickBattle = (int)UIHandler.Objs_QuickBattle.Btn_QuickBattle;
        public const int UIBinderSelectSweepNum_LeftNum = (int)UIHandler.Objs_SelectSweepNum.Txt_LeftNum;
        public const int UIBinderSelectSweepNum_LeftNumTitle = (int)UIHandler.Objs_SelectSweepNum.Txt_LeftNumTitle;
        public const int UIBinderSelectSweepNum_Num = 1022;
        public const int UIBinderSelectSweepNum_SweepNum = (int)UIHandler.Objs_SelectSweepNum.Txt_SweepNum;
    }

    /// <summary>
    /// These are list widgets filled by the add-friend, level-info and offline-award panels, and
    /// all three values come from UIHandler tables.
    /// </summary>
    public static class ListView
    {
        public const int UIBinderAddFriend_SearchList = (int)UIHandler.Objs_AddFriend.Lst_AddFriend;
        public const int UIBinderLevelInfo_DropList = (int)UIHandler.Objs_LevelInfo.Lst_DropItems;
        public const int UIBinderOffLineAward_Award = (int)UIHandler.Objs_OffLineAward.Lst_Awards;
    }

    /// <summary>
    /// Label and text ids of the character and pet screens, named by widget rather than by panel.
    /// </summary>
    public static class UITextType
    {
        public const int Btn_Reborn = 1027;
        public const int Label_Add = 1028;
        public const int Label_BasicAttribute = 1029;
        public const int Label_Bottom = 1030;
        public const int Label_Challenge = 1031;
        public const int Label_Condition = 1032;
        public const int Label_DetailPro = 1033;
        public const int Label_Intro = 1034;
        public const int Label_Intro1 = 1035;
        public const int Label_Intro2 = 1036;
        public const int Label_IntroValue = 1037;
        public const int Label_LVup = 1038;
        public const int Label_Level = 1039;
        /// <summary>
        /// Label_Name comes from the profession info item, while the four names after it come from
        /// CharaMain's button captions, so these five span two panels.
        /// </summary>
        public const int Label_Name = (int)UIHandler.Objs_ItemCharaProfInfo.Txt_Name;
        public const int Label_NameJobChange = (int)UIHandler.Objs_CharaMain.Txt_BtnNameJobChange;
        public const int Label_NameProps = (int)UIHandler.Objs_CharaMain.Txt_BtnNameProps;
        public const int Label_NameReborn = (int)UIHandler.Objs_CharaMain.Txt_BtnNameReborn;
        public const int Label_NameSkill = (int)UIHandler.Objs_CharaMain.Txt_BtnNameSkill;
        /// <summary>
        /// Own numbering resumes at 1040, straight after Label_Level's 1039, because the five
        /// UIHandler names in between take no own number.
        /// </summary>
        public const int Label_NextRebirthIntro = 1040;
        public const int Label_Private = 1041;
        public const int Label_Prop = 1042;
        public const int Label_PropValue = 1043;
        public const int Label_Shield = 1044;
        public const int Label_SlotName = 1045;
        public const int Label_Title = 1046;
        public const int Label_Top = 1047;
        public const int PetAdventureMissionExp = 1048;
        public const int PetAdventureMissionName = 1049;
        public const int PetAdventureMissionTime = 1050;
        public const int PetAdventureMissionTimeTitle = 1051;
        public const int PetInfoAdventureAttrName = 1052;
        public const int PetInfoAdventureAttrTitle = 1053;
        public const int PetInfoExpPer = 1054;
        public const int PetInfoFightAttr = 1055;
        public const int PetInfoFightAttrTitle = 1056;
        public const int PetInfoFightTitle = 1057;
        public const int PetInfoLabelRace = 1058;
        public const int PetInfoLabelRaceTitle = 1059;
        public const int PetInfoLabelStatus = 1060;
        public const int PetInfoLevel = 1061;
        public const int PetInfoLevelTitle = 1062;
        public const int PetInfoLevelTitleAndLevel = 1063;
        public const int PetInfoName = 1064;
        public const int PetInfoNameLg = 1065;
        public const int PetInfoOwnCount = 1066;
        public const int PetInfoOwnTitle = 1067;
        public const int PetInfoPetName = 1068;
        public const int PetInfoQuilty = 1069;
        public const int PetInfoRoleSpecialName = 1070;
        public const int PetInfoSeekSkillTitle = 1071;
        public const int PetInfoTipUnLock = 1072;
        public const int PetInfoUnLock_Text_One = 1073;
        /// <summary>
        /// UnlockTipOne, Three and Two get 1074, 1075 and 1076 in that order, so Two is the
        /// largest; the id of the nth tip can't be found by adding n to the One value.
        /// </summary>
        public const int PetInfoUnlockTipOne = 1074;
        public const int PetInfoUnlockTipThree = 1075;
        public const int PetInfoUnlockTipTwo = 1076;
        /// <summary>
        /// Text_Two (1077) is four above Text_One (1073), because the values follow this list's
        /// order and not the One/Two pairing.
        /// </summary>
        public const int PetInfoUnlock_Text_Two = 1077;
        public const int PetTreasureHuntAwardTitle = 1078;
        public const int PetTreasureHuntLeftTime = 1079;
        public const int PetTreasureHuntLeftTimeTitle = 1080;
        public const int Text_Condition = 1081;
        public const int Text_JobUpCondition = 1082;
        public const int Text_Select1 = 1083;
        public const int Text_Select2 = 1084;
    }

    /// <summary>
    /// State widget ids for the icon labels and for the pet adventure, info and treasure hunt
    /// screens, all own numbers from 1085 to 1112.
    /// </summary>
    public static class UIStateIndex
    {
        public const int IconLabelUpNewState = 1085;
        public const int IconLabelWakeUpNewState = 1086;
        public const int IconNewLabelState = 1087;
        public const int PetAdventureMissionGoldTagVisible = 1088;
        public const int PetAventureMissionState = 1089;
        public const int PetAventureMissionUnderwayState = 1090;
        public const int PetInfoExpIsMax = 1091;
        public const int PetInfoExpState = 1092;
        public const int PetInfoIsMax = 1093;
        public const int PetInfoLvTitleVisible = 1094;
        public const int PetInfoTipUnLock = 1095;
        public const int PetInfoUnlockAttrCountOne = 1096;
        public const int PetInfoUnlockAttrCountThree = 1097;
        public const int PetInfoUnlockAttrCountTwo = 1098;
        public const int PetInfoUnlockSkillOne = 1099;
        public const int PetInfoUnlockSkillTwo = 1100;
        /// <summary>
        /// Slot1 to Slot3 run in numeric order, 1101 to 1103.
        /// </summary>
        public const int PetTreasureHuntBookMemerSlot1 = 1101;
        public const int PetTreasureHuntBookMemerSlot2 = 1102;
        public const int PetTreasureHuntBookMemerSlot3 = 1103;
        /// <summary>
        /// MonsHeadOne, Three and Two hold 1104, 1105 and 1106, so Three comes before Two; map a
        /// head by its name, not by an offset from One.
        /// </summary>
        public const int PetTreasureHuntBookMonsHeadOne = 1104;
        public const int PetTreasureHuntBookMonsHeadThree = 1105;
        public const int PetTreasureHuntBookMonsHeadTwo = 1106;
        public const int PetTreasureHuntDetailMemerSlot1 = 1107;
        public const int PetTreasureHuntDetailMemerSlot2 = 1108;
        public const int PetTreasureHuntDetailMemerSlot3 = 1109;
        /// <summary>
        /// Unlike the book heads above, MonHead1 to MonHead3 are numbered in order, 1110 to 1112.
        /// </summary>
        public const int PetTreasureHuntDetailMonHead1 = 1110;
        public const int PetTreasureHuntDetailMonHead2 = 1111;
        public const int PetTreasureHuntDetailMonHead3 = 1112;
    }

    /// <summary>
    /// State group ids for the character, equipment and reborn screens; four of them take
    /// CharaMain, DetailEquip_Chara or CharaReborn widgets instead of own numbers.
    /// </summary>
    public static class UIStateGroupType
    {
        public const int UIStateType_Button_Add = 1113;
        public const int UIStateType_Button_Challenge = 1114;
        // CharaMain shows the Reborn group while a profession change is next and the JobChange group once
        // the rebirth is next (UIBinderCharaMain.UpdateCharaRebirthOrUpgradeStatus): the career-up and rebirth buttons
        public const int UIStateType_Button_JobChange = (int)UIHandler.Objs_CharaMain.Btn_Reborn;
        /// <summary>
        /// JobChangeName keeps its own id, 1116; only the button entry itself is tied to a
        /// CharaMain widget.
        /// </summary>
        public const int UIStateType_Button_JobChangeName = 1116;
        public const int UIStateType_Button_LVup = 1117;
        public const int UIStateType_Button_LVupName = 1118;
        public const int UIStateType_Button_Private = 1119;
        /// <summary>
        /// This takes Btn_CareerUp, the partner of the crossing described above; changing one of
        /// the two mappings without the other would put both groups on the same button.
        /// </summary>
        public const int UIStateType_Button_Reborn = (int)UIHandler.Objs_CharaMain.Btn_CareerUp;
        public const int UIStateType_Button_RebornName = 1120;
        public const int UIStateType_Button_Replace = 1121;
        public const int UIStateType_Button_ReplaceName = 1122;
        public const int UIStateType_Button_Shield = 1123;
        public const int UIStateType_Button_Skill = 1124;
        public const int UIStateType_Button_SkillName = 1125;
        /// <summary>
        /// Strengthen maps to the equip detail's break-out button, and StrengthenUp two lines below
        /// maps to its level-up button.
        /// </summary>
        public const int UIStateType_Button_Strengthen = (int)UIHandler.Objs_DetailEquip_Chara.Btn_BreakOut;
        public const int UIStateType_Button_StrengthenName = 1127;
        public const int UIStateType_Button_StrengthenUp = (int)UIHandler.Objs_DetailEquip_Chara.Btn_LvUp;
        public const int UIStateType_CheckBtnNames = 1129;
        public const int UIStateType_Curpro = 1130;
        public const int UIStateType_Group1 = 1131;
        public const int UIStateType_Group2 = 1132;
        public const int UIStateType_Group3 = 1133;
        /// <summary>
        /// GroupSelect is the CharaReborn panel's Tabs_Up widget.
        /// </summary>
        public const int UIStateType_GroupSelect = (int)UIHandler.Objs_CharaReborn.Tabs_Up;
        public const int UIStateType_NoJewelPanel = 1135;
        public const int UIStateType_PanelShow = 1136;
        public const int UIStateType_Remind_ChangeEquip = 1137;
        public const int UIStateType_Remind_JewelChange = 1138;
        public const int UIStateType_Remind_LvUp = 1139;
        public const int UIStateType_Remind_SectionUp = 1140;
        public const int UIStateType_UnlockOrTaskLable = 1141;
    }

    /// <summary>
    /// Image ids for the pet info and treasure hunt screens, own numbers 1142 to 1157.
    /// </summary>
    public static class UIImgType
    {
        public const int PetInfoIcon = 1142;
        public const int PetInfoQuality = 1143;
        public const int PetInfoStar = 1144;
        public const int PetInfoStarLg = 1145;
        /// <summary>
        /// As with the state ids, the One, Three and Two names are numbered in that order: One
        /// 1146, Three 1147, Two 1148.
        /// </summary>
        public const int PetTreasureHuntBookBgLayerOne = 1146;
        public const int PetTreasureHuntBookBgLayerThree = 1147;
        public const int PetTreasureHuntBookBgLayerTwo = 1148;
        public const int PetTreasureHuntBookMonsHeadOneIcon = 1149;
        public const int PetTreasureHuntBookMonsHeadThreeIcon = 1150;
        public const int PetTreasureHuntBookMonsHeadTwoIcon = 1151;
        public const int PetTreasureHuntDetailPetOneIcon = 1152;
        public const int PetTreasureHuntDetailPetThreeIcon = 1153;
        public const int PetTreasureHuntDetailPetTwoIcon = 1154;
        public const int PetTreasureHuntDetailStageBgLayerOne = 1155;
        public const int PetTreasureHuntDetailStageBgLayerThree = 1156;
        public const int PetTreasureHuntDetailStageBgLayerTwo = 1157;
    }

    /// <summary>
    /// Ids of the child items and lists that the character, equipment, profession, social and task
    /// screens fill.
    /// </summary>
    public static class UIItemType
    {
        /// <summary>
        /// CharaPropsPro and CharacterModel both name a SonItem_CharaInfo widget, but each one
        /// comes from its own panel's table (CharaProps and CharaMain).
        /// </summary>
        public const int UIItemType_CharaPropsPro = (int)UIHandler.Objs_CharaProps.SonItem_CharaInfo;
        public const int UIItemType_CharacterModel = (int)UIHandler.Objs_CharaMain.SonItem_CharaInfo;
        public const int UIItemType_InDetailJewel = 1160;
        public const int UIItemType_InfoEquip = (int)UIHandler.Objs_DetailEquip_Chara.SonItem_Equip;
        public const int UIItemType_InfoEquipExtraSend = 1162;
        public const int UIItemType_InfoEquipSend = 1163;
        public const int UIItemType_InfoSocialFriend = 1164;
        public const int UIItemType_Item_DetailEquipExtraProp = 1165;
        public const int UIItemType_Item_DetailEquipJewelProp = 1166;
        public const int UIItemType_Item_JobInfo = (int)UIHandler.Objs_CharaProfUp.SonItem_CharaInfo;
        public const int UIItemType_Item_TaskInfo = 1168;
        /// <summary>
        /// Job levels map to the profession lists in reverse, so level n uses Lst_Profs_(4 − n):
        /// JobLv_1 is Lst_Profs_3, JobLv_2 is Lst_Profs_2 and JobLv_3 is Lst_Profs_1.
        /// </summary>
        public const int UIItemType_JobLv_1 = (int)UIHandler.Objs_CharaProfUp.Lst_Profs_3;
        public const int UIItemType_JobLv_2 = (int)UIHandler.Objs_CharaProfUp.Lst_Profs_2;
        public const int UIItemType_JobLv_3 = (int)UIHandler.Objs_CharaProfUp.Lst_Profs_1;
    }

    /// <summary>
    /// Image ids of a character entry (portrait, icon, job, model and quality), all own numbers
    /// from 1172 to 1176.
    /// </summary>
    public static class UIImageType
    {
        public const int Image_Char = 1172;
        public const int Image_Icon = 1173;
        public const int Image_Job = 1174;
        public const int Image_Model = 1175;
        public const int Image_Quality = 1176;
    }

    /// <summary>
    /// Button ids; QuickBattle repeats the value of the UIText entry with the same name.
    /// </summary>
    public static class UIBtn
    {
        public const int UIBinderLevelInfo_FightBossOrSweep = (int)UIHandler.Objs_LevelInfo.Btn_Sweep;
        public const int UIBinderOffLineAward_Close = (int)UIHandler.Objs_OffLineAward.Btn_MakeSure;
        public const int UIBinderQuickBattle_QuickBattle = (int)UIHandler.Objs_QuickBattle.Btn_QuickBattle;
        public const int UIBinderSelectSweepNum_Sweep = (int)UIHandler.Objs_SelectSweepNum.Btn_Sweep;
    }

    /// <summary>
    /// Widget ids of the equip and jewel insert screens; count, icon and iconOverlay come from the
    /// level-up material item's table.
    /// </summary>
    public static class UIBindeElement
    {
        public const int container_equipedItem = 1181;
        /// <summary>
        /// Own numbering skips these UIHandler names, so equipList gets 1182, right after
        /// container_equipedItem's 1181.
        /// </summary>
        public const int count = (int)UIHandler.Objs_ItemLevelupMeterial.Txt_Count;
        public const int equipList = 1182;
        public const int equipList_equipInsert = 1183;
        public const int icon = (int)UIHandler.Objs_ItemLevelupMeterial.Img_Icon;
        public const int iconBg = 1184;
        public const int iconOverlay = (int)UIHandler.Objs_ItemLevelupMeterial.Img_IconOverlay;
        public const int jewelList = 1185;
        public const int jewelList_equipInsert = 1186;
        public const int textEquiped = 1187;
        public const int textPutOff = 1188;
    }

    /// <summary>
    /// Child item ids for pet info and treasure hunt; MonsterOne, Three and Two again take 1195,
    /// 1196 and 1197 in that order.
    /// </summary>
    public static class UIBinderSonItemType
    {
        public const int PetInfoAdventureSkill = 1189;
        public const int PetInfoPetAllSkill = 1190;
        public const int PetInfoPetSkill = 1191;
        public const int PetInfoPetUnLockAdventureAttr = 1192;
        public const int PetInfoRole_Special_Item = 1193;
        public const int PetTreasureHuntAwardItem = 1194;
        public const int PetTreasureHuntDetail_MonsterOne = 1195;
        public const int PetTreasureHuntDetail_MonsterThree = 1196;
        public const int PetTreasureHuntDetail_MonsterTwo = 1197;
    }

    /// <summary>
    /// Red dot state groups for the character screen's four buttons, numbered 1198 to 1201.
    /// </summary>
    public static class ItemStateGroupType
    {
        public const int UIStateType_Reddot_JobChange = 1198;
        public const int UIStateType_Reddot_LVup = 1199;
        public const int UIStateType_Reddot_Reborn = 1200;
        public const int UIStateType_Reddot_Skill = 1201;
    }

    /// <summary>
    /// Widget ids of the guild copy award panel, where several names share one widget.
    /// </summary>
    public static class EnumGuildInfoCopyAward
    {
        /// <summary>
        /// BTN_CONF_TXT, TXT1, TXT3 and TXT5 are consecutive, 1202 to 1205, so the digit in a name
        /// is not its offset.
        /// </summary>
        public const int BTN_CONF_TXT = 1202;
        public const int BTN_CONF_TXT1 = 1203;
        public const int BTN_CONF_TXT3 = 1204;
        public const int BTN_CONF_TXT5 = 1205;
        public const int BTN_GOTOGUILDSTAGE = 1206;
        public const int BTN_GOTOGUILDSTAGE2 = 1207;
        public const int BTN_GROUP1 = 1208;
        public const int BTN_GROUP1_1 = 1209;
        public const int BTN_GROUP3 = 1210;
        public const int BTN_GROUP3_3 = 1211;
        public const int CONTENT_LIST = 1212;
        /// <summary>
        /// ICON_ALLAWARD1 and ICON_ALLAWARD2 hold the same values as TXT_ALLAWARD1 and
        /// TXT_ALLAWARD2 below, which are both Txt_ widgets, so an update through either name
        /// reaches the same text widget.
        /// </summary>
        public const int ICON_ALLAWARD1 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_AllAward1;
        public const int ICON_ALLAWARD2 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_AllAward2;
        public const int ICON_IFAWARD1 = 1213;
        public const int ICON_IFAWARD2 = 1214;
        public const int PARENT_AWARD2 = 1215;
        public const int PARENT_STAGE = 1216;
        public const int PRO_TXT = 1217;
        public const int TITLE_IMG = 1218;
        public const int TITLE_IMG2 = 1219;
        public const int TXT_ALLAWARD1 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_AllAward1;
        public const int TXT_ALLAWARD2 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_AllAward2;
        public const int TXT_ALLAWARD3 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_AllAward3;
        public const int TXT_ALLAWARD4 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_AllAward4;
        public const int TXT_CAP = 1220;
        public const int TXT_DAMAGE = 1221;
        /// <summary>
        /// FAWARD1 to FAWARD4 and ALLAWARD1 to ALLAWARD4 pair up with the panel's Txt_FAward and
        /// Txt_AllAward widgets of the same digit.
        /// </summary>
        public const int TXT_FAWARD1 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_FAward1;
        public const int TXT_FAWARD2 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_FAward2;
        public const int TXT_FAWARD3 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_FAward3;
        public const int TXT_FAWARD4 = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_FAward4;
        public const int TXT_STAGE = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_stage;
        public const int TXT_TECH = (int)UIHandler.Objs_GuildInfo_CopyAward.Txt_Tech;
    }

    public static class EnumGuildInfoCopyAwardItem
    {
        /// <summary>
        /// ICON_IMG is an own id, while the name and number come from the award item's table.
        /// </summary>
        public const int ICON_IMG = 1222;
        public const int TXT_NAME = (int)UIHandler.Objs_GuildInfo_ItemCopyAward.Txt_Name;
        public const int TXT_NUMBER = (int)UIHandler.Objs_GuildInfo_ItemCopyAward.Txt_Number;
    }

    public static class EnumGuildInfoCopyChapter
    {
        /// <summary>
        /// This table has one entry: the chapter list, own id 1223.
        /// </summary>
        public const int CHAPTER_LIST = 1223;
    }

    public static class EnumGuildInfoCopyMainStageDetail
    {
        public const int BTN_CHALLENGE_TXT1 = 1224;
        public const int BTN_CHALLENGE_TXT3 = 1225;
        /// <summary>
        /// Here all four ICON_ALLAWARD names, including the mixed-case ICON_ALLAward1 and
        /// ICON_ALLAward2, equal the matching TXT_ALLAWARD values, so each icon name reaches a text
        /// widget.
        /// </summary>
        public const int ICON_ALLAWARD3 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward3;
        public const int ICON_ALLAWARD4 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward4;
        public const int ICON_ALLAward1 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward1;
        public const int ICON_ALLAward2 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward2;
        public const int IMG_BG = 1226;
        public const int IMG_SLD = 1227;
        public const int PARENT_CHALLENGE = 1228;
        public const int PARENT_CHALLENGE1 = 1229;
        public const int PARENT_CHALLENGE2 = 1230;
        public const int PARENT_CHALLENGE3 = 1231;
        /// <summary>
        /// TITLE maps to the stage detail's Img_Title widget.
        /// </summary>
        public const int TITLE = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Img_Title;
        public const int TXT_ALLAWARD1 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward1;
        public const int TXT_ALLAWARD2 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward2;
        public const int TXT_ALLAWARD3 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward3;
        public const int TXT_ALLAWARD4 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_AllAward4;
        public const int TXT_AWARD1 = 1232;
        public const int TXT_AWARD2 = 1233;
        /// <summary>
        /// TXT_DIFFICULTY, TXT_MAXFIGHTING and TXT_PERCENTAGE come from the stage detail panel's
        /// table, while TXT_STAGE_NME after them is an own id, 1234.
        /// </summary>
        public const int TXT_DIFFICULTY = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_Difficulty;
        public const int TXT_FAWARD1 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_FAward1;
        public const int TXT_FAWARD2 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_FAward2;
        public const int TXT_FAWARD3 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_FAward3;
        public const int TXT_FAWARD4 = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_FAward4;
        public const int TXT_MAXFIGHTING = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_MaxFighting;
        public const int TXT_PERCENTAGE = (int)UIHandler.Objs_GuildInfo_CopyMainStageDetail.Txt_Percentage;
        public const int TXT_STAGE_NME = 1234;
    }

    /// <summary>
    /// Entries of the chapter award preview item; only the overlay and the name come from its
    /// UIHandler table.
    /// </summary>
    public static class EnumGuildInfoItemChapterAwardPreview
    {
        public const int ICON_IMG = 1235;
        public const int ICON_OVERLAY = (int)UIHandler.Objs_ItemGuild_ChapterAwardPreview.Img_IconOverlay;
        public const int ICON_QUALITY = 1236;
        public const int TXT_NAME = (int)UIHandler.Objs_ItemGuild_ChapterAwardPreview.Txt_Name;
        public const int TXT_NUMBER = 1237;
    }

    public static class EnumGuildInfoItemDetail
    {
        public const int BTN_CHO_CHAPTER = 1238;
        public const int IMG_BG = (int)UIHandler.Objs_ItemGuild_CopyChapterDetail.Img_Bg;
        public const int IMG_LOCK = 1239;
        public const int IMG_SLD = 1240;
        public const int Img_far_bg = 1241;
        public const int TEXT_CHAPTER = 1242;
        public const int TXT_CHAPTER_NAME = (int)UIHandler.Objs_ItemGuild_CopyChapterDetail.Txt_ChapterName;
        public const int TXT_DIFFICULTY = (int)UIHandler.Objs_ItemGuild_CopyChapterDetail.Txt_Difficulty;
        /// <summary>
        /// TXT_NEW holds the Img_New value, so despite its TXT prefix it addresses the chapter's
        /// new-mark image.
        /// </summary>
        public const int TXT_NEW = (int)UIHandler.Objs_ItemGuild_CopyChapterDetail.Img_New;
        public const int TXT_PRO = 1243;
        public const int TXT_PRO_PER = 1244;
        public const int TXT_STATE = (int)UIHandler.Objs_ItemGuild_CopyChapterDetail.Txt_State;
    }

    /// <summary>
    /// Text widgets of the skill screens; the values come from the ItemSkillInfo and ItemSkill
    /// tables or are own ids from 1245 to 1251.
    /// </summary>
    public enum Txt
    {
        Txt_CoolTime = (int)UIHandler.Objs_ItemSkillInfo.Txt_CoolTime,
        Txt_CoolTimeName = 1245,
        Txt_CostNum = 1246,
        Txt_CurrentRunename = 1247,
        Txt_Des = (int)UIHandler.Objs_ItemSkillInfo.Txt_Des,
        Txt_DesAndRuneDesInCharaSkill = 1248,
        Txt_Level = (int)UIHandler.Objs_ItemSkillInfo.Txt_Level,
        Txt_LevelNeed = (int)UIHandler.Objs_ItemSkill.Txt_LevelNeed,
        Txt_Name = (int)UIHandler.Objs_ItemSkillInfo.Txt_Name,
        Txt_NameAndLevel = (int)UIHandler.Objs_ItemSkillInfo.Txt_NameAndLevel,
        Txt_No_Skill = 1249,
        Txt_RuneName = (int)UIHandler.Objs_ItemSkillInfo.Txt_RuneName,
        Txt_SkillName = 1250,
        Txt_Star = 1251,
        Txt_UnLockLevel = (int)UIHandler.Objs_ItemSkill.Txt_UnLockLevel,
        /// <summary>
        /// txt_Runename repeats Txt_RuneName's value, so Enum.ToString may give either name for it,
        /// and a switch can hold only one of them as a case label.
        /// </summary>
        txt_Runename = (int)UIHandler.Objs_ItemSkillInfo.Txt_RuneName,
    }

    /// <summary>
    /// Image widgets of the skill slot, skill info and small skill items, plus own ids 1252 and
    /// 1253.
    /// </summary>
    public enum Img
    {
        Btn_Lock = (int)UIHandler.Objs_ItemSkillSlot.Img_Lock,
        Img_Add = (int)UIHandler.Objs_ItemSkillSlot.Img_Add,
        Img_Icon = (int)UIHandler.Objs_ItemSkillInfo.Img_Icon,
        Img_New = (int)UIHandler.Objs_ItemSkillSmall.Img_New,
        Img_New1 = 1252,
        Img_Replace = 1253,
        Img_RuneIcon = (int)UIHandler.Objs_ItemSkillInfo.Img_RuneIcon,
    }

    public enum Btn
    {
        Btn_Back = (int)UIHandler.Objs_SkillRune.Btn_Close,
        Btn_LevelUp = (int)UIHandler.Objs_ItemSkill.Btn_Upgrade,
        Btn_NotEnough = 1256,
        Btn_Star = 1257,
        Btn_UnLock = 1258,
        /// <summary>
        /// Img_Cost sits in the button enum but addresses the skill item's Txt_Cost text.
        /// </summary>
        Img_Cost = (int)UIHandler.Objs_ItemSkill.Txt_Cost,
    }

    /// <summary>
    /// Containers and lists that hold skill child items: skill info inside a skill item or a slot,
    /// and runes and small skills in the rune panel.
    /// </summary>
    public enum UIInfo
    {
        UIBinderItemSkillInfo = (int)UIHandler.Objs_ItemSkill.Con_SonSkillInfo,
        UIBinderItemSkillInfo_t = (int)UIHandler.Objs_ItemSkillSlot.Con_SonSkillInfo,
        UIBinderItemSkillRune_t = (int)UIHandler.Objs_SkillRune.Lst_Runes,
        UIBinderItemSkillSmall_t = (int)UIHandler.Objs_SkillRune.Lst_Skills,
    }

    public enum Ani
    {
        Efx_Glod = 1263,
    }

    /// <summary>
    /// Fields of the general character info item; only Career and Force come from
    /// Objs_ItemCharaInfo, and the rest are own ids from 1264 to 1278.
    /// </summary>
    public enum enUIBinder_CharaInfo
    {
        Career = (int)UIHandler.Objs_ItemCharaInfo.Txt_Career,
        CareerTip = 1264,
        CharAvatar = 1265,
        CharName = 1266,
        Chara = 1267,
        Force = (int)UIHandler.Objs_ItemCharaInfo.Txt_Force,
        ForceTip = 1268,
        Friendliness = 1269,
        FriendlyTip = 1270,
        Guild = 1271,
        GuildTip = 1272,
        LevelProg = 1273,
        LevelProgTip = 1274,
        LevelTip = 1275,
        Lv = 1276,
        RebirthIcon = 1277,
        VipIcon = 1278,
    }

    /// <summary>
    /// Fields of the character info item by character; every entry except OnlineStatusTitle (1283)
    /// comes from Objs_ItemCharaInfoByChara.
    /// </summary>
    public enum enUIBinder_CharaInfoByChara
    {
        Career = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_Career,
        CharaIcon = (int)UIHandler.Objs_ItemCharaInfoByChara.Img_Avter,
        CharaName = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_NickName,
        /// <summary>
        /// Exp takes the Txt_LevelTitle widget and Power takes Txt_FightTitle, while PowerValue
        /// takes Txt_Fight.
        /// </summary>
        Exp = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_LevelTitle,
        Friendliness = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_Friendness,
        Level = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_Level,
        OnlineStatus = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_OnlineStatus,
        OnlineStatusTitle = 1283,
        Power = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_FightTitle,
        PowerValue = (int)UIHandler.Objs_ItemCharaInfoByChara.Txt_Fight,
        RebirthIcon = (int)UIHandler.Objs_ItemCharaInfoByChara.Img_RebirthIcon,
        VipIcon = (int)UIHandler.Objs_ItemCharaInfoByChara.Img_Vip,
    }

    /// <summary>
    /// Fields of the character info on the arena main screen, mixing the arena item's widgets with
    /// own ids from 1287 to 1297.
    /// </summary>
    public enum enUIBinder_CharaInfoInArenaMain
    {
        ArenaCurrcyIcon = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Img_ArenaCurrcyIcon,
        ArenaRankValue = 1287,
        ArenaRumen = 1288,
        ArenaScore = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_ArenaScore,
        ArenaScoreIcon = 1289,
        ArenaScoreTitle = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_ArenaScoreTitle,
        ArenaScoreUpLevelTip = 1290,
        ArenaScoreValue = 1291,
        ArenaSuccessAddCurrcy = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_ArenaSuccessAddCurrcy,
        ArenaSuccessAddScore = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_ArenaSuccessAddScore,
        ArenaSuccessCount = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_ArenaSuccessCount,
        ArenaSuccessTitle = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_ArenaSuccessTitle,
        ArenaUpLevelPer = 1292,
        Career = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_Career,
        CharAvatar = 1293,
        CharName = 1294,
        Force = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_Force,
        ForceTitle = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_Force_Title,
        LvTip = 1295,
        LvTitle = (int)UIHandler.Objs_ItemCharaInfoInArenaMain.Txt_Lv_Title,
        RebirthIcon = 1296,
        VipIcon = 1297,
    }

    /// <summary>
    /// Fields of the in-battle character info; Career here is an image widget (Img_Career), not a
    /// text.
    /// </summary>
    public enum enUIBinder_CharaInfoInBattle
    {
        Career = (int)UIHandler.Objs_ItemCharaInfoInBattle.Img_Career,
        CharAvatar = 1298,
        CharName = 1299,
        ExpGo = 1300,
        ExpTip = 1301,
        Force = (int)UIHandler.Objs_ItemCharaInfoInBattle.Txt_Force,
        LvTip = 1302,
        RebirthIcon = 1303,
        VipIcon = 1304,
    }

    /// <summary>
    /// The three parts of the character info on the character main screen: the basic stat list, the
    /// 3D model image and the equipment slot list.
    /// </summary>
    public enum enUIBinder_CharaInfoInCharaMain
    {
        BaiscPropsLst = (int)UIHandler.Objs_ItemCharaInfoInCharaMain.Lst_BasicProps,
        Chara = (int)UIHandler.Objs_ItemCharaInfoInCharaMain.RImg_Chara3DModule,
        EquipsLst = (int)UIHandler.Objs_ItemCharaInfoInCharaMain.Lst_EquipSlots,
    }

    /// <summary>
    /// Counting ids from 1 to 13, far below the own ids of 1002 and up used in the other tables.
    /// </summary>
    public static class UIPComn
    {
        public const int Id1 = 1;
        public const int Id2 = 2;
        public const int Id3 = 3;
        public const int Id4 = 4;
        public const int Id5 = 5;
        public const int Id6 = 6;
        public const int Id7 = 7;
        public const int Id8 = 8;
        public const int Id9 = 9;
        public const int Id10 = 10;
        public const int Id11 = 11;
        public const int Id12 = 12;
        public const int Id13 = 13;
    }

    /// <summary>
    /// A nested enum naming the shop confirm dialog's widgets, with every value taken from
    /// Objs_CheckDialog_Shop.
    /// </summary>
    public static class UIBinder_CheckDialog_Buy_QuickEquip_Shop
    {
        public enum BoxEnum
        {
            Title = (int)UIHandler.Objs_CheckDialog_Shop.Txt_ReWardTitle,
            Count2 = (int)UIHandler.Objs_CheckDialog_Shop.Txt_Count,
            First = (int)UIHandler.Objs_CheckDialog_Shop.Txt_FisrtReWardDes,
            Confirm = (int)UIHandler.Objs_CheckDialog_Shop.Btn_Confirm,
            /// <summary>
            /// YeahText and YeahBox are the diamond-mode and VIP-mode containers, and YeahTitle and
            /// YeahCount are the VIP title and description texts.
            /// </summary>
            YeahText = (int)UIHandler.Objs_CheckDialog_Shop.Con_ModeDiamond,
            YeahBox = (int)UIHandler.Objs_CheckDialog_Shop.Con_ModeVip,
            YeahTitle = (int)UIHandler.Objs_CheckDialog_Shop.Txt_VIPTitle,
            YeahCount = (int)UIHandler.Objs_CheckDialog_Shop.Txt_VIPDes,
        }
    }

    /// <summary>
    /// The two background images of the string-change tip.
    /// </summary>
    public static class UIBinder_Tip_StrsChange
    {
        public enum BoxEnum
        {
            Type1 = (int)UIHandler.Objs_Tip_StrsChange.Img_BgStr,
            Type2 = (int)UIHandler.Objs_Tip_StrsChange.Img_BgChallenge,
        }
    }

    /// <summary>
    /// Widgets of the value-change tip: boxes and lists with and without a title, an image title, a
    /// content text and a colored string list.
    /// </summary>
    public static class UIBinder_Tip_ValsChange
    {
        public enum BoxEnum
        {
            HaveTitleBox = (int)UIHandler.Objs_Tip_ValsChange.Img_BgLstPairHaveTitle,
            Title = (int)UIHandler.Objs_Tip_ValsChange.Txt_Title,
            ImageTitle = (int)UIHandler.Objs_Tip_ValsChange.Img_Title,
            HaveTitleList = (int)UIHandler.Objs_Tip_ValsChange.Lst_LstPairHaveTitle,
            NoTitleBox = (int)UIHandler.Objs_Tip_ValsChange.Img_BgLstPairNotHaveTitle,
            NoTitleList = (int)UIHandler.Objs_Tip_ValsChange.Lst_LstPairNotHaveTitle,
            ImageBox = (int)UIHandler.Objs_Tip_ValsChange.Img_BgLstStr,
            InfoStr = (int)UIHandler.Objs_Tip_ValsChange.Txt_Content,
            ImageTitleBox = (int)UIHandler.Objs_Tip_ValsChange.Img_BgStr,
            ListBox = (int)UIHandler.Objs_Tip_ValsChange.Img_BgLstStrWithColor,
            List = (int)UIHandler.Objs_Tip_ValsChange.Lst_BgLstStrWithColor,
        }
    }

    /// <summary>
    /// The level info chapter icon and the quick battle percent image, which hold the last own ids,
    /// 1308 and 1309.
    /// </summary>
    public static class UIImage
    {
        public const int UIBinderLevelInfo_ChapterIcon = 1308;
        public const int UIBinderQuickBattle_Per = 1309;
    }
}
