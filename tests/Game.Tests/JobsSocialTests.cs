using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The social jobs as the player runs them from the lobby: chat, the tutorial guide, friends, guild.
public class JobsSocialTests
{
    // What each "screen" printed: element i is the i-th screen (and the commands' output after it).
    static string[] Screens(PlayerProcess run) => run.Out.Split("\nUIRoot\n");

    const string Chat = "UIRoot/UI_ChatMain";
    const string Friends = "UIRoot/UI_FriendMain";
    const string Guild = "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#5/Btn_Check";

    static readonly string[] OpenChat = { "click UIRoot/UI_BattleMain/Btn_Chat", "frames 30", "click UIRoot/UI_BattleMain/Btn_ExpandShortChat", "frames 30" };

    static readonly string[] OpenFriends =
    {
        "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30",
        "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#6/Btn_Check", "frames 30",
    };

    [Fact]
    public void ChatSendsALineToTheRoomAndMovesToAnotherRoom()
    {
        var run = PlayerProcess.FromLobby(OpenChat.Concat(new[]
        {
            "type " + Chat + "/Con_Input/Input_Field hello-all", "click " + Chat + "/Con_Input/Btn_SendOut", "frames 30", "screen",
            "click " + Chat + "/Con_WorldChat/Btn_SelectRoom", "frames 10",
            "click " + Chat + "/Con_Rooms/Lst_PublicChannels/UI_ItemChanel#2/Btn_Selected", "frames 30", "screen",
        }).ToArray());

        Assert.Contains("CHAT say {\"cmd\":\"say\",\"content\":\"hello-all\"", run.Log);
        Assert.Contains("Txt_MyMes  \"hello-all\"", run.Out);
        Assert.Contains("\"cmd\":\"login\",\"room_id\":3", run.Log);
        Assert.Contains("POST /SyncSetting.php setting=last_chat_room_list arg_1=3 arg_2=1", run.Log);
    }

    [Fact]
    public void ChatRefusesALineWithinTheSpeakCooldown()
    {
        var run = PlayerProcess.FromLobby(OpenChat.Concat(new[]
        {
            "type " + Chat + "/Con_Input/Input_Field one", "click " + Chat + "/Con_Input/Btn_SendOut", "frames 10",
            "type " + Chat + "/Con_Input/Input_Field two", "click " + Chat + "/Con_Input/Btn_SendOut", "frames 10",
            "click " + Chat + "/Btn_Short", "frames 5", "click UIRoot/UI_BattleMain/Btn_ExpandShortChat", "frames 5", "screen",
        }).ToArray());

        Assert.Equal(1, PlayerProcess.Count(run.Log, "CHAT say"));
        Assert.Contains("Txt_SystemMess  \"speak too fast\"", run.Out);
    }

    // The stage's story comes before the boss button.
    static readonly string[] ToTheBoss =
    {
        "click Guide/Desc/KnowBtn", "frames 5", "click UIRoot/UI_BattleMain/ButtonCutscene", "frames 90",
        "click UIRoot/root_Cutscene/UI_Module_Cutscene/Btn_Next", "frames 90", "click UIRoot/root_Cutscene/UI_Module_Cutscene/Btn_Next", "frames 60",
    };

    [Fact]
    public void GuideWelcomesThenPointsAtTheBossAndCompletesEachGroup()
    {
        var run = PlayerProcess.FromLobby(new[] { "screen" }.Concat(ToTheBoss).Concat(new[] { "screen", "click UIRoot/UI_BattleMain/ButtonFightBoss", "frames 30", "screen" }).ToArray());

        var screens = Screens(run);
        Assert.Contains("\"Welcome, hero! Your warrior fights the monsters by himself.\"", screens[1]);
        Assert.Contains("POST /GuideComplete.php id=1 ", run.Log);
        Assert.Contains("\"The boss is here: tap to challenge it.\"", screens[2]);
        Assert.Contains("[click Guide/Hollow/SimulateBtn]", screens[2]);
        Assert.Contains("POST /GuideComplete.php id=2 ", run.Log);
        Assert.EndsWith("Guide", screens[3].Substring(0, screens[3].IndexOf("HealthBar")).TrimEnd());
    }

