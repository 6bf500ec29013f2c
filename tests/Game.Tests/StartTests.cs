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
}
