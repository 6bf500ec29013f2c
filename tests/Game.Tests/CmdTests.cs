/*
 * Drives the game headlessly by stepping frames with Engine. It checks the command console, an
 * automation task, music changes and a test panel's parser output against the game and a local
 * server. StartServer wipes the save folder, resets the world and points the client at a new
 * server. EnterGame builds on StartServer to log a character in. Sent lists the protocols the
 * server logged after a given index. Each test resets the world before it uses the game's
 * singletons.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameSystem;
using UnityEngine;
using UnityEngine.Headless;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;
using Xunit;

// Developer tools and audio: the CUDLR console, automation, the test panels, music over the FMOD stand-in.
public class CmdTests
{
    // A fresh game and a stand-in server on this machine, the client's base url pointed at it; EnterGame
    // also loads the prototype tables and enters a new character.
    static GameServer.Server StartServer()
    {
        // The folder is deleted before Reset receives it, so data saved by an earlier run does not
        // leak into this one.
        string dir = Path.Combine(Path.GetTempPath(), "cmd-tests");
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        GameWorld.Reset(dir);
        // GameWorld.Reset clears only static fields typed as their own class, so this bool flag
        // has to be cleared here. A value left true would stall every later RunUntil that waits
        // for !is_busy.
        HttpManager.is_busy = false;
        var server = new GameServer.Server();
        server.Start();
        ProtocolManager.baseUrl = server.BaseUrl;
        return server;
    }

    static GameServer.Server EnterGame()
    {
        var server = StartServer();
        DataManager.initPrototype(false);
        // Waiting on task 2 matters because AutomationTaskRunsItsCommandsInOrder reads that entry.
        // RunUntil gives false after 600 frames, which fails the assert.
        Assert.True(Engine.RunUntil(() => PrototypeStorage.Instance.dict_automation_task_config.ContainsKey(2) && !HttpManager.is_busy, 600));
        // The eight hex characters taken from a new Guid make each account name distinct.
        Protocol_login.CreateAccount("cmd" + Guid.NewGuid().ToString("N").Substring(0, 8), "123456", 0, "");
        Engine.RunUntil(() => !HttpManager.is_busy, 300);
        string token = DataStorage.Instance.my_account_info.account_token;
        Protocol_login.CreateCharacter(token, "Tester", "1", 1);
        Engine.RunUntil(() => !HttpManager.is_busy, 300);
        // Takes the dictionary's last key, expected to be the character just created.
        Protocol_login.EnterCharacter(token, DataStorage.Instance.dict_character_info.Keys.Last());
        Assert.True(Engine.RunUntil(() => !HttpManager.is_busy, 300));
        return server;
    }

    static string[] Sent(GameServer.Server server, int from)
    {
        // Skips the first `from` logged requests. For example, with 7 requests logged before an
        // action, Sent(server, 7) names only the ones the action caused.
        return server.Requests.Skip(from).Select(r => r.Protocol).ToArray();
    }

    [Fact]
    public void AutomationTaskRunsItsCommandsInOrder()
    {
        using (var server = EnterGame())
        {
            var button = new GameObject("Btn_Close").AddComponent<UIButton>();
            int clicks = 0;
            // Counts clicks so the test can show that the task's UI-click command reached this
            // button exactly once.
            button.onCallEvent = (id, payload) => clicks++;
            Engine.Step();

            // Taken after login, so the requests made while entering the game are left out of the
            // comparison.
            int from = server.Requests.Count;
            var manager = AutomationManager.Instance;
            // The task the Dict screen picks, started from the AutomatedTestMain screen (cheats on).
            manager.setTask(PrototypeStorage.Instance.dict_automation_task_config[2]);
            // CheatOpen is a static int that Reset does not clear, so it is set back to 0 once the
            // task ends.
            GameDebug.CheatOpen = 1;
            Assert.True(CUDLR.Console.Run("load ui 2"));
            Engine.Command("click UI_AutomatedTestMain/Btn_Start");
            Assert.True(manager.isPlaying());
            // Allows 30 × 30 = 900 frames, 30 seconds at the 30 frames per second the other tests
            // assume.
            Assert.True(Engine.RunUntil(() => !manager.isPlaying(), 30 * 30));
            GameDebug.CheatOpen = 0;

            // SyncSetting saves the chosen task; then log, protocol, console (GM), wait, UI click, log.
            Assert.Equal(new[] { "SyncSetting", "GMSaveAutomationLog", "GetAllEmail", "GMSetLevel", "GMSaveAutomationLog" }, Sent(server, from));
            Assert.Equal(1, clicks);
            // The level set by the task's GM command, seen in the client's storage once the reply
            // arrives.
            Assert.Equal(10, DataStorage.Instance.my_character_info.level);
        }
    }

    [Fact]
    public void LinkedTaskRunsAllItsCommandsThenItsParentGoesOn()
    {
        GameWorld.Reset();
        var commands = PrototypeStorage.Instance.dict_automation_command_config;
        // 9001 sets trace to "1". 9002 runs task 9101, whose 9004 appends 2 and 9005 appends 3.
        // Then 9003 appends 4, so "1234" proves the link finished before the parent went on.
        string[] lines = { "Set 1 To %trace%", "Link 9101", "Set %trace%4 To %trace%", "Set %trace%2 To %trace%", "Set %trace%3 To %trace%" };
        for (int i = 0; i < lines.Length; i++)
        {
            // With wait_time 0, the five commands need no delay between them.
            commands[9001 + i] = new automation_command_config { id = 9001 + i, command_string = lines[i], wait_time = 0 };
        }
        PrototypeStorage.Instance.dict_automation_task_config[9101] = new automation_task_config { id = 9101, command = "9004,9005" };
        var task = new AutomationTask { config = new automation_task_config { id = 9100, command = "9001,9002,9003" } };
        task.initCommands();
        AutomationManager.Instance.setTaskIns(task);
        AutomationManager.Instance.Play();
        Assert.True(Engine.RunUntil(() => !AutomationManager.Instance.isPlaying(), 300));
        Assert.Equal("1234", AutomationCommandHelper.getString("trace"));
    }

    [Fact]
    public void AudioSetupFinishesAndMusicFollowsTheGameMode()
    {
        GameWorld.Reset();
        // The music manager is expected to turn each entry's audio into an "event:/" path, as the
        // asserts below show.
        PrototypeStorage.Instance.dict_sound_config[(int)BGMFmodEventEnum.BGM_FMODEVENT_BOSS] = new sound_config { audio = "music/bgm_boss" };
        PrototypeStorage.Instance.dict_sound_config[(int)BGMFmodEventEnum.BGM_FMODEVENT_GAMEOVER] = new sound_config { audio = "music/bgm_gameover" };
        var entrance = new GameObject("GameEntrance");
        // The Animator goes on the same object as GameEntrance; its AudioLoadComplete bool shows
        // that audio loading finished.
        var animator = entrance.AddComponent<Animator>();
        entrance.AddComponent<GameEntrance>();
        var music = new GameObject("MusicManager").AddComponent<MusicManager>();
        Engine.Step();

        AudioManager.Instance.SetBGMVolume(0.5f);
        AudioManager.Instance.LoadAudio();
        Engine.Run(3);
        Assert.True(animator.GetBool("AudioLoadComplete"));

        // The current event is private, so it is read through reflection after each game-mode
        // change.
        var current = typeof(MusicManager).GetField("currentBGM_FmodEvent", BindingFlags.NonPublic | BindingFlags.Instance);
        GameModeSingleplay.Instance.TriggerFightBoss();
        Assert.Equal("event:/music/bgm_boss", ((FMOD.Studio.EventInstance)current.GetValue(music)).path);
        NotifyMgr.Broadcast("game_game_lose");
        Assert.Equal("event:/music/bgm_gameover", ((FMOD.Studio.EventInstance)current.GetValue(music)).path);
    }

    [Fact]
    public void ProtocolTestManualRunsItsParserChecks()
    {
        GameWorld.Reset();
        GameDebug.SwitchDebugLog(true);
        var panel = new GameObject("ProtocolTestManual").AddComponent<ProtocolTestManual>();
        // The private switch is set before the first Step, so the panel starts with its parser
        // checks enabled.
        typeof(ProtocolTestManual).GetField("parse_module", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, true);
        Engine.Step();
        var log = new StringWriter();
        var stderr = Console.Error;
        // Only the button press and one frame are captured. Standard error is restored before the
        // asserts read the text.
        Console.SetError(log);
        Engine.Command("button RollItem_0");
        Engine.Step();
        Console.SetError(stderr);
        Assert.Contains("(20001@1),(20002@1),(20003@1),[2=0.1]", log.ToString());
        Assert.Contains("ID :20001", log.ToString());
    }
}
