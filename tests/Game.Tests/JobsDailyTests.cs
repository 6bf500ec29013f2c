using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The daily jobs (sign-in, activities, missions, market, shop, mail, gift code, settings) played from the start
/// as a person does: through the lobby's menus, against the stand-in server.
/// </summary>
public class JobsDailyTests
{
    /// <summary>From the launch to the lobby's Major tab (the server notice closed), then the given commands.</summary>
    static PlayerProcess Major(params string[] commands)
    {
        return PlayerProcess.Play(PlayerProcess.ToLobby.Concat(new[]
        {
            "click UIRoot/UI_WebView/Btn_Close",
            "frames 30",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0",
            "frames 30",
        }).Concat(commands).ToArray());
    }

    static int Requests(PlayerProcess run, string protocol)
    {
        return Regex.Matches(run.Log, "POST /" + protocol + @"\.php.* -> 0").Count;
    }

    /// <summary>Gold and diamonds on the top bar, screen by screen: gold, diamonds, gold, diamonds ...</summary>
    static int[] Money(PlayerProcess run)
    {
        return Regex.Matches(run.Out, @"UI_ItemCurrency\n.*\n\s*Txt_Num  ""(\d+)""").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
    }

    static readonly string[] SignIn =
    {
        "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_0", "frames 30",
        "click UIRoot/UI_SignMain/Btn_Sign", "frames 60",
    };

    [Fact]
    public void Job21_SignInMarksTodayAndPaysTheDaysGold()
    {
        var run = Major(new[] { "screen" }.Concat(SignIn).Concat(new[] { "click UIRoot/UI_SignMain/Btn_GetReWard", "frames 60", "screen" }).ToArray());

        Assert.Contains("POST /SignIn.php signin_type=1", run.Log);
        Assert.Contains("POST /SignIn.php signin_type=2", run.Log);
        Assert.Contains("Btn_Signs  \"Signed today\"", run.Out);
        Assert.Contains("Btn_Receieved  \"Received today\"", run.Out);
        var money = Money(run);
        Assert.Equal(new[] { money[0] + 100, money[1] + 50 }, money.Skip(2));
    }

    [Fact]
    public void Job21_ADaySignedIsNotSignedAgain()
    {
        var run = Major(SignIn.Concat(new[] { "click UIRoot/UI_SignMain/Btn_Sign", "frames 60" }).ToArray());

        Assert.Equal(1, Requests(run, "SignIn"));
    }

    [Fact]
    public void Job22_AnActivityTaskDoneIsClaimed()
    {
        var run = Major(SignIn.Concat(new[]
        {
            "click UIRoot/UI_SignMain/Btn_Close", "frames 10", "screen",
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_2", "frames 30",
            "click UIRoot/UI_ActivityMain/Lst_Task1/UI_ItemMission_ProfUpCondition/Btn_MissionGet", "frames 60", "screen",
        }).ToArray());

        Assert.Contains("POST /CompleteTask.php task_id=11001", run.Log);
        Assert.Contains("Txt_Progress  \"1/1\"", run.Out);
        Assert.Contains("Txt_MissionGet  \"Claimed\"", run.Out);
        var money = Money(run);
        Assert.Equal(money[0] + 300, money[2]);
    }

    [Fact]
    public void Job22_TheLuckyCatIsNotFedBeyondTheDiamondsHeld()
    {
        var run = Major(
            "click UIRoot/UI_MajorMain/Tabs_MenuSub/Tabs_MenuSub_2", "frames 30",
            "click UIRoot/UI_ActivityMain/Lst_Activity/UI_ItemActivity[4]/Btn_Selected", "frames 30",
            "click UIRoot/UI_ActivityMain/Btn_ImgFunctionCatMode", "frames 60",
            "click UIRoot/UI_ActivityMain/Btn_ImgFunctionCatMode", "frames 60", "screen");

        Assert.Equal(1, Requests(run, "CompleteTask"));
        Assert.Contains("Txt_OwnCount  \"130\"", run.Out);
        Assert.Contains("Txt_Des  \"Not enough diamonds\"", run.Out);
    }
}
