using System;
using System.IO;
using System.Linq;
using GameServer;
using GameSystem;
using UnityEngine;
using UnityEngine.Headless;
using WelriLix.Util.Notify;
using Xunit;

public class GameStageTests
{
    static void Call(string reply, Action send)
    {
        int code = -1;
        Action<int> done = c => code = c;
        NotifyMgr.AddListener(reply, done);
        send();
        Assert.True(Engine.RunUntil(() => code >= 0, 300), reply + " not answered");
        NotifyMgr.RemoveListener(reply, done);
        Assert.Equal(0, code);
    }

    // A guest account and a warrior, entered the way the login screens do it.
    static PlayerManager LogIn()
    {
        Call("Server_CreateAccount", () => Protocol_login.CreateAccount("[auto]", "123456", 0, ""));
        string token = DataStorage.Instance.my_account_info.account_token;
        Call("Server_CreateCharacter", () => Protocol_login.CreateCharacter(token, "Hero", "1", (int)CharacterClassType.Warrior));
        int id = DataStorage.Instance.dict_character_info.Keys.First();
        Call("Server_EnterCharacter", () => Protocol_login.EnterCharacter(token, id));
        PlayerManager mgr = new PlayerManager();
        mgr.CreateByStorage(DataStorage.Instance.my_character_info);
        return mgr;
    }

    [Fact]
    public void SingleplayStageFightsAWaveAndReportsTheResult()
    {
        Engine.Reset(Path.Combine(Path.GetTempPath(), "game-stage-" + Guid.NewGuid().ToString("N")));
        UnityEngine.Random.InitState(7);
        using (Server server = new Server())
        {
            server.Start();
            ProtocolManager.baseUrl = server.BaseUrl;
            PlayerManager.Instance = LogIn();

            // The spawners a map scene holds.
            new GameObject("PlayerSpawner").AddComponent<PlayerSpawner>();
            foreach (Vector3 pos in new[] { new Vector3(8, 0, 0), new Vector3(0, 0, 8), new Vector3(-8, 0, 0), new Vector3(0, 0, -8) })
            {
                GameObject go = new GameObject("MonsterSpawner");
                go.transform.position = pos;
                go.AddComponent<MonsterSpawner>();
            }

            GameRoot.Instance.StartGame();
            GameModeSingleplay mode = GameRoot.Instance.singlePlayMode;
            Assert.True(Engine.RunUntil(() => ActorManager.Instance.Monsters.Count >= 3, 30 * 30), "no wave spawned");
            Player player = ActorManager.Instance.player;
            int wave = ActorManager.Instance.Monsters.Count;
            Assert.InRange(wave, 3, 4);

            bool buffed = false;
            player.Buffs.OnAddBuff += (s, e) => buffed = true;
            Assert.True(Engine.RunUntil(() => server.Requests.Any(r => r.Protocol == "EndBattle"), 30 * 120), "the wave did not end");
            LoggedRequest begin = server.Requests.First(r => r.Protocol == "StartBattle");
            LoggedRequest end = server.Requests.First(r => r.Protocol == "EndBattle");
            Assert.Equal("101001", begin.Fields["stage_id"]);
            Assert.Equal(((int)BattleResultType.Win).ToString(), end.Fields["result"]);
            Assert.False(player.IsDead());
            Assert.True(buffed);
        }
    }
}