    [Fact]
    public void GuideSkipButtonComesAfterItsTimeAndSkipsTheStep()
    {
        var run = PlayerProcess.FromLobby(ToTheBoss.Concat(new[] { "screen", "frames 160", "screen", "click Guide/ForcePassBtn", "frames 5", "screen" }).ToArray());

        var screens = Screens(run);
        Assert.Contains("The boss is here", screens[1]);
        Assert.DoesNotContain("[click Guide/ForcePassBtn]", screens[1]);
        Assert.Contains("[click Guide/ForcePassBtn]", screens[2]);
        Assert.Contains("POST /GuideComplete.php id=2 ", run.Log);
        Assert.DoesNotContain("The boss is here", screens[3]);
    }

    [Fact]
    public void NextStageStartsWithTheHerosSpeechBubble()
    {
        var run = PlayerProcess.FromLobby(ToTheBoss.Concat(new[]
        {
            "click UIRoot/UI_BattleMain/ButtonFightBoss", "frames 900", "click UIRoot/UI_AwardBattle/Con_Award/Btn_NextBattle", "frames 240", "screen",
        }).ToArray());

        // balloon_config 1: the hero's line when a stage starts, over his head for two seconds.
        Assert.Contains("UI_HudText_Bubble  \"Here we go!\"", Screens(run)[1]);
    }

    [Fact]
    public void FriendsListGiftsRequestsUpToTheLimitAndDelete()
    {
        string requests = Friends + "/con_MyFriendApply/Lst_MyFriendApply/UI_ItemFriendApply/Btn_Accept";
        var run = PlayerProcess.FromLobby(OpenFriends.Concat(new[]
        {
            "click " + Friends + "/Con_MyFriend/Lst_MyFriends/UI_ItemFriend/Btn_SendGift", "frames 10", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 30",
            "click " + Friends + "/Con_MyFriend/Lst_MyFriends/UI_ItemFriend/Btn_SayHello", "frames 30", "screen",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_1", "frames 10",
            "click " + Friends + "/Con_ReceiveGifts/Lst_ReceiveGift/UI_ItemReceiveGift/Btn_GetNormalGift", "frames 30",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_4", "frames 30", "click " + requests, "frames 30", "click " + requests, "frames 30", "screen",
            "click UIRoot/UI_CheckDialog_Notify/Btn_Confirm", "frames 5",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_0", "frames 30", "screen",
            "click " + Friends + "/Con_MyFriend/Btn_Delete", "frames 10",
            "click " + Friends + "/Con_DeleteFriend/Lst_DeleteFriend/UI_ItemDeleteFriend/Tog_Select", "frames 5",
            "click " + Friends + "/Con_DeleteFriend/Btn_DeleteFriend", "frames 30", "click " + Friends + "/Con_DeleteFriend/Btn_Back", "frames 5", "screen",
        }).ToArray());

        Assert.Contains("Txt_NickName  \"Aria\"", run.Out);
        // the diamond gift's reply plays the gift effect and the requests after it go on
        Assert.Contains("POST /FriendSendGift.php friend_id=20001 gift_type=2 ", run.Log);
        Assert.Contains("POST /FriendSendGift.php friend_id=20001 gift_type=1 ", run.Log);
        Assert.Contains("\"Hellos left: 4  Gifts left: 0\"", run.Out);
        Assert.Contains("POST /FriendReceiveGift.php friend_id=20001 gift_type=1 ", run.Log);
        // Cato is accepted; Borin's request finds the list full (friend_max 2) and is not sent.
        Assert.Equal(1, PlayerProcess.Count(run.Log, "POST /FriendAccept.php"));
        Assert.Contains("POST /FriendAccept.php friends_info_id=20003 agree=1 ", run.Log);
        var screens = Screens(run);
        Assert.Contains("Txt_Des  \"Your friend list is full\"", screens[2]);
        Assert.Contains("\"Friends 2/2\"", screens[3]);
        Assert.Contains("\"Friend coins: 120\"", screens[3]);
        Assert.Contains("POST /FriendDelete.php friend_ids=20001 ", run.Log);
        Assert.Contains("\"Friends 1/2\"", screens[4]);
        Assert.DoesNotContain("Aria", screens[4]);
    }

