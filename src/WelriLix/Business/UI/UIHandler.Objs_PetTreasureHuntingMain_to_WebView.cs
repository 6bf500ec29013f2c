/*
 * Declares, inside the sealed partial UIHandler, one enum per UI panel whose members name that
 * panel's elements. Every enum starts with None at zero, which is also the default value of any
 * field of that type, and the remaining members count up from one without gaps. Values mean
 * something only within their own enum: Btn_Back is 17 in Objs_RankMain, 12 in Objs_StarArray and
 * 6 in Objs_TowerFloor, so casting an int or converting between these enums picks unrelated
 * elements. No methods or state live here, only int-backed constants.
 */
namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
		/// <summary>
		/// Members are numbered explicitly, so inserting one mid-list means renumbering everything
		/// after it, or two names end up sharing a value.
		/// </summary>
		public enum Objs_PetTreasureHuntingMain
		{
			None=0,
			Tab_Menus=1,
			Con_PetCanDoMission=2,
			Txt_LeftPet=3,
			Txt_LeftCanDoMission=4,
			Lst_PetMission=5,
			Con_PetDoingMission=6,
			Lst_PetDoingMission=7,
			Img_New=8,
			Txt_NewCount=9,
			Txt_SeekTask=10,
			Txt_SeekingTask=11,
			Txt_Vip=12,
			Con_NoHunting=13,
			Txt_NoHunting=14,
			Con_NoDoingHunt=15,
			Txt_NoDoingHunt=16,
		}
		/// <summary>
		/// Txt_WakeUpDes1 to Txt_WakeUpDes4 take 9 to 12 in order, so Txt_WakeUpDes1 + 3 gives
		/// Txt_WakeUpDes4; Txt_WakeUpDes at 3 sits outside that run.
		/// </summary>
		public enum Objs_PetWakeUp
		{
			None=0,
			Img_WakeUpBefore=1,
			Img_WakeUpAfter=2,
			Txt_WakeUpDes=3,
			Txt_BtnWakeUpTxt=4,
			Img_Icon=5,
			Txt_Piece=6,
			Txt_WakeUpTitle=7,
			Txt_WakeUpCondition=8,
			Txt_WakeUpDes1=9,
			Txt_WakeUpDes2=10,
			Txt_WakeUpDes3=11,
			Txt_WakeUpDes4=12,
		}
		public enum Objs_PetWakeUpSuccess
		{
			None=0,
			Img_WakeUpIcon=1,
			Txt_WakeUpDes=2,
			Txt_MakeSure=3,
		}
		/// <summary>
		/// Txt_EarningsDes1 to Txt_EarningsDes4 occupy 1 to 4, so each of these members has the
		/// same value as its suffix.
		/// </summary>
		public enum Objs_QuickBattle
		{
			None=0,
			Txt_EarningsDes1=1,
			Txt_EarningsDes2=2,
			Txt_EarningsDes3=3,
			Txt_EarningsDes4=4,
			Txt_Num=5,
			Txt_QuickBattleDes=6,
			Img_CurrencyIcon=7,
			Btn_QuickBattle=8,
			Txt_QuickBattleLeftDes=9,
		}
		/// <summary>
		/// The largest enum here, running from 0 to 72. Con1 to Con5 sit at 17 to 21 and
		/// Txt_TabMenu1Selected to Txt_TabMenu5Selected at 44 to 48. Each run is consecutive, so
		/// adding k to the first member of a run reaches its (k+1)th member, e.g. Con1 + 2 is Con3
		/// (19).
		/// </summary>
		public enum Objs_RMBShop
		{
			None=0,
			Text_Gold_income_min=1,
			Text_Gold_income_number=2,
			Text_Surplus=3,
			Txt_costDiamond=4,
			Txt_costDiamond10=5,
			Text_Gold_desc=6,
			Text_cost_gold=7,
			Text_cost_gold10=8,
			Text_Diamond_desc=9,
			Text_cost_diamond=10,
			Text_cost_diamond10=11,
			Txt_Privilege=12,
			Text_First_time_gift=13,
			Txt_BtnPrivilege=14,
			Text_vip_remain=15,
			Tabs_Menu=16,
			Con1=17,
			Con2=18,
			Con3=19,
			Con4=20,
			Con5=21,
			Txt_HonorPoint_num=22,
			Img_noBuyGold=23,
			Img_noBuyGold10=24,
			Content_UI_ItemGoodsDiamond=25,
			Content_UI_ItemShopFashion=26,
			Img_cost_gold=27,
			Img_cost_gold10=28,
			Img_cost_diamond=29,
			Img_cost_diamond10=30,
			Img_GoldTabNew=31,
			Img_BoxTabNew=32,
			Img_FreeBuyGoldNew=33,
			Img_GoldFreeBuyBoxNew=34,
			Img_DiamondFreeBuyBoxNew=35,
			Img_GoldFreeBuy10BoxNew=36,
			Img_DiamondFreeBuy10BoxNew=37,
			Txt_Friend_money=38,
			Txt_Buy_gold10=39,
			Img_First_time_gift=40,
			Unlock_ShopFasion_Con=41,
			Unlock_ShopFasion_Desc=42,
			Txt_diamondbox=43,
			Txt_TabMenu1Selected=44,
			Txt_TabMenu2Selected=45,
			Txt_TabMenu3Selected=46,
			Txt_TabMenu4Selected=47,
			Txt_TabMenu5Selected=48,
			Txt_Buy_gold1=49,
			Txt_GoldIncomBg=50,
			Txt_BuyVipDayTxt=51,
			Btn_Close=52,
			Button_Buy_gold=53,
			Button_Buy_gold10=54,
			Button_Buy_diamond=55,
			Button_Buy_diamond10=56,
			Txt_FriendCoinLeftTitle=57,
			Lst_Currency=58,
			Txt_BoxDes=59,
			Toggle_diamonds=60,
			Toggle_golds=61,
			Toggle_treasure_box=62,
			Toggle_vip=63,
			Toggle_fasion=64,
			Btn_buy_vip=65,
			Img_friend_food=66,
			Img_diamond_food=67,
			Txt_buy1=68,
			Txt_send1=69,
			Txt_buy2=70,
			Txt_send2=71,
			Txt_left_diamond_times=72,
		}
		/// <summary>
		/// Txt_TabMenu1 to Txt_TabMenu5 are 2 to 6, one above their suffix because Txt_MyRank takes
		/// 1.
		/// </summary>
		public enum Objs_RankMain
		{
			None=0,
			Txt_MyRank=1,
			Txt_TabMenu1=2,
			Txt_TabMenu2=3,
			Txt_TabMenu3=4,
			Txt_TabMenu4=5,
			Txt_TabMenu5=6,
			Tabs_Menu=7,
			Con_FightRank=8,
			Lst_FightRank=9,
			Con_PushFigureRank=10,
			Lst_PushFigureRank=11,
			Con_ArenaRank=12,
			Con_SonArenaRank=13,
			Con_SkyTownerRank=14,
			Lst_SkyTownerRank=15,
			Img_MyRankNew=16,
			Btn_Back=17,
		}
		/// <summary>
		/// Same layout as Objs_ReplaceJewel below: the equipped object at 1, two lists at 2 and 3,
		/// and their holders at 4 and 5.
		/// </summary>
		public enum Objs_ReplaceEquipment
		{
			None=0,
			Obj_EquipmentEquiped=1,
			Lst_Equipment=2,
			Lst_EquipmentShort=3,
			Obj_EquipmentLst=4,
			Obj_EquipmentShortList=5,
		}
		public enum Objs_ReplaceJewel
		{
			None=0,
			Obj_JewelEquiped=1,
			Lst_jewel=2,
			Lst_jewelShort=3,
			Obj_jewelLst=4,
			Obj_jewelShortLst=5,
		}
		public enum Objs_RoleCreateNameIcon
		{
			None=0,
			Txt_TitleSelectIcon=1,
			Txt_TitleNaming=2,
			List_Icon=3,
			Ipt_Naming=4,
			Txt_TitlePanel=5,
			Txt_FinishCreate=6,
			Txt_BtnPrevStep=7,
			Txt_PlaceHolder=8,
		}
		public enum Objs_Rule
		{
			None=0,
			Img_Title=1,
			Txt_Des=2,
		}
		public enum Objs_SelectBuyCount
		{
			None=0,
			Img_SweepTitle=1,
			Img_ChallengeTitle=2,
			Txt_SubTitle=3,
			Txt_Num=4,
			Txt_LeftCanBuyDes=5,
			Img_CurrencyIcon=6,
			Txt_CurrencyCount=7,
			Txt_Buy=8,
		}
		public enum Objs_SelectHelpPet
		{
			None=0,
			Lst_FriendLst=1,
			Lst_PetLst=2,
			Txt_Confirm=3,
			Txt_SelectPet=4,
			Txt_SelectFriend=5,
		}
		public enum Objs_SelectHelperFriend
		{
			None=0,
			Txt_StrongHelp=1,
			Img_StrongCostIcon=2,
			Txt_StrongCost=3,
			Txt_StrongHard=4,
			Txt_NormalHelp=5,
			Txt_NormalHard=6,
			Txt_SystemCpmmend=7,
			Txt_MyFriend=8,
			Lst_SystemCommend=9,
			Lst_MyFriend=10,
		}
		public enum Objs_SelectIndexDialog
		{
			None=0,
			Txt_Des=1,
			Lst_SelectBtns=2,
			Lst_SelectBtns2=3,
		}
		public enum Objs_SelectMissionPet
		{
			None=0,
			Tog_Order=1,
			Txt_MakeSure=2,
			Lst_Pets=3,
			Txt_Order=4,
			Con_NoUsedPet=5,
			Txt_NoUsedPet=6,
		}
		public enum Objs_SelectPet
		{
			None=0,
			Txt_Title=1,
			Con_HavePetInSlot=2,
			Con_NoPetInSlot=3,
			Lst_Pets1=4,
			Lst_Pets2=5,
			Con_SonInSlotPet=6,
		}
		public enum Objs_SelectRangeDialog
		{
			None=0,
			Btn_Confirm=1,
			Proc_proc=2,
			Txt_Min=3,
			Txt_Max=4,
			Txt_Number=5,
			Txt_Des=6,
		}
		public enum Objs_SelectSweepNum
		{
			None=0,
			Txt_SweepTxt=1,
			Txt_SweepNum=2,
			Txt_LeftNum=3,
			Btn_Sweep=4,
			Txt_LeftNumTitle=5,
		}
		/// <summary>
		/// Txt_Min at 12 and Txt_Max at 13 reuse names from Objs_SelectRangeDialog, where they are
		/// 3 and 4, so the name alone does not fix the value.
		/// </summary>
		public enum Objs_SellInventoryProps
		{
			None=0,
			Img_PropIcon=1,
			Img_PropQuality=2,
			Txt_ItemName=3,
			Txt_Desc=4,
			Txt_SellCount=5,
			Txt_Price=6,
			Txt_AllPrice=7,
			Slide_SellCount=8,
			Img_SliderBg=9,
			Txt_Price_Title=10,
			Txt_Count_Title=11,
			Txt_Min=12,
			Txt_Max=13,
			Btn_Sell=14,
			Img_IconOverlay=15,
		}
		public enum Objs_Setting
		{
			None=0,
			Txt_account=1,
			Slid_musicVolume=2,
			Slid_BGMVolume=3,
			Tog_fullPackageNotify=4,
			Tog_beenPlounderNotify=5,
			Btn_signout=6,
			Txt_MusicTitle=7,
			Txt_SoundEffectTitle=8,
			Txt_BagFull=9,
			Txt_BePlunder=10,
			Txt_AccountStatusTitle=11,
			Btn_bindQQ=12,
			Btn_bindWeiXin=13,
		}
		/// <summary>
		/// Img_gold, Img_diamond and Img_friendMoney take 2 to 4 as separate members, while
		/// Objs_ShopGoodsDetail_1 has the single Img_costIcon at 2.
		/// </summary>
		public enum Objs_ShopGoodsDetail
		{
			None=0,
			Txt_Cost=1,
			Img_gold=2,
			Img_diamond=3,
			Img_friendMoney=4,
			SonItem_Item=5,
			Btn_Buy=6,
		}
		/// <summary>
		/// Shares Txt_Cost=1 with Objs_ShopGoodsDetail but diverges after it: Btn_Buy is 5 here and
		/// 6 there, so the two enums are not interchangeable by value.
		/// </summary>
		public enum Objs_ShopGoodsDetail_1
		{
			None=0,
			Txt_Cost=1,
			Img_costIcon=2,
			SonItem_Item=3,
			Txt_Des_Title=4,
			Btn_Buy=5,
		}
		public enum Objs_ShowItemDetail
		{
			None=0,
			Txt_Name=1,
			Txt_Confirm=2,
			Img_Quality=3,
			Img_Icon=4,
			Txt_Des_Title=5,
			Txt_Des=6,
			Img_IconOverlay=7,
		}
		public enum Objs_ShowSkillInfo
		{
			None=0,
			Txt_MakeSure=1,
			Con_SonSkill=2,
		}
		public enum Objs_SignMain
		{
			None=0,
			Con_SingleSign=1,
			Lst_SignleSign=2,
			Lst_SingleBigSign=3,
			Btn_SingleSign=4,
			Con_Signs=5,
			Lst_Signs=6,
			Lst_BigSigns=7,
			Lst_7Awards=8,
			Btn_Signs=9,
			Btn_Receieved=10,
			Txt_Title=11,
			Txt_SelectMenu1=12,
			Txt_SelectMenu2=13,
			Tabs_Menu=14,
			Img_DailyNew=15,
			Img_New=16,
			Proc_Proc=17,
			Con_Daily=18,
			Con_7Days=19,
		}
		public enum Objs_SkillRune
		{
			None=0,
			Lst_Skills=1,
			Lst_Runes=2,
			Txt_SelectedSkillName=3,
			Btn_Close=4,
			Txt_RuneGetPath=5,
		}
		public enum Objs_SplashMain
		{
			None=0,
			Con_Logo=1,
		}
		public enum Objs_SpreadDetail
		{
			None=0,
			Txt_Title=1,
			Txt_Tip=2,
			Btn_Close2=3,
		}
		public enum Objs_SpreadShare
		{
			None=0,
			Img_QRCode=1,
			Txt_Content=2,
			Txt_SharePoint=3,
			Grop_SharePlatform=4,
			Txt_Title=5,
			Btn_SavePic=6,
			Btn_CopyLink=7,
			Btn_GetGift=8,
			Txt_Tip=9,
			Btn_Detail=10,
			Btn_ShareToFriends=11,
			Txt_WeiXin=12,
			Txt_Friend=13,
			Txt_QQ=14,
			Txt_Weibo=15,
		}
		/// <summary>
		/// Efx_Array1 to Efx_Array6 occupy 14 to 19 and Img_StarIcon1 to Img_StarIcon6 occupy 22 to
		/// 27, so Efx_Array1 + 2 equals Efx_Array3 (16). Img_StarIcon at 10 is not part of the
		/// numbered run.
		/// </summary>
		public enum Objs_StarArray
		{
			None=0,
			Btn_Left=1,
			Img_LeftNew=2,
			Btn_Right=3,
			Img_RightNew=4,
			Txt_StarTitle=5,
			Lst_Equips=6,
			Btn_ActiveStarArr=7,
			Btn_DoubleStarArr=8,
			Lst_StarInfoArr=9,
			Img_StarIcon=10,
			Img_DoubleNew=11,
			Btn_Back=12,
			Txt_WakeUpDes=13,
			Efx_Array1=14,
			Efx_Array2=15,
			Efx_Array3=16,
			Efx_Array4=17,
			Efx_Array5=18,
			Efx_Array6=19,
			Img_NameIcon=20,
			Txt_Per=21,
			Img_StarIcon1=22,
			Img_StarIcon2=23,
			Img_StarIcon3=24,
			Img_StarIcon4=25,
			Img_StarIcon5=26,
			Img_StarIcon6=27,
		}
		/// <summary>
		/// Four five-member runs follow each other: Lock_1 to Lock_5 at 14 to 18, Done_1 to Done_5
		/// at 19 to 23, Btn1_Img_Bg to Btn5_Img_Bg at 24 to 28, and Img_New1 to Img_New5 at 29 to
		/// 33. Offsets past 4 spill into the next run, e.g. Lock_1 + 5 is Done_1 (19).
		/// </summary>
		public enum Objs_StoryMain
		{
			None=0,
			Txt_Title=1,
			Lst_Indicator=2,
			SonItem_Chapter_0=3,
			SonItem_Chapter_1=4,
			Btn_Prev=5,
			Btn_Next=6,
			Txt_Indicator=7,
			Btn_SwitchChapterDetail=8,
			SonItem_ChapterDetail=9,
			SonItem_ChapterShare=10,
			Con_Chapters=11,
			Img_CurChapterName=12,
			Group_ChapterMenu=13,
			Lock_1=14,
			Lock_2=15,
			Lock_3=16,
			Lock_4=17,
			Lock_5=18,
			Done_1=19,
			Done_2=20,
			Done_3=21,
			Done_4=22,
			Done_5=23,
			Btn1_Img_Bg=24,
			Btn2_Img_Bg=25,
			Btn3_Img_Bg=26,
			Btn4_Img_Bg=27,
			Btn5_Img_Bg=28,
			Img_New1=29,
			Img_New2=30,
			Img_New3=31,
			Img_New4=32,
			Img_New5=33,
			Img_CheckChapterNew=34,
			Btn_SwitchChapterPic=35,
			Btn_ReplayChapter=36,
		}
		public enum Objs_Test
		{
			None=0,
			Txt_Name=1,
			Txt_Desc=2,
			Img_Achieve=3,
			List_Reward=4,
			Progress_Prog=5,
			Slider_Test=6,
			Group_Test=7,
			Lst_EmbedHost=8,
			Lst_Embed=9,
			Lst_UCenterAlign=10,
			Lst_TestFocus=11,
			Lst_TestFold=12,
		}
		public enum Objs_Test_3DModel
		{
			None=0,
			RenderTexture_3DAwatar=1,
		}
		/// <summary>
		/// Holds only None, so any nonzero value cast to this type has no name, and its ToString
		/// returns the number itself.
		/// </summary>
		public enum Objs_Test_ItemFold
		{
			None=0,
		}
		public enum Objs_Tip_StrsChange
		{
			None=0,
			Img_BgStr=1,
			Txt_Str=2,
			Img_BgChallenge=3,
			Txt_Challenge=4,
		}
		public enum Objs_Tip_ValsChange
		{
			None=0,
			Img_BgLstPairHaveTitle=1,
			Img_Title=2,
			Txt_Title=3,
			Lst_LstPairHaveTitle=4,
			Img_BgLstPairNotHaveTitle=5,
			Lst_LstPairNotHaveTitle=6,
			Img_BgLstStr=7,
			Txt_Content=8,
			Img_BgStr=9,
			Txt_Str=10,
			Img_BgLstStrWithColor=11,
			Lst_BgLstStrWithColor=12,
		}
		public enum Objs_TowerFloor
		{
			None=0,
			Img_Title_Name=1,
			Img_BossImg=2,
			Txt_BossName=3,
			Txt_BossLevel=4,
			Lst_BossSkill=5,
			Btn_Back=6,
			Txt_LeftSweepTimes=7,
			Lst_TowerStages=8,
			Txt_BossSkillTitle=9,
		}
		public enum Objs_UsedSeekSkillDetail
		{
			None=0,
			Lst_PetUsedSkills=1,
			Con_NoUsedSkill=2,
			Txt_NoUsedSkill=3,
		}
		public enum Objs_UserInfo
		{
			None=0,
			Img_Chara=1,
			Txt_Title=2,
			Con_SonCharaInfo=3,
			Txt_AddFriend=4,
			Btn_AddFriend=5,
			Txt_Challenge=6,
			Btn_Challenge=7,
			Txt_Private=8,
			Btn_Private=9,
			Txt_Shield=10,
			Btn_Shield=11,
			Txt_DetailPro=12,
			Unlock_Chat_Con=13,
			Unlock_Chat_Desc=14,
		}
		/// <summary>
		/// The last enum in this declaration. A further panel enum would sit beside it as another
		/// nested type, starting again at None=0 to match the others.
		/// </summary>
		public enum Objs_WebView
		{
			None=0,
			Txt_Title=1,
			Con_Web=2,
		}
	}
}
