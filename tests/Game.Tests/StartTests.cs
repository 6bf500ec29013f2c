using System;
using System.IO;
using System.Linq;
using UnityEngine.Headless;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using Xunit;

/// <summary>The start as the player runs it: the first scene, then frames until the login screen.</summary>
public class StartTests : IDisposable
{
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dir = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        Engine.Quit();
        server.Dispose();
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    [Fact]
    public void LaunchFetchesTheTablesAndOpensTheLoginScreen()
    {
        server.Start();
        GameWorld.Reset(dir);
        Host.Scene.Build(server.BaseUrl);

        Assert.True(Engine.RunUntil(() => UIHub.instance.GetHolders(UIPanelType.LoginMain).Any(), 900));
        var protocols = server.Requests.Select(r => r.Protocol).ToList();
        Assert.Contains("GetPrototypeConfig", protocols);
        Assert.Contains("GetPrototypeStorage", protocols);
    }

    [Fact]
    public void FirstStartWithoutTheServerOffersARetry()
    {
        // the tables are not downloaded yet: the dialog's texts come with the game
        var run = PlayerProcess.PlayWith("--server http://127.0.0.1:1/", "frames 300", "screen");
        Assert.Contains("Txt_Des  \"Network error. Please try again.\"", run.Out);
        Assert.Contains("Btn_Confirm  \"OK\"", run.Out);
    }

    [Fact]
    public void NewCharacterTakesTheChosenProfessionAndIconAndTheNextStartListsIt()
    {
        server.Start();
        string options = "--server " + server.BaseUrl + " --data " + dir;
        const string Create = "UIRoot/UI_Login_Chara_Create";
        var first = PlayerProcess.PlayWith(options, "frames 450", "click UIRoot/UI_LoginMain/Btn_LoginByAnonymous", "frames 100",
            "click " + Create + "/Group_ProfSelect/Group_ProfSelect_1", "frames 5",
            "click " + Create + "/Con_AvatarLst2/List_Icons2/UI_ItemCommonItem_CharaAvatar2#2/Evt_1", "frames 5",
            "type " + Create + "/Ipt_Naming Shade", "click " + Create + "/Btn_FinishRegister", "frames 100");
        // at the next start the guest logs in again and the select screen lists the character
        var again = PlayerProcess.PlayWith(options, "frames 450", "click UIRoot/UI_LoginMain/Btn_LoginByAnonymous", "frames 100", "screen");

        var created = server.Requests.Single(r => r.Protocol == "CreateCharacter");
        Assert.Equal("3", created.Fields["career"]);
        Assert.Equal("item_1000132", created.Fields["avatar"]);
        Assert.Contains("Txt_CharaName  \"Shade\"", again.Out);
        Assert.Contains("Txt_Career  \"Assassin\"", again.Out);
        Assert.Contains("Img_Avatar  <item_1000132>", again.Out);
        // the assassin's weapon model loads at the start and on the select screen
        Assert.DoesNotContain("doesn't find Prefab", first.Log + again.Log);
    }
}