    [Fact]
    public void FriendsSearchAndApplyBlockFromThePlayerCardAndBorrowAPet()
    {
        var run = PlayerProcess.FromLobby(OpenFriends.Concat(new[]
        {
            "click " + Friends + "/Con_MyFriend/Btn_Add", "frames 30",
            "type UIRoot/UI_AddFriend/Imput_UserNameOrId Cato", "click UIRoot/UI_AddFriend/Btn_Search", "frames 30", "screen",
            "click UIRoot/UI_AddFriend/Lst_AddFriend/UI_ItemAddFriend/Btn_AddFriend", "frames 30", "click UIRoot/UI_AddFriend/Btn_Close", "frames 5",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_3", "frames 30", "click " + Friends + "/Con_FriendShipStrengthed/Con_UnLock/Btn_Replace", "frames 30",
            "click UIRoot/UI_SelectHelpPet/Lst_PetLst/UI_ItemFriendPetInfo/Btn_Select", "frames 5", "click UIRoot/UI_SelectHelpPet/Btn_Confirm", "frames 30", "screen",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_0", "frames 30",
            "click " + Friends + "/Con_MyFriend/Lst_MyFriends/UI_ItemFriend/Con_SonFriendCharaInfo/Btn_Avatar", "frames 30",
            "click UIRoot/UI_CharaInfo_Socail_S/Obj_11/Evt_5", "frames 30", "screen",
        }).ToArray());

        var screens = Screens(run);
        Assert.Contains("POST /FriendSearch.php search_info=Cato ", run.Log);
        Assert.Contains("Txt_NickName  \"Cato\"", screens[1]);
        Assert.DoesNotContain("\"Borin\"", screens[1]);
        Assert.Contains("POST /FriendApply.php target_id=20003 ", run.Log);
        Assert.Contains("POST /FriendPetToSlot.php pet_uid=20001 ", run.Log);
        Assert.Matches("Con_PetInfo\\s+Txt_Name  \"Owl\"", screens[2]);
        Assert.Contains("POST /BlockCharacter.php character_id=20001 ", run.Log);
        Assert.Contains("Obj_10  \"Blocked\"", screens[3]);
    }

