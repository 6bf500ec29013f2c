using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Headless;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;
using Xunit;

// The engine, the notification hub and the client's storages are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The client's own senders, HttpManager and DataManager over the engine loop, against the stand-in server.</summary>
public class NetTests : IDisposable
{
    /// <summary>
    /// A fresh server for each test, so its Requests list holds only this test's calls.
    /// </summary>
    readonly GameServer.Server server = new GameServer.Server();
    /// <summary>
    /// A unique folder name for each test, so stored files such as dict_prototype_config.txt never
    /// carry over between tests.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "net-tests-" + Guid.NewGuid().ToString("N"));

    public NetTests()
    {
        GameWorld.Reset(dir);
        server.Start();
        ProtocolManager.baseUrl = server.BaseUrl;
        ForgetCharacter();
        // Emptied so tests that load the tables start from nothing, even though the storage
        // instance outlives a single test.
        PrototypeStorage.Instance.dict_prototype_config.Clear();
    }

    /// <summary>The client's storage holds no account or character, and no request is in flight.</summary>
    static void ForgetCharacter()
    {
        // Forcing is_busy off releases a request that an earlier test left held, such as a retry
        // protocol still waiting for its dialog; otherwise the next request would stay queued.
        HttpManager.is_busy = false;
        DataManager.ClearMyStorageData();
        DataStorage.Instance.my_account_info = null;
        DataStorage.Instance.dict_character_info.Clear();
    }

