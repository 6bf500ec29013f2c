/*
 * Drives the player binary through the lobby's social features. Each test feeds a scripted command
 * list to PlayerProcess, then checks two things: the requests and chat records in Log, and the
 * text dumps that each "screen" command printed to Out. The shared arrays open the chat or the
 * friends panel, or take a fresh character through the stage story to the boss button. Tests join
 * these arrays with their own steps in order, because each click targets a panel that the earlier
 * commands left open. The "frames N" steps wait between clicks so panels and server replies can
 * arrive before the next command or dump.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The social jobs as the player runs them from the lobby: chat, the tutorial guide, friends, guild.
public class JobsSocialTests
{
    // What each "screen" printed: element i is the i-th screen (and the commands' output after it).
    static string[] Screens(PlayerProcess run) => run.Out.Split("\nUIRoot\n");

    /// <summary>
    /// A path prefix, not a command: tests add a child path to it and put "type" or "click" in
    /// front.
    /// </summary>
    const string Chat = "UIRoot/UI_ChatMain";
    /// <summary>
    /// Also only a path prefix for the friends panel; OpenFriends is what actually opens that
    /// panel.
    /// </summary>
    const string Friends = "UIRoot/UI_FriendMain";
    /// <summary>
    /// Unlike Chat and Friends, this is a whole click command used directly as a step. With no
    /// guild it leads to UI_GuildNo_Main; once the player has joined, the later clicks go to
    /// UI_GuildMain.
    /// </summary>
    const string Guild = "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#5/Btn_Check";

    /// <summary>
    /// Opens the chat from the battle HUD, then expands it to the full panel, with 30 frames after
    /// each click before the next one targets it.
    /// </summary>
    static readonly string[] OpenChat = { "click UIRoot/UI_BattleMain/Btn_Chat", "frames 30", "click UIRoot/UI_BattleMain/Btn_ExpandShortChat", "frames 30" };

    /// <summary>
    /// Clicks tab 0 of the bottom menu, then the title item marked #6. The panel this leaves open
    /// must be the friends panel, since the tests click paths under Friends straight after it.
    /// </summary>
    static readonly string[] OpenFriends =
    {
        "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30",
        "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#6/Btn_Check", "frames 30",
    };

    [Fact]
    public void ChatSendsALineToTheRoomAndMovesToAnotherRoom()
    {
        // Sends one line and dumps the screen. Then it opens the room picker, picks the
        // public-channel item marked #2, and dumps again.
        var run = PlayerProcess.FromLobby(OpenChat.Concat(new[]
        {
            "type " + Chat + "/Con_Input/Input_Field hello-all", "click " + Chat + "/Con_Input/Btn_SendOut", "frames 30", "screen",
            "click " + Chat + "/Con_WorldChat/Btn_SelectRoom", "frames 10",
            "click " + Chat + "/Con_Rooms/Lst_PublicChannels/UI_ItemChanel#2/Btn_Selected", "frames 30", "screen",
        }).ToArray());

        // Only the start of the chat record's JSON, through the content field, is checked, so more
        // fields may follow it.
        Assert.Contains("CHAT say {\"cmd\":\"say\",\"content\":\"hello-all\"", run.Log);
        // This is checked against the whole of Out, so the own-message line may appear in either
        // dump.
        Assert.Contains("Txt_MyMes  \"hello-all\"", run.Out);
        // Picking the #2 item must make the client log in to room 3. The setting sync asserted
        // next stores 3 as arg_1 of the chat-room setting.
        Assert.Contains("\"cmd\":\"login\",\"room_id\":3", run.Log);
        Assert.Contains("POST /SyncSetting.php setting=last_chat_room_list arg_1=3 arg_2=1", run.Log);
    }

    [Fact]
    public void ChatRefusesALineWithinTheSpeakCooldown()
    {
        // Two lines are sent only 10 frames apart. The chat is then collapsed with Btn_Short and
        // expanded again before the single dump.
        var run = PlayerProcess.FromLobby(OpenChat.Concat(new[]
        {
            "type " + Chat + "/Con_Input/Input_Field one", "click " + Chat + "/Con_Input/Btn_SendOut", "frames 10",
            "type " + Chat + "/Con_Input/Input_Field two", "click " + Chat + "/Con_Input/Btn_SendOut", "frames 10",
            "click " + Chat + "/Btn_Short", "frames 5", "click UIRoot/UI_BattleMain/Btn_ExpandShortChat", "frames 5", "screen",
        }).ToArray());

        // Count escapes its pattern, so this is a literal count of chat records: only the first
        // line reached the server.
        Assert.Equal(1, PlayerProcess.Count(run.Log, "CHAT say"));
        // The refusal appears as a system message inside the chat, not as a dialog.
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
        // The first dump comes right after the lobby, the second after the story steps of
        // ToTheBoss, and the third 30 frames after the boss button is clicked.
        var run = PlayerProcess.FromLobby(new[] { "screen" }.Concat(ToTheBoss).Concat(new[] { "screen", "click UIRoot/UI_BattleMain/ButtonFightBoss", "frames 30", "screen" }).ToArray());

        // Element 0 is what was printed before the first dump, so screens[1] is the first dump.
        var screens = Screens(run);
        Assert.Contains("\"Welcome, hero! Your warrior fights the monsters by himself.\"", screens[1]);
        // Group 1 is reported complete; KnowBtn, the first step of ToTheBoss, is the only action
        // taken on the welcome.
        Assert.Contains("POST /GuideComplete.php id=1 ", run.Log);
        Assert.Contains("\"The boss is here: tap to challenge it.\"", screens[2]);
        // The boss step offers a simulated click through the guide's hollow mask, which is printed
        // as a bracketed click entry.
        Assert.Contains("[click Guide/Hollow/SimulateBtn]", screens[2]);
        Assert.Contains("POST /GuideComplete.php id=2 ", run.Log);
        // The text of the third dump before its first HealthBar must end with the Guide entry, so
        // nothing is printed under Guide once the fight starts. If HealthBar is missing, IndexOf
        // returns -1 and Substring throws, which fails the test.
        Assert.EndsWith("Guide", screens[3].Substring(0, screens[3].IndexOf("HealthBar")).TrimEnd());
    }

    [Fact]
    public void GuideOnASecondCharacterAfterTheSkipPromptIsCancelledWelcomesOnce()
    {
        // a second character (its slot opens at level 50) gets the skip-all prompt; Cancel starts the welcome
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "type #0 set player level 50", "button Enter", "frames 30", "click UIRoot/UI_WebView/Btn_Close", "frames 10",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_3", "frames 30",
            "click UIRoot/UI_Setting/Btn_signout", "frames 300", "click UIRoot/UI_LoginMain/Btn_LoginByAnonymous", "frames 200",
            "click UIRoot/UI_Login_Chara_Select/Lst_Chara/UI_ItemCharaSlot#2/Evt_1", "frames 100",
            "type UIRoot/UI_Login_Chara_Create/Ipt_Naming Hero2", "click UIRoot/UI_Login_Chara_Create/Btn_FinishRegister", "frames 600",
            "click UIRoot/UI_WebView/Btn_Close", "frames 10", "click UIRoot/UI_CheckDialog_Notify/Btn_Cancel", "frames 30", "screen",
            "click Guide/Desc/KnowBtn", "frames 30", "screen",
        }).ToArray());

        // Only two dumps are taken, so screens holds three elements: the opening output and the
        // two dumps.
        var screens = Screens(run);
        Assert.Contains("Welcome, hero!", screens[1]);
        // After KnowBtn the welcome is gone from the second dump.
        Assert.DoesNotContain("Welcome, hero!", screens[2]);
        // The run spans both characters, and exactly one completion post for group 1 appears over
        // all of it.
        Assert.Equal(1, PlayerProcess.Count(run.Log, "POST /GuideComplete.php id=1 "));
    }

    [Fact]
    public void GuideSkipButtonComesAfterItsTimeAndSkipsTheStep()
    {
        // Dumps right after the story, again 160 frames later, and a third time 5 frames after the
        // skip button is clicked.
        var run = PlayerProcess.FromLobby(ToTheBoss.Concat(new[] { "screen", "frames 160", "screen", "click Guide/ForcePassBtn", "frames 5", "screen" }).ToArray());

        var screens = Screens(run);
        Assert.Contains("The boss is here", screens[1]);
        // The skip button is not offered when the boss step first shows; the next assertion needs
        // it within the following 160 frames.
        Assert.DoesNotContain("[click Guide/ForcePassBtn]", screens[1]);
        Assert.Contains("[click Guide/ForcePassBtn]", screens[2]);
        // Skipping reports group 2 complete, the same post the simulated click produces in the
        // guide test above.
        Assert.Contains("POST /GuideComplete.php id=2 ", run.Log);
        // The boss pointer is gone from the dump taken after the skip.
        Assert.DoesNotContain("The boss is here", screens[3]);
    }

    [Fact]
    public void NextStageStartsWithTheHerosSpeechBubble()
    {
        // Fights the boss for 900 frames, goes on from the award panel, and dumps 240 frames into
        // the next stage.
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
        // This is the first item of the request list. Clicking the same path twice accepts the
        // first request, then tries whichever request has moved up into first place.
        string requests = Friends + "/con_MyFriendApply/Lst_MyFriendApply/UI_ItemFriendApply/Btn_Accept";
        // the friends' help income has no button on screen (tab 2 shows nothing): the protocol panel sends it
        var run = PlayerProcess.PlayWith("--with ProtocolTest", PlayerProcess.ToLobby.Concat(OpenFriends).Concat(new[]
        {
            "click " + Friends + "/Con_MyFriend/Lst_MyFriends/UI_ItemFriend/Btn_SendGift", "frames 10", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 30",
            "click " + Friends + "/Con_MyFriend/Lst_MyFriends/UI_ItemFriend/Btn_SayHello", "frames 30", "screen",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_1", "frames 10",
            "click " + Friends + "/Con_ReceiveGifts/Lst_ReceiveGift/UI_ItemReceiveGift/Btn_GetNormalGift", "frames 30",
            "button utility.FriendReceiveAssistIncome", "frames 30", "button utility.FriendReceiveAssistIncome", "frames 30", "screen",
            "click UIRoot/UI_CheckDialog_Notify/Btn_Confirm", "frames 5",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_4", "frames 30", "click " + requests, "frames 30", "click " + requests, "frames 30", "screen",
            "click UIRoot/UI_CheckDialog_Notify/Btn_Confirm", "frames 5",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_0", "frames 30", "screen",
            "click " + Friends + "/Con_MyFriend/Btn_Delete", "frames 10",
            "click " + Friends + "/Con_DeleteFriend/Lst_DeleteFriend/UI_ItemDeleteFriend/Tog_Select", "frames 5",
            "click " + Friends + "/Con_DeleteFriend/Btn_DeleteFriend", "frames 30", "click " + Friends + "/Con_DeleteFriend/Btn_Back", "frames 5", "screen",
            "click " + Friends + "/Btn_Close", "frames 10", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle/Btn_Check", "frames 30", "screen",
        }).ToArray());

        // Six dumps, in order: after the gift and hello, after the help income, after the two
        // accepts, on tab 0, after the delete, and on the screen opened from the title item that
        // has no # suffix.
        var screens = Screens(run);
        // Checked on Out as a whole: Aria is listed before any change is made.
        Assert.Contains("Txt_NickName  \"Aria\"", run.Out);
        // the diamond gift's reply plays the gift effect and the requests after it go on
        Assert.Contains("POST /FriendSendGift.php friend_id=20001 gift_type=2 ", run.Log);
        Assert.Contains("POST /FriendSendGift.php friend_id=20001 gift_type=1 ", run.Log);
        // a diamond gift and a hello: friend_gift_setting's 50 and 10 friendship (6000 before), and the day's "Send a gift" mission done
        Assert.Contains("Txt_Friendness  \"6060\"", screens[1]);
        // Read from Out, so it can come from any dump; these are the counts left after one hello
        // and one gift.
        Assert.Contains("\"Hellos left: 4  Gifts left: 0\"", run.Out);
        // The regex needs the mission's name, icon, task icon and progress in this order, with
        // only whitespace between them, in the last dump.
        Assert.Matches("Txt_MissionTxt  \"Send a gift\"\\s+Img_Icon  <currency_1>\\s+Img_TaskIcon  <task_1003>\\s+Txt_Progress  \"1/1\"", screens[6]);
        Assert.Contains("POST /FriendReceiveGift.php friend_id=20001 gift_type=1 ", run.Log);
        // the help income is friend_setting's 10 coins for Aria's help, once: 50 + 50 (diamond gift) + 10 (hello) + 10 (gift taken) + 10
        Assert.Equal(2, PlayerProcess.Count(run.Log, "POST /FriendReceiveAssistIncome.php friends_help_info_id=0 "));
        // The second press's reply appears in the dump taken after the two presses.
        Assert.Contains("Txt_Des  \"No help income to take.\"", screens[2]);
        // Cato is accepted; Borin's request finds the list full (friend_max 2) and is not sent.
        Assert.Equal(1, PlayerProcess.Count(run.Log, "POST /FriendAccept.php"));
        // The accepted request is 20003, the id the search test applies to as Cato.
        Assert.Contains("POST /FriendAccept.php friends_info_id=20003 agree=1 ", run.Log);
        // The full-list message is in the dump taken after the two accept clicks.
        Assert.Contains("Txt_Des  \"Your friend list is full\"", screens[3]);
        // After the accept, the list holds two friends out of two.
        Assert.Contains("\"Friends 2/2\"", screens[4]);
        Assert.Contains("\"Friend coins: 130\"", screens[4]);
        // The delete sends the ids ticked in the delete list; only Aria's item was ticked.
        Assert.Contains("POST /FriendDelete.php friend_ids=20001 ", run.Log);
        // Deleting frees one place again.
        Assert.Contains("\"Friends 1/2\"", screens[5]);
        // Aria's name is absent from the whole fifth dump.
        Assert.DoesNotContain("Aria", screens[5]);
    }

    [Fact]
    public void FriendsSearchAndApplyBlockFromThePlayerCardAndBorrowAPet()
    {
        // Path prefix of the friendship-strength tab, reached through tab 3. PlayAt sets the
        // server clock through the environment for this run alone.
        const string Strength = Friends + "/Con_FriendShipStrengthed";
        // at noon: the buff taken today (from 05:00, as the client counts it) leaves no button
        var run = PlayerProcess.PlayAt("2026-12-16 12:00:00", "", PlayerProcess.ToLobby.Concat(OpenFriends).Concat(new[]
        {
            "click " + Friends + "/Con_MyFriend/Btn_Add", "frames 30",
            "type UIRoot/UI_AddFriend/Imput_UserNameOrId cato", "click UIRoot/UI_AddFriend/Btn_Search", "frames 30", "screen",
            "click UIRoot/UI_AddFriend/Lst_AddFriend/UI_ItemAddFriend/Btn_AddFriend", "frames 30",
            "type UIRoot/UI_AddFriend/Imput_UserNameOrId 20002", "click UIRoot/UI_AddFriend/Btn_Search", "frames 30", "screen", "click UIRoot/UI_AddFriend/Btn_Close", "frames 5",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_3", "frames 30", "click " + Strength + "/Lst_FriendshipStrengthened/UI_ItemFriendStrength/Btn_HightStrengthBuf", "frames 30",
            "click " + Strength + "/Con_UnLock/Btn_Replace", "frames 30",
            "click UIRoot/UI_SelectHelpPet/Lst_PetLst/UI_ItemFriendPetInfo/Btn_Select", "frames 5", "click UIRoot/UI_SelectHelpPet/Btn_Confirm", "frames 30", "screen",
            "click " + Friends + "/Tabs_Menu/Tabs_Menu_0", "frames 30",
            "click " + Friends + "/Con_MyFriend/Lst_MyFriends/UI_ItemFriend/Con_SonFriendCharaInfo/Btn_Avatar", "frames 30",
            "click UIRoot/UI_CharaInfo_Socail_S/Obj_11/Evt_5", "frames 30", "screen",
        }).ToArray());

        // Four dumps: the name search, the id search, the strength tab after the pet is chosen,
        // and the player card after its block entry.
        var screens = Screens(run);
        // the field takes a name in any case, or an id
        Assert.Contains("POST /FriendSearch.php search_info=cato ", run.Log);
        // The lowercase search "cato" lists Cato.
        Assert.Contains("Txt_NickName  \"Cato\"", screens[1]);
        // The name search lists Cato and not Borin.
        Assert.DoesNotContain("\"Borin\"", screens[1]);
        // Applying to the single search result sends Cato's id, 20003.
        Assert.Contains("POST /FriendApply.php target_id=20003 ", run.Log);
        // Searching by the id 20002 finds Borin.
        Assert.Contains("Txt_NickName  \"Borin\"", screens[2]);
        // The id search lists Borin without Cato.
        Assert.DoesNotContain("\"Cato\"", screens[2]);
        // Aria's friendship (6000, from lv2 3000) gives the diamond friendship buff, once today
        Assert.Contains("POST /FriendReceiveBuff.php friend_id=20001 ", run.Log);
        Assert.Contains("Txt_HightStrengthBuf  \"Diamond friendship\"", screens[3]);
        // Once the buff is taken, its button is gone from the dump while its label stays.
        Assert.DoesNotContain("Btn_HightStrengthBuf", screens[3]);
        // the pet chosen first in Aria's list (her Turtle, level 8, before her Owl) is the one lent
        Assert.Contains("POST /FriendPetToSlot.php pet_uid=20011 ", run.Log);
        // The lent pet's name follows Con_PetInfo with only whitespace between them.
        Assert.Matches("Con_PetInfo\\s+Txt_Name  \"Turtle\"", screens[3]);
        // The card's entry Obj_11/Evt_5 blocks the friend, sending the friend's character id.
        Assert.Contains("POST /BlockCharacter.php character_id=20001 ", run.Log);
        // After the block, the card's Obj_10 entry reads Blocked.
        Assert.Contains("Obj_10  \"Blocked\"", screens[4]);
    }

    [Fact]
    public void GuildJoinThenMembersPrayerScienceShopDonationDungeon()
    {
        // Joins the first listed guild and reopens the guild screen, which is now the hall. It
        // then visits the members, prayer, science, shop, donation, dungeon and training panels,
        // dumping after most of them.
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
            "click UIRoot/UI_GuildMain/Group_Func/Group_Func_3", "frames 30", "click UIRoot/UI_GuildFn_CopyMain/Btn_Add", "frames 5",
            "click UIRoot/UI_SelectBuyCount/Btn_Buy", "frames 5", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 60",
            "click UIRoot/UI_GuildFn_CopyMain/StageLst/UI_ItemGuild_CopyMainStage/Btn_Detail", "frames 30", "screen",
            "frames 150", "click UIRoot/UI_GuildMain/Group_Func/Group_Func_1", "frames 1", "screen",
        });

        // Six dumps in the order of the visits. screens[3] is taken only one frame after the
        // second shop click, so the refusal must already be showing.
        var screens = Screens(run);
        // Joining the first listed guild sends id 1.
        Assert.Contains("POST /GuildJoin.php guild_id=1 ", run.Log);
        Assert.Contains("Txt_Name  \"Aria\"", screens[1]);
        Assert.Contains("Txt_Name  \"Hero1\"", screens[1]);
        // Two of 30 places are filled after the join: Aria and the new Hero1.
        Assert.Contains("Text_leaguer_num  \"Members 2/30\"", screens[1]);
        // each hall button opens the panel its label names
        Assert.Contains("Group_Func_0  \"Prayer\"", screens[1]);
        Assert.Contains("Group_Func_4  \"Fortune shop\"", screens[1]);
        // One prayer a day: after it the prayers are spent and every prayer button is off. guild_pray_config 2 gives
        // the guild 20 progress (20 before) and 100 funds (1000 before), the member 20 contribution.
        Assert.Contains("POST /GuildPray.php type=2 ", run.Log);
        // After one prayer, the prayers left today read 0.
        Assert.Contains("Txt_Speed_num  \"Prays left today: 0\"", screens[2]);
        // No prayer button in the dump carries a click mark.
        Assert.DoesNotContain("Btn_Pray  [click", screens[2]);
        // The 20 progress before, plus the prayer's 20, gives 40.
        Assert.Contains("Txt_Surplus_num  \"Prayer progress 40\"", screens[2]);
        // The 1000 funds before, plus the prayer's 100, give 1100.
        Assert.Contains("Text_money  \"Funds 1100\"", screens[2]);
        // the tech's 500 come from the guild's funds
        Assert.Contains("POST /GuildTechUnlock.php skill_id=2 ", run.Log);
        // 1100 funds minus the tech's 500 leave 600.
        Assert.Contains("Txt_money  \"600\"", screens[3]);
        // The 20 contribution buy the 20 item; the 30 one is refused.
        Assert.Equal(1, PlayerProcess.Count(run.Log, "POST /GuildShopBuy.php"));
        // The first purchase spends the prayer's 20 contribution down to 0.
        Assert.Contains("Obj_2  \"0\"", screens[3]);
        // The second item costs 30 against the 0 left, so it is refused with no second post.
        Assert.Contains("\"Not enough contribution\"", screens[3]);
        // a shard given: the request's count, the guild's 10 funds (guild_donate_config)
        Assert.Contains("POST /GuildDonateSend.php request_id=1 num=1 ", run.Log);
        // The other member's request shows 3 of 10 after this shard.
        Assert.Contains("Txt_Percentage  \"3/10\"", screens[4]);
        Assert.Contains("Txt_Donation  \"Donated 1/5\"", screens[4]);
        // 600 funds plus the donation's 10 give 610.
        Assert.Contains("Text_money  \"Funds 610\"", screens[4]);
        // the dungeon shows the Dragons' own progress (30 of stage 601001's 10000)
        Assert.Contains("Txt_Percentage  \"0.3%\"", screens[5]);
        // The stage detail panel is open in the same dump.
        Assert.Contains("UI_GuildInfo_CopyMainStageDetail", screens[5]);
        // an attempt bought for the 10 diamonds of dailycost_config's first dungeon row (60 left after the prayer's 40)
        Assert.Contains("POST /BuyDailyLimit.php module=1212 num=1 ", run.Log);
        // Only the start of the text, 4/3, is checked; whatever follows it is not.
        Assert.Contains("Txt_Surplus_num  \"Attempts left 4/3", screens[5]);
        // Money lists gold then diamonds for each dump, so index 9 is the diamonds in the fifth
        // dump, the dungeon one: 100 - 40 (prayer) - 10 (attempt) = 50.
        Assert.Equal(50, run.Money()[9]);
        // Training waits for level 30; the new character is level 1.
        Assert.Contains("\"Guild training opens at level 30\"", screens[6]);
        // No training request of any kind appears in the log.
        Assert.DoesNotContain("GuildTrain", run.Log);
    }

    [Fact]
    public void GuildSearchFindsByNameAndCreatingNeedsTheDiamonds()
    {
        // Searches for the name Wolves, dumps the result, closes it, then tries to create Owls
        // with only the starting diamonds.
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
        // Narrows the first dump to the text from the search-result panel onward. If the panel is
        // missing, IndexOf gives -1 and Substring throws.
        string result = screens[1].Substring(screens[1].IndexOf("UI_GuildInfo_SearchResult"));
        Assert.Contains("Text_name  \"Wolves\"", result);
        Assert.Contains("Txt_LeaderName  \"Leader Cato\"", result);
        // Dragons, the guild the join test ends up in, is not part of the result.
        Assert.DoesNotContain("\"Dragons\"", result);
        // 200 diamonds create a guild; the new character has 100.
        Assert.Contains("Txt_Des  \"Not enough diamonds\"", screens[2]);
        // The refusal happens before any request: no create call is logged.
        Assert.DoesNotContain("GuildCreate", run.Log);
    }

    [Fact]
    public void GuildCreatedForTheDiamondsIsLedByThePlayer()
    {
        // the console gives the 200 diamonds (guild_setting's create_guild_money) a player earns by play
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "type #0 add item 2,200", "button Enter", "frames 30",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", Guild, "frames 30", "click UIRoot/UI_GuildNo_Main/Btn_Create", "frames 10",
            "type UIRoot/UI_GuildNo_Create/Ipt_Naming dragons", "click UIRoot/UI_GuildNo_Create/Btn_Create", "frames 5",
            "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 30", "screen", "click UIRoot/UI_CheckDialog_Notify/Btn_Confirm", "frames 5",
            "type UIRoot/UI_GuildNo_Create/Ipt_Naming Ravens", "click UIRoot/UI_GuildNo_Create/Btn_Create", "frames 5",
            "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 60", "click UIRoot/UI_GuildMain/Btn_GuildLeaguer", "frames 30", "screen",
        }).ToArray());

        // Two dumps: after the lowercase name is refused, and on the members panel of the new
        // guild.
        var screens = Screens(run);
        // a guild's name is taken in any case, and nothing is paid
        Assert.Contains("Txt_Des  \"This guild name is taken.\"", screens[1]);
        Assert.Contains("POST /GuildCreate.php name=Ravens ", run.Log);
        // The diamonds left are 100 at the start plus the console's 200, less one 200 payment,
        // giving 100, so the refused name cost nothing.
        Assert.Contains("Txt_Num  \"100\"", screens[2]);
        Assert.Contains("Text_name  \"Ravens\"", screens[2]);
        Assert.Contains("Txt_LeaderName  \"Leader Hero1\"", screens[2]);
        // A new guild has its creator as its only member.
        Assert.Contains("Text_leaguer_num  \"Members 1/30\"", screens[2]);
        // the leader's members panel opens with the leader's own buttons
        Assert.Contains("Txt_MemberNum_Info  \"1/30\"", screens[2]);
        Assert.Contains("Btn_Jump_MemberApply", screens[2]);
    }

    [Fact]
    public void GuildShardsAreAskedForOnceAtATime()
    {
        // Path of the shard picker that Btn_LaunchDonation opens.
        const string Select = "UIRoot/UI_GuildPetInfo_ApplySelect";
        // Joins the first guild and opens the donation panel. It asks for the picker's item #2,
        // views the detail of its own request, then asks again with the first item.
        var run = PlayerProcess.FromLobby(new[]
        {
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", Guild, "frames 30",
            "click UIRoot/UI_GuildNo_Main/Lst_Guild/UI_ItemGuildInfo_GuildNo_Apply/Btn_apply", "frames 30",
            "click UIRoot/UI_GuildNo_Main/Btn_Close", "frames 10", Guild, "frames 30", "click UIRoot/UI_GuildMain/Group_Func/Group_Func_5", "frames 30",
            "click UIRoot/UI_GuildFn_PetMain/Btn_LaunchDonation", "frames 30", "screen",
            "click " + Select + "/Lst_PetApplySelect/UI_GuildPetInfo_ItemApplySelect#2/Tog_Select", "frames 5", "click " + Select + "/Btn_Confirm", "frames 30", "screen",
            "click UIRoot/UI_GuildFn_PetMain/Img_ComApply/PetSonItem/Btn_Detail", "frames 30", "screen", "click UIRoot/UI_GuildPetInfo_DonationDetail/Btn_Close", "frames 10",
            "click UIRoot/UI_GuildFn_PetMain/Btn_LaunchDonation", "frames 30",
            "click " + Select + "/Lst_PetApplySelect/UI_GuildPetInfo_ItemApplySelect/Tog_Select", "frames 5", "click " + Select + "/Btn_Confirm", "frames 30", "screen",
        });

        // Four dumps: the picker, the board after the first request, the request detail, and the
        // result of the second try.
        var screens = Screens(run);
        // the shards held (12 fox, 20 owl) that guild_donate_config lets a player ask for
        Assert.Matches("Txt_Name  \"Owl shard\"\\s+Txt_Num  \"20\"", screens[1]);
        // The picker lists both shards with the counts held; their order is not checked.
        Assert.Matches("Txt_Name  \"Fox shard\"\\s+Txt_Num  \"12\"", screens[1]);
        // a shard icon, in the picker and on the donation board, has no item buttons (a shop good's, a jewel's, the bag's)
        Assert.DoesNotContain("SomItem_Pet/Btn_", screens[1] + screens[2]);
        // The #2 picker item sends shard 500101.
        Assert.Contains("POST /GuildDonateRequest.php pet_piece_id=500101 ", run.Log);
        // The board's own request starts at 0 of 10; the [\s\S]* lets any text, newlines included,
        // stand between the two.
        Assert.Matches("PetSonItem[\\s\\S]*Txt_Percentage  \"0/10\"", screens[2]);
        // The second try is still posted, and the last dump must show it refused.
        Assert.Contains("POST /GuildDonateRequest.php pet_piece_id=500102 ", run.Log);
        // the own request's detail shows the shard asked for, with no item buttons either
        Assert.Matches("UI_GuildPetInfo_DonationDetail[\\s\\S]*Txt_Percentage  \"0/10\"", screens[3]);
        // The detail view shows no item buttons under its shard icon.
        Assert.DoesNotContain("SonItem_Pet/Btn_", screens[3]);
        // Neither the game nor the server logs an exception during the whole run.
        Assert.DoesNotContain("[Exception]", run.Log);
        // The refusal of the second request appears in the last dump.
        Assert.Contains("Txt_Des  \"You have asked for shards already.\"", screens[4]);
    }
}
