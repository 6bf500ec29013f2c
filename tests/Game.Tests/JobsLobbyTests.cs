using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.Headless;
using WelriLix.Business.UI;
using Xunit;

/// <summary>The lobby's jobs played from the start, as a person types them.</summary>
public class JobsLobbyTests
{
    const string MajorTab = "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0";

    [Fact]
    public void LobbyMajorTabShowsTheTownMenusAndOneOpensItsScreen()
    {
        var run = PlayerProcess.FromLobby("key Escape", "frames 30", "screen", MajorTab, "frames 30", "screen",
            "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#8/Btn_Check", "frames 30", "screen", "key Escape", "frames 30", "screen");

        // The back key closes the server notice that entering the lobby opens, not the battle HUD beneath it.
        int at = run.Out.IndexOf("\nUIRoot");
        string first = run.Out.Substring(at, run.Out.IndexOf("clicked", at) - at);
        Assert.DoesNotContain("UI_WebView", first);
        Assert.Contains("UI_BattleMain", first);
        Assert.Contains("UI_MajorMain", run.Out);
        Assert.Contains("Txt_MenuName  \"Mail\"", run.Out);
        Assert.Contains("Txt_Num  \"100\"", run.Out);
        Assert.Contains("UI_MailMain", run.Out);
        Assert.Contains("POST /GetAllEmail.php start=0 count=20", run.Log);
        // The back key closes the mail screen, the topmost.
        string last = run.Out.Substring(run.Out.LastIndexOf("\nUIRoot"));
        Assert.DoesNotContain("UI_MailMain", last);
        Assert.Contains("UI_MajorMain", last);
    }

    [Fact]
    public void SigningOutFromTheSettingsLeavesTheLoginScreenAlone()
    {
        var run = PlayerProcess.FromLobby("click UIRoot/UI_WebView/Btn_Close", "frames 10", MajorTab, "frames 30",
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_3", "frames 30", "click UIRoot/UI_Setting/Btn_signout", "frames 300", "screen",
            "click UIRoot/UI_LoginMain/Btn_LoginByAnonymous", "frames 200", "click UIRoot/UI_Login_Chara_Select/Btn_EnterGame", "frames 600",
            "click UIRoot/UI_WebView/Btn_Close", "frames 10", MajorTab, "frames 30", "screen");

        string[] screens = run.Out.Split("\nUIRoot");
        string login = screens[^2];
        Assert.Contains("UI_LoginMain", login);
        Assert.DoesNotContain("UI_MajorMain", login);
        Assert.DoesNotContain("UI_Setting", login);
        Assert.DoesNotContain("Welcome, hero!", login);
        // The town's titles, moved under UIHudText, close with the bottom menu: none over the login screen, nine in the town again.
        Assert.DoesNotContain("UI_Item_MajorMainTitle", login);
        Assert.Equal(9, PlayerProcess.Count(screens[^1], "UI_Item_MajorMainTitle\n"));
    }

    [Fact]
    public void StageMapShowsTheStageAndIdleSettingsSaveTheirToggles()
    {
        var run = PlayerProcess.FromLobby("click UIRoot/UI_BattleMain/SonGeneral_ComnLeft/Btn_PVE", "frames 30",
            "click UIRoot/UI_PVEMain/Lst_Chapter/UI_ItemPVECharpter/Lst_StageChapter1/UI_ItemStageInfo/Btn_Level", "frames 30", "screen",
            "click UIRoot/UI_LevelInfo/Btn_Close", "click UIRoot/UI_PVEMain/Btn_Close", "frames 5",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_2", "frames 5",
            "click UIRoot/UI_BattleMain/SonGeneral_ComnLeft/Btn_OnHookSetting", "frames 5",
            "click UIRoot/UI_OnHookSetting/Tog_Green", "frames 5");

        Assert.Contains("Txt_CurrentStage  \"Current stage: Forest 1\"", run.Out);
        // The running stage's name labels only its own entry: the chapter's boss stage keeps its name.
        Assert.Contains("Txt_LevelName  \"Forest 5\"", run.Out);
        Assert.Contains("Txt_BossName  \"Forest 1 boss\"", run.Out);
        Assert.Contains("Btn_Sweep  \"Challenge boss\"", run.Out);
        // Only the toggled quality changes: green is now sold, the others keep being kept.
        Assert.Contains("POST /SyncSetting.php setting=sell_rare arg_1=0 arg_2=1 arg_3=0 arg_4=0 arg_5=0", run.Log);
    }

