/*
 * Plays one single-player stage from login to the start of a second wave, against a local server.
 * Answered sends a request and waits for its reply event with code 0. LogIn loads the tables and
 * databases, creates an account and a warrior, and enters the game. The test then places spawners
 * and starts the game. It tracks progress through the server's request log, the camera, the fox
 * pet, skill events and the monster list, and finally checks the StartBattle and EndBattle fields.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using GameSystem;
using GameSystem.SkillSystem;
using UnityEngine;
using UnityEngine.Headless;
using WelriLix.Util.Notify;
using Xunit;

public class GameStageTests
{
    static void Answered(string reply, Action send)
    {
        // Starts at -1, so any code of 0 or more, including a failure code, ends the wait, and the
        // last assert tells them apart.
        int code = -1;
        Action<int> done = c => code = c;
        NotifyMgr.AddListener(reply, done);
        send();
        bool answered = Engine.RunUntil(() => code >= 0, 300);
        // Removed before the asserts, so a failed assert leaves no listener behind.
        NotifyMgr.RemoveListener(reply, done);
        Assert.True(answered, reply + " not answered");
        Assert.Equal(0, code);
    }

    // What the start and the login screens do before a stage: the prototype tables and the
    // databases, a guest account and a warrior entered.
    static void LogIn()
    {
        bool loaded = false;
        Action done = () => loaded = true;
        // Subscribed before initPrototype starts, so the completion notification cannot be missed.
        NotifyMgr.AddListener("Server_PrototypeComplete_Progress", done);
        // A test before may have loaded the tables in an engine that has been reset since.
        DatabaseManager.Instance.InitDatabases();
        DataManager.initPrototype(true);
        Assert.True(Engine.RunUntil(() => loaded && DatabaseManager.Instance.Inited, 600));
        NotifyMgr.RemoveListener("Server_PrototypeComplete_Progress", done);
        // Runs only after both the tables and the databases are loaded.
        DatabaseManager.Instance.UpdateByPrototype();

        Answered("Server_CreateAccount", () => Protocol_login.CreateAccount("[auto]", "123456", 0, ""));
        string token = DataStorage.Instance.my_account_info.account_token;
        Answered("Server_CreateCharacter", () => Protocol_login.CreateCharacter(token, "Hero", "1", (int)CharacterClassType.Warrior));
        // Single throws unless exactly one stored character belongs to this account.
        character_info info = DataStorage.Instance.dict_character_info.Values.Single(c => c.account_id == DataStorage.Instance.my_account_info.id);
        PlayerManager mgr = new PlayerManager();
        mgr.CreateByStorage(info);
        // The manager is built from the stored character and installed before EnterCharacter is
        // sent.
        PlayerManager.Instance = mgr;
        Answered("Server_EnterCharacter", () => Protocol_login.EnterCharacter(token, info.id));
    }

    [Fact]
    public void SingleplayStageFightsAWaveAndReportsTheResult()
    {
        // A new Guid gives each run its own save folder.
        GameWorld.Reset(Path.Combine(Path.GetTempPath(), "game-stage-" + Guid.NewGuid().ToString("N")));
        using (Server server = new Server())
        {
            server.Start();
            ProtocolManager.baseUrl = server.BaseUrl;
            LogIn();
            // The fox goes into the fight slot (slot 3), whose pet fights beside the player.
            Answered("Server_PetToSlot", () => Protocol_character.PetToSlot(5001, 3));

            // The spawners a map scene holds; the scene itself loads empty.
            new GameObject("PlayerSpawner").AddComponent<PlayerSpawner>();
            // Four spawners stand 8 units from the origin along each axis.
            foreach (Vector3 pos in new[] { new Vector3(8, 0, 0), new Vector3(0, 0, 8), new Vector3(-8, 0, 0), new Vector3(0, 0, -8) })
            {
                GameObject go = new GameObject("MonsterSpawner");
                go.transform.position = pos;
                go.AddComponent<MonsterSpawner>();
            }

            GameManager.Instance.EnterGame();
            // Waits up to 900 frames (30 s) for the server to log the battle start.
            Assert.True(Engine.RunUntil(() => server.Requests.Any(r => r.Protocol == "StartBattle"), 30 * 30), "no battle began");
            Player player = ActorManager.Instance.player;
            // The camera has come down onto the hero and follows him from its height.
            CameraCharacter camera = CameraManager.Instance.MainCamera;
            // Waits up to 30 frames (1 s) for the camera animator to reach Follow.
            Assert.True(Engine.RunUntil(() => camera.CameraAnimator.GetCurrentAnimatorStateInfo(0).IsName("Follow"), 30), "the camera did not arrive");
            // For example, a distance of 10 means the camera must sit 8 to 9 units above the
            // player.
            Assert.InRange(camera.transform.position.y - player.OwnerActor.transform.position.y, camera.distance * 0.8f, camera.distance * 0.9f);
            Character fox = ActorManager.Instance.Pets.Single();
            Assert.IsType<AISystem.AI_Pet>(fox.AI);
            bool foxHit = false;
            // Both handlers are attached before the wave spawns. The OR keeps foxHit true once any
            // result comes from the fox's skill.
            SkillCalculator.Instance.OnResult += (s, e) => foxHit |= e.Result.skill != null && e.Result.skill.Caster == fox;
            bool buffed = false;
            player.Buffs.OnAddBuff += (s, e) => buffed = true;
            // Waits up to 150 frames for at least three monsters. The next line also caps the
            // count at four, one per spawner.
            Assert.True(Engine.RunUntil(() => ActorManager.Instance.Monsters.Count >= 3, 30 * 5), "no wave spawned");
            Assert.InRange(ActorManager.Instance.Monsters.Count, 3, 4);

            // Allows up to 3600 frames (2 minutes) for the wave to end.
            Assert.True(Engine.RunUntil(() => server.Requests.Any(r => r.Protocol == "EndBattle"), 30 * 120), "the wave did not end");
            LoggedRequest begin = server.Requests.First(r => r.Protocol == "StartBattle");
            LoggedRequest end = server.Requests.First(r => r.Protocol == "EndBattle");
            Assert.Equal("101001", begin.Fields["stage_id"]);
            Assert.Equal("101001", end.Fields["stage_id"]);
            // The result field carries the Win enum's integer value as text.
            Assert.Equal(((int)BattleResultType.Win).ToString(), end.Fields["result"]);
            Assert.True(ActorManager.Instance.Monsters.All(m => m.IsDead()));
            Assert.False(player.IsDead());
            Assert.True(buffed, "no skill buff was applied");
            Assert.True(foxHit, "the fox did not fight");

            // The server's answer lets the next wave in.
            Assert.True(Engine.RunUntil(() => server.Requests.Count(r => r.Protocol == "StartBattle") == 2 && !HttpManager.is_busy, 30 * 30), "no next wave");
        }
    }
}