    [Fact]
    public void GuildJoinThenMembersPrayerScienceShopDonationDungeon()
    {
        var run = PlayerProcess.FromLobby(new[]
        {
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", Guild, "frames 30",
            "click UIRoot/UI_GuildNo_Main/Lst_Guild/UI_ItemGuildInfo_GuildNo_Apply/Btn_apply", "frames 30",
            "click UIRoot/UI_GuildNo_Main/Btn_Close", "frames 10", Guild, "frames 30",
            "click UIRoot/UI_GuildMain/Btn_GuildLeaguer", "frames 30", "screen",
            "click UIRoot/UI_GuildMain/Group_Func/Group_Func_0", "frames 30",
            "click UIRoot/UI_GuildFn_PrayMain/Lst_GuildPrayType/UI_ItemGuildPray_Type#2/Btn_Pray", "frames 30", "screen",
            "click UIRoot/UI_GuildMain/Group_Func/Group_Func_2", "frames 30",
            "click UIRoot/UI_GuildFn_ScienceMain/Lst_GuildScienceDetail/UI_ItemGuildScienceDetail/Btn_GuildLock", "frames 30",
            "click UIRoot/UI_GuildMain/Group_Func/Group_Func_4", "frames 30",
            "click UIRoot/UI_GuildFn_ShopMain/Obj_4/UI_ItemGuildShop/Btn_Buy", "frames 30",
            "click UIRoot/UI_GuildFn_ShopMain/Obj_4/UI_ItemGuildShop#2/Btn_Buy", "frames 1", "screen",
            "click UIRoot/UI_GuildMain/Group_Func/Group_Func_5", "frames 30",
            "click UIRoot/UI_GuildFn_PetMain/Lst_PetApplyDetail/UI_ItemGuildPetDonation_other/Btn_Donation", "frames 30", "screen",
            "click UIRoot/UI_GuildMain/Group_Func/Group_Func_3", "frames 30",
            "click UIRoot/UI_GuildFn_CopyMain/StageLst/UI_ItemGuild_CopyMainStage/Btn_Detail", "frames 30", "screen",
            "frames 150", "click UIRoot/UI_GuildMain/Group_Func/Group_Func_1", "frames 1", "screen",
        });

        var screens = Screens(run);
        Assert.Contains("POST /GuildJoin.php guild_id=1 ", run.Log);
        Assert.Contains("Txt_Name  \"Aria\"", screens[1]);
        Assert.Contains("Txt_Name  \"Hero1\"", screens[1]);
        // One prayer a day: after it the prayers are spent and every prayer button is off.
        Assert.Contains("POST /GuildPray.php type=2 ", run.Log);
        Assert.Contains("Txt_Speed_num  \"Prays left today: 0\"", screens[2]);
        Assert.DoesNotContain("Btn_Pray  [click", screens[2]);
        Assert.Contains("POST /GuildTechUnlock.php skill_id=2 ", run.Log);
        // 500 contribution buys one 300 item; the second finds 200 left and is refused.
        Assert.Equal(1, PlayerProcess.Count(run.Log, "POST /GuildShopBuy.php"));
        Assert.Contains("\"Not enough contribution\"", screens[3]);
        Assert.Contains("POST /GuildDonateSend.php request_id=1 num=1 ", run.Log);
        Assert.Contains("Txt_Percentage  \"3/10\"", screens[4]);
        Assert.Contains("UI_GuildInfo_CopyMainStageDetail", screens[5]);
        // Training waits for level 30; the new character is level 1.
        Assert.Contains("\"Guild training opens at level 30\"", screens[6]);
        Assert.DoesNotContain("GuildTrain", run.Log);
    }

    [Fact]
    public void GuildSearchFindsByNameAndCreatingNeedsTheDiamonds()
    {
        var run = PlayerProcess.FromLobby(new[]
        {
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", Guild, "frames 30",
            "type UIRoot/UI_GuildNo_Main/Ipt_Search Wolves", "click UIRoot/UI_GuildNo_Main/Btn_Search", "frames 30", "screen",
            "click UIRoot/UI_GuildInfo_SearchResult/Btn_Close", "frames 5",
            "click UIRoot/UI_GuildNo_Main/Btn_Create", "frames 10",
            "type UIRoot/UI_GuildNo_Create/Ipt_Naming Owls", "click UIRoot/UI_GuildNo_Create/Btn_Create", "frames 5", "screen",
        });

        var screens = Screens(run);
        Assert.Contains("POST /GuildSearch.php keyword=Wolves ", run.Log);
        string result = screens[1].Substring(screens[1].IndexOf("UI_GuildInfo_SearchResult"));
        Assert.Contains("Text_name  \"Wolves\"", result);
        Assert.DoesNotContain("\"Dragons\"", result);
        // 200 diamonds create a guild; the new character has 100.
        Assert.Contains("Txt_Des  \"Not enough diamonds\"", screens[2]);
        Assert.DoesNotContain("GuildCreate", run.Log);
    }
}