    [Fact]
    public void BeatenBossesPayTheirRewardsThenTheChapterRewardAndTheSweepArePaidToo()
    {
        const string Boss = "click UIRoot/UI_BattleMain/ButtonFightBoss", Next = "click UIRoot/UI_AwardBattle/Con_Award/Btn_NextBattle";
        const string Cutscene = "click UIRoot/root_Cutscene/UI_Module_Cutscene/Btn_Next";
        var run = PlayerProcess.FromLobby("frames 30", "click UIRoot/UI_BattleMain/ButtonCutscene", "frames 90", Cutscene, "frames 90", Cutscene, "frames 60",
            Boss, "frames 900", "screen", Next, "frames 300", Boss, "frames 900", Next, "frames 100",
            // stages 1 and 2 beaten: the first chapter's three stories are unlocked, and its reward
            MajorTab, "frames 30", "click UIRoot/UI_MajorMain/Btn_Story", "frames 30",
            "click UIRoot/UI_StoryMain/Con_Chapters/SonItem_Chapter_0/Btn_GetReward", "frames 30", "screen",
            "click UIRoot/UI_AwardBattle/Btn_Close", "click UIRoot/UI_StoryMain/Btn_Close", "frames 5",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_2", "frames 5",
            "click UIRoot/UI_BattleMain/SonGeneral_ComnLeft/Btn_PVE", "frames 30",
            "click UIRoot/UI_PVEMain/Lst_Chapter/UI_ItemPVECharpter/Lst_StageChapter1/UI_ItemStageInfo/Btn_Level", "frames 30",
            "click UIRoot/UI_LevelInfo/Btn_Sweep", "frames 30", "click UIRoot/UI_SelectSweepNum/Btn_Add", "frames 5",
            "click UIRoot/UI_SelectSweepNum/Btn_Sweep", "frames 30", "screen");

        // The first boss (boss_config 1001) pays its 50 gold and its loot: the weapon, and 1 to 2 iron ore.
        string boss = run.Out.Substring(0, run.Out.IndexOf("clicked UIRoot/UI_AwardBattle"));
        Assert.Contains("Txt_NameNCount  \"Gold / x50\"", boss);
        Assert.Contains("Txt_NameNCount  \"Warrior Weapon + / x1\"", boss);
        Assert.Matches("Txt_NameNCount  \"Iron ore / x[12]\"", boss);
        Assert.Contains("POST /StoryChapterComplete.php id=1", run.Log);
        Assert.Contains("Txt_NameNCount  \"Diamond / x20\"", run.Out);
        // Two sweeps of stage 1 take two of the three tickets and pay its boss twice.
        Assert.Contains("POST /FarmBoss.php stage_id=101001 times=2", run.Log);
        string sweep = run.Out.Substring(run.Out.LastIndexOf("clicked UIRoot/UI_SelectSweepNum"));
        Assert.Contains("Txt_NameNCount  \"Gold / x100\"", sweep);
        Assert.Contains("Txt_NameNCount  \"Warrior Weapon + / x2\"", sweep);
        Assert.Contains("Txt_SweepNum  \"1\"", sweep);
    }