    public void Dispose()
    {
        ForgetCharacter();
        server.Dispose();
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    /// <summary>Runs the loop until the protocol's Server_ notification and returns its code.</summary>
    static int Await(string protocol, Action send)
    {
        int? code = null;
        Action<int> done = c => code = c;
        // The listener is added before send runs, so an answer notified while the loop is being
        // pumped always finds it.
        NotifyMgr.AddListener("Server_" + protocol, done);
        send();
        Engine.RunUntil(() => code.HasValue, 300);
        // The listener is removed because NotifyMgr is process-wide; if it stayed, a later test's
        // answer would still write into this closure.
        NotifyMgr.RemoveListener("Server_" + protocol, done);
        Assert.True(code.HasValue, protocol + " got no answer");
        return code.Value;
    }

    [Fact]
    public void GuestFetchesTablesCreatesAndEntersACharacter()
    {
        bool loaded = false;
        Action onLoaded = () => loaded = true;
        NotifyMgr.AddListener("Server_PrototypeComplete_Progress", onLoaded);
        DataManager.initPrototype(true);
        Assert.True(Engine.RunUntil(() => loaded, 300));
        NotifyMgr.RemoveListener("Server_PrototypeComplete_Progress", onLoaded);
        // Message 4015 only resolves once the loaded tables have been parsed, so reading it checks
        // that the prototype data reached the parser.
        Assert.Equal("OK", DataParserHelper.getMessage(4015));
        Assert.True(PrototypeStorage.Instance.dict_stage_config.ContainsKey(101001));
        Assert.Equal(0, PrototypeStorage.Instance.s_shop_setting.approve_version);
        Assert.True(File.Exists(Path.Combine(dir, "Storage", "dict_prototype_config.txt")));

        // "[auto]" asks for a generated account name, which the next check shows starts with
        // "guest".
        Assert.Equal(0, Await("CreateAccount", () => Protocol_login.CreateAccount("[auto]", "123456", 0, string.Empty)));
        account_info account = DataStorage.Instance.my_account_info;
        Assert.StartsWith("guest", account.account);
        Assert.Equal(0, Await("LoginAccount", () => Protocol_login.LoginAccount(account.account, "123456")));
        string token = DataStorage.Instance.my_account_info.account_token;

        Assert.Equal(0, Await("CreateCharacter", () => Protocol_login.CreateCharacter(token, "Hero", "avatar_2", 2)));
        character_info created = DataStorage.Instance.dict_character_info.Values.Single(c => c.account_id == account.id);
        Assert.Equal("Hero", created.name);
        // The profession argument was 2, and the character comes back with 201, the value the
        // server assigned.
        Assert.Equal(201, created.profession);

        Assert.Equal(0, Await("EnterCharacter", () => Protocol_login.EnterCharacter(token, created.id)));
        DataStorage ds = DataStorage.Instance;
        Assert.Equal(created.id, DataManager.my_character_id);
        Assert.NotEqual("0", ds.my_character_info.access_token);
        Assert.Equal(50, ds.my_character_statistic_info.bagslot_num);
        Assert.Equal(8, ds.my_equipslot_info_arr.Count);
        Assert.Contains(ds.my_item_info_arr, i => i.item_id == 120101 && i.part == 1);
        Assert.Contains(ds.my_skill_info_arr, s => s.skill_id == 2101);

        // The lobby's first calls: both wait in HttpManager's queue and go out one after the other.
        Assert.Equal(0, Await("GetAllEmail", () =>
        {
            Protocol_utility.GetTopLeaderBoard(1, 0, 100);
            Protocol_utility.GetAllEmail(0, 20);
        }));
        // the world's three characters and the player
        Assert.Equal(4, ds.dict_lb_battle_power_info.Count);
        Assert.Equal("Welcome", ds.my_mail_info_arr[0].title);

        // The first two requests come from initPrototype; the order shows that each queued call
        // waits for the one before it.
        Assert.Equal(new[] { "GetPrototypeConfig", "GetPrototypeStorage", "CreateAccount", "LoginAccount", "CreateCharacter", "EnterCharacter", "GetTopLeaderBoard", "GetAllEmail" },
            server.Requests.Select(r => r.Protocol));
        // Index 4 is CreateCharacter in the order checked above.
        Assert.Equal("avatar_2", server.Requests[4].Fields["avatar"]);
        // Lobby calls are signed with the access token received from EnterCharacter.
        Assert.Equal(ds.my_character_info.access_token, server.Requests.Last().AccessToken);

        // the entered game reports its version as one number, five digits a part
        FieldInfo clientVersion = typeof(GameSystem.GameManager).GetField("_clientVersion", BindingFlags.NonPublic | BindingFlags.Static);
        object shipped = clientVersion.GetValue(null);
        clientVersion.SetValue(null, "1.0.3.12");
        try { Assert.Equal(0, Await("SyncSystemInfo", SystemStatistic.SyncVersion)); }
        finally { clientVersion.SetValue(null, shipped); }
        Assert.Equal("1000000000300012", server.Requests.Last().Fields["info_value"]);

        // The friends panel fetches the friends; a friend's call for help, on its help list (no tab shows it), names the friend.
        var friends = UIHub.instance.LoadUI(UIPanelType.FriendMain).GetComponent<UIHolder>().GetBinder<UIBinderFriendMain>();
        // Waiting for friend 20001 and an idle queue makes sure the friend list has been stored
        // before the help list is built from it.
        Assert.True(Engine.RunUntil(() => ds.dict_character_info.ContainsKey(20001) && !HttpManager.is_busy, 300));
        friends.UpdateMyHelpLst();
        var help = UIHub.instance.GetHolders(UIPanelType.ItemFriendHelper)[0].GetObj((int)UIHandler.Objs_ItemFriendHelper.Txt_CalledHelp);
        Assert.Equal("Aria called on you for help", help.GetComponent<UnityEngine.UI.Text>()?.text);
    }

    [Fact]
    public void WrongPasswordIsAnsweredWithTheServersError()
    {
        Assert.Equal(0, Await("CreateAccount", () => Protocol_login.CreateAccount("[auto]", "123456", 0, string.Empty)));
        int shown = 0;
        Action<int> show = c => shown = c;
        NotifyMgr.AddListener("Storage_error_code", show);
        bool failed = false;
        // Set only around this one call and turned off again right after, because
        // HttpManager.Instance is shared by all tests.
        HttpManager.Instance.ignore_bz = true;
        int code = Await("LoginAccount", () =>
        {
            Protocol_login.LoginAccount(DataStorage.Instance.my_account_info.account, "654321");
            // Called after LoginAccount but before Await pumps the loop, so the failure callback
            // is already set when the reply is handled.
            ProtocolManager.SetHttpCallback(null, () => failed = true);
        });
        HttpManager.Instance.ignore_bz = false;
        NotifyMgr.RemoveListener("Storage_error_code", show);

        Assert.Equal(GameServer.Server.ErrorWrongPassword, code);
        // The Storage_error_code notification carries the same code that the Server_ notification
        // does.
        Assert.Equal(code, shown);
        Assert.True(failed);
        Assert.Equal("Wrong account name or password.", DataManager.getLastError.desc);
        Assert.Equal("654321", server.Requests.Last().Fields["password"]);
    }

    [Fact]
    public void CreateCharacterRefusesAnEmptyNameATakenNameAndAFullAccount()
    {
        Await("CreateAccount", () => Protocol_login.CreateAccount("[auto]", "123456", 0, string.Empty));
        string token = DataStorage.Instance.my_account_info.account_token;
        (int, string) Create(string name)
        {
            int code = Await("CreateCharacter", () => Protocol_login.CreateCharacter(token, name, "avatar_1", 1));
            return (code, DataManager.getLastError.desc);
        }

        // Each case reads getLastError right after its answer, so the text checked is the one for
        // that call.
        Assert.Equal((GameServer.Server.ErrorNameEmpty, "Please enter a name."), Create(""));
        Assert.Equal(0, Create("Ann").Item1);
        Assert.Equal((GameServer.Server.ErrorNameTaken, "This name is taken."), Create("Ann"));
        Assert.Equal(0, Create("Bob").Item1);
        Assert.Equal(0, Create("Cid").Item1);
        // Three characters fill the account: the fourth, Dan, is refused, and the refused Ann and
        // the empty name are never stored, which leaves a count of 3.
        Assert.Equal((GameServer.Server.ErrorAccountFull, "This account has no free character slot."), Create("Dan"));
        Assert.Equal(3, DataStorage.Instance.dict_character_info.Count);
    }

    [Fact]
    public void PlayerRestartedWithItsDataFolderComesBackToItsCharacter()
    {
        string data = Path.Combine(dir, "player");
        // The first run creates the guest and its character Hero1 and keeps them in the data
        // folder. The second run starts again from that same folder.
        PlayerProcess.PlayWith("--data " + data, PlayerProcess.ToLobby);
        var again = PlayerProcess.PlayWith("--data " + data, "frames 450", "click UIRoot/UI_LoginMain/Btn_LoginByAnonymous", "frames 200",
            "click UIRoot/UI_Login_Chara_Select/Btn_EnterGame", "frames 300", "screen");

        Assert.DoesNotContain("POST /CreateAccount.php", again.Log);
        Assert.Matches(@"POST /LoginAccount\.php account_name=guest0001 .* -> 0", again.Log);
        Assert.Contains("POST /EnterCharacter.php", again.Log);
        Assert.Contains("Obj_1266  \"Hero1\"", again.Out);
    }

    public void ErrorCodeComesFirstAndOwnRecordsAreFiltered()
    {
        DataStorage ds = DataStorage.Instance;
        // Each table is a JSON string nested inside the outer object, so its quotes are escaped a
        // second time.
        string reply = "{\"error_code\":\"{\\\"code\\\":7,\\\"desc\\\":\\\"busy\\\"}\","
            + "\"character_info\":\"[{\\\"id\\\":5,\\\"name\\\":\\\"Five\\\"}]\","
            + "\"item_info\":\"[{\\\"id\\\":1,\\\"item_id\\\":300001,\\\"character_id\\\":6}]\","
            + "\"dict_skill_info\":\"[{\\\"character_id\\\":6,\\\"skill_id\\\":1101}]\"}";
        // The returned value is the code taken from error_code, 7 here, even though the reply goes
        // on with data after it.
        Assert.Equal(7, DataManager.parseServerData(reply, "EnterCharacter"));
        // An error before character_info keeps the own character; the row still lands among the others.
        Assert.Null(ds.my_character_info);
        Assert.Equal("Five", ds.dict_character_info[5].name);
        // Only rows owned by the own character reach my_*_arr; dict_ keys fill only the per-character lists.
        Assert.Empty(ds.my_item_info_arr);
        Assert.Empty(ds.my_skill_info_arr);
        Assert.Equal(1101, ds.dict_skill_info_arr[6][0].skill_id);
    }

    [Fact]
    public void FailedTransportRetriesOnlyRetryProtocols()
    {
        // Port 1 on the loopback address is expected to refuse connections, so every request fails
        // in transport.
        ProtocolManager.baseUrl = "http://127.0.0.1:1/";
        // SyncSetting has retry 0: its handler gets 404 and the queue moves on.
        Assert.Equal(404, Await("SyncSetting", () => Protocol_character.SyncSetting("auto_skill", 1, 0, 0, 0, 0)));
        Assert.False(HttpManager.is_busy);

        // GetPrototypeConfig has retry 1: the request is held (is_busy) until the dialog's Confirm retries it.
        Protocol_prototype.GetPrototypeConfig();
        // A few frames let the queue send the request and hit the failure, leaving it held.
        Engine.Run(5);
        Assert.True(HttpManager.is_busy);
        ProtocolManager.baseUrl = server.BaseUrl;
        // RetryRequest stands in for the dialog's Confirm and sends the held protocol again, this
        // time to the live server.
        Assert.Equal(0, Await("GetPrototypeConfig", () => HttpManager.Instance.RetryRequest("GetPrototypeConfig", Protocol_prototype.rep_GetPrototypeConfig, new Dictionary<string, string>())));
        Assert.False(HttpManager.is_busy);
        // Only the retried call reached the server; both earlier attempts failed at port 1.
        Assert.Equal("GetPrototypeConfig", server.Requests.Single().Protocol);
    }
}
