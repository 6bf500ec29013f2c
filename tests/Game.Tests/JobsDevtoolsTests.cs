using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The developer tools played as a developer runs them: the player with the test tools dropped into its first
/// scene (--with), the console line (TestCommand) and the protocol panels drawn over the game in the lobby.
/// </summary>
public class JobsDevtoolsTests
{
    static PlayerProcess Play(string tools, params string[] commands)
    {
        return PlayerProcess.PlayWith("--with " + tools, PlayerProcess.ToLobby.Concat(commands).ToArray());
    }

    [Fact]
    public void ConsoleLineRunsAGmCommandInTheGame()
    {
        var run = Play("TestCommand", "type #0 set player level 10", "button Enter", "frames 30");

        Assert.Matches(@"POST /GMSetLevel\.php level=10 .* -> 0", run.Log);
    }

    [Fact]
    public void ConsolesTestPvpFightsTheOpponentItNames()
    {
        // The ranking brings the world's players (907 among them) to the client first.
        var run = Play("TestCommand", "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0", "frames 30", "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_1", "frames 30",
            "click UIRoot/UI_RankMain/Btn_Back", "frames 10", "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_2", "frames 10",
            "type #0 test PVP", "button Enter", "frames 600", "screen");

        Assert.Matches(@"POST /StartBattle\.php stage_id=400001 .* -> 0", run.Log);
        Assert.Contains("Txt_LevelName  \"Arena\"", run.Out);
        Assert.DoesNotContain("[Exception]", run.Log);
    }

    [Fact]
    public void AutomationTaskDictListsTheTasksAndSavesThePickedOne()
    {
        var run = Play("TestCommand", "type #0 load ui 3", "button Enter", "frames 30", "screen",
            "click UIRoot/UI_AutomatedTestDict/Lst_Tasks/UI_ItemTestTask#2/Btn_Task", "frames 30");

        Assert.Contains("Txt_TaskName  \"Developer tools[6]\"", run.Out);
        Assert.Matches(@"POST /SyncSetting\.php setting=automation_task arg_1=2 .* -> 0", run.Log);
    }

    [Fact]
    public void CombatSandboxFromTheConsolesTestStageRunsADuel()
    {
        // "test stage" loads LocalGameLauncher, whose test controller is the sandbox; its second page fights.
        var run = Play("TestCommand", "type #0 test stage", "button Enter", "frames 30", "button NextPage", "frames 1",
            "type #0 1", "type #1 10", "type #5 1", "type #6 10", "type #11 1", "button Fight", "frames 600", "screen");

        var wins = Regex.Match(run.Out, "\"P1 Win:\"\\s+\"(\\d+)\"\\s+\"P2 Win:\"\\s+\"(\\d+)\"");
        Assert.True(wins.Success, run.Out);
        Assert.Equal(1, int.Parse(wins.Groups[1].Value) + int.Parse(wins.Groups[2].Value));
    }

    [Fact]
    public void ProtocolPanelsSendTheProtocolOfTheirButtons()
    {
        var run = Play("ProtocolTest,ProtocolTestManual", "button gm.GMAddItem", "frames 10",
            "button activity.CompleteTask 1001", "frames 10");

        Assert.Matches(@"POST /GMAddItem\.php id=1 num=1 .* -> 0", run.Log);
        Assert.Matches(@"POST /CompleteTask\.php task_id=1001 .* -> 3101", run.Log);
    }
}