    [Fact]
    public void QuickBattleShowsTheOfflineIncome()
    {
        const string Open = "click UIRoot/UI_BattleMain/SonGeneral_ComnLeft/Btn_QuickBattle";
        var run = PlayerProcess.FromLobby(Open, "frames 10", "screen", "click UIRoot/UI_QuickBattle/Btn_QuickBattle", "frames 150", "screen",
            "click UIRoot/UI_AwardOffLine/Btn_MakeSure", Open, "frames 10", "screen",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle/Btn_Check", "frames 30", "screen");

        // The first of the day costs 10 diamonds (dailycost_config) and pays 120 minutes of stage 1's 10 gold and 20 exp a minute.
        string first = run.Out.Substring(0, run.Out.IndexOf("clicked UIRoot/UI_AwardOffLine"));
        Assert.Contains("Txt_QuickBattleLeftDes  \"3\"", first);
        Assert.Contains("Txt_Num  \"10\"", first);
        Assert.Contains("POST /QuickBattle.php", run.Log);
        Assert.Contains("\"Offline income\"", first);
        Assert.Contains("\"2h 0m 0s\"", first);
        Assert.Matches("Txt_Name  \"Exp\"\\s+Txt_Value  \"2400\"", first);
        Assert.Matches("Txt_Name  \"Gold\"\\s+Txt_Value  \"1200\"", first);
        // the top bar's gold: 1200 more, give or take the idle battle's stage gold that keeps coming in
        var money = run.Money();
        Assert.InRange(money[2] - money[0] - 1200, 0, 40);
        Assert.Equal(90, money[3]);
        // The second costs 20, with 2 left; the quick battle counts for the daily mission.
        string second = run.Out.Substring(run.Out.LastIndexOf("clicked" + Open.Substring(5)));
        Assert.Contains("Txt_QuickBattleLeftDes  \"2\"", second);
        Assert.Contains("Txt_Num  \"20\"", second);
        Assert.Matches("Txt_MissionTxt  \"Sweep a stage\"[^U]+Txt_Progress  \"1/1\"", second);
    }

    [Fact]
    public void RankingListsThePlayersAndOpensOnesDetail()
    {
        var run = PlayerProcess.FromLobby(MajorTab, "frames 30", "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_1", "frames 30", "screen",
            "click UIRoot/UI_RankMain/Con_FightRank/Lst_FightRank/UI_ItemCharaDetail1#2/Btn_Avar", "frames 30", "screen",
            "click UIRoot/UI_RankMain/Btn_MyRank", "frames 30", "screen");

        Assert.Contains("POST /GetTopLeaderBoard.php leaderboard_type=1 start=0 count=100", run.Log);
        // the power board, highest first: Cato 3100, Aria 2400, Borin 1800, then the player with the power the game synced
        string power = Regex.Matches(run.Log.Substring(0, run.Log.IndexOf("POST /GetTopLeaderBoard")), @"SyncAttrib\.php battle_power=(\d+)").Last().Groups[1].Value;
        var places = new[] { "Cato", "Aria", "Borin", "Hero1" }.Select(name => run.Out.IndexOf("Txt_CharacterName  \"" + name + "\"")).ToArray();
        Assert.Equal(places.OrderBy(i => i), places);
        Assert.Contains("Txt_Power  \"Power " + power + "\"", run.Out);
        Assert.Contains("POST /GetCharacterDetail.php character_id=20001", run.Log);
        Assert.Contains("UI_CharaInfo_Socail", run.Out);
        Assert.Contains("POST /GetMyLeaderBoard.php leaderboard_type=1", run.Log);
        Assert.Contains("Txt_PowerTxt1  \"Power " + power + "\"", run.Out);
        Assert.Contains("Txt_PowerTxt2  \"Rank 4\"", run.Out);
    }

    [Fact]
    public void StoryRecordsTheUnlockedStoryOnceOnly()
    {
        var run = PlayerProcess.FromLobby(MajorTab, "frames 30", "click UIRoot/UI_MajorMain/Btn_Story", "frames 30", "screen",
            "click UIRoot/UI_StoryMain/Group_ChapterMenu/Group_ChapterMenu_1", "frames 5", "click UIRoot/UI_StoryMain/Btn_SwitchChapterDetail", "frames 5", "screen",
            "click UIRoot/UI_StoryMain/Btn_Close", "frames 5", "click UIRoot/UI_MajorMain/Btn_Story", "frames 30");

        Assert.Contains("UI_StoryMain", run.Out);
        Assert.Contains("Txt_Name  \"Diamond\"", run.Out);
        // the second chapter's toggle picks it, and its details open in their own view
        Assert.Matches("SonItem_ChapterDetail\n(    .*\n)*      Img_Pic_Share  <story_bg_2>", run.Out);
        Assert.Contains("Txt_Desc  \"Stage progress at least 4\"", run.Out);
        // Stage progress 1 unlocks story 11; once the server holds it, reopening sends nothing.
        Assert.Equal(1, PlayerProcess.Count(run.Log, "POST /StoryComplete.php id_str=11,"));
    }

    [Fact]
    public void CutscenePlaysItsLinesAndItsRewardShowsAsATip()
    {
        const string Next = "click UIRoot/root_Cutscene/UI_Module_Cutscene/Btn_Next";
        var run = PlayerProcess.FromLobby("screen", "click UIRoot/UI_BattleMain/ButtonCutscene", "frames 90", "screen", Next, "frames 90", "screen", Next, "frames 5", "screen",
            MajorTab, "frames 30", "screen");

        Assert.Contains("Txt_Desc  \"Monsters are coming from the forest.\"", run.Out);
        Assert.Contains("Txt_Desc  \"Go and stop them, hero!\"", run.Out);
        Assert.Contains("POST /CutsceneComplete.php id=1", run.Log);
        Assert.Contains("Txt_Str  \"Diamond x10\"", run.Out);
        // cutscene_config's award, (2,10), is paid: the diamonds on the top bar before and after
        var diamonds = Regex.Matches(run.Out, @"UI_ItemCurrency#2/Btn_Charge\]\n\s*Txt_Num  ""(\d+)""").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        Assert.Equal(diamonds[0] + 10, diamonds[^1]);
    }

    [Fact]
    public void EvilStageLetsThePlayerPickAHelper()
    {
        // The town's menu shows no evil map (its entry would say "not open"); the debug console's "load ui" opens it.
        string dir = Path.Combine(Path.GetTempPath(), "lobby-tests");
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        GameWorld.Reset(dir);
        HttpManager.is_busy = false;
        using (var server = new GameServer.Server())
        {
            server.Start();
            ProtocolManager.baseUrl = server.BaseUrl;
            PrototypeStorage.Instance.dict_prototype_config.Clear();
            DataManager.initPrototype(false);
            Assert.True(Engine.RunUntil(() => PrototypeStorage.Instance.dict_message_config.ContainsKey(4625) && !HttpManager.is_busy, 600));
            UILogic.instance.OnStart();

            Assert.True(CUDLR.Console.Run("load ui 1301"));
            Engine.Command("click UI_Map_EvilMain/Lst_Evils/UI_ItemEvil/Btn_Normal");
            Engine.Command("click UI_EvilStageDetail/Btn_SelectFriend");
            Engine.Command("click UI_SelectHelperFriend/Lst_MyFriend/UI_ItemEvilUserSlot#2/Btn_Selected");
            string screen = Engine.Command("screen");
            UILogic.instance.OnEnd();

            Assert.Contains("Txt_Title  \"Bounties\"", screen);
            Assert.Contains("Txt_SelectFriend  \"Choose a helper\"", screen);
            Assert.Contains("Txt_StrongHard  \"Strong Hard6\"", screen);
        }
    }
}
