/*
 * Registers console commands for battle debugging through the Command attribute, each a static
 * method that receives its arguments as a string array. Most either send a GM request through
 * Protocol_gm or set GameDebug switches with "on" or "off", and any other argument leaves the
 * switch alone. show buff, show cd and chara info also flip their switch when given no argument.
 */
using UnityEngine;
using GameSystem;
using CUDLR;

public class CommandBattle : GameCommand
{
    [Command("set stage id", "Set Current Stage By Id" ,true)]
    public static void SetStageId(string[] args)
    {
        if (args.Length > 0)
        {
            // int.Parse throws on a non-numeric id, unlike the TryParse used by add buff.
            int stageID = int.Parse(args[0]);

            Debug.Log("set stage " + stageID);
            Protocol_gm.GMJumpStage(stageID);
        }
    }

    [Command("set stage level", "Set Current Stage By Level", true)]
    public static void SetStageLevel(string[] args)
    {
        if (args.Length > 0)
        {
            int level = int.Parse(args[0]);
            Debug.Log("set stage " + level);
            // Builds the stage for that level locally only to learn its id, then asks the server
            // to jump there and ends the current single-player mode.
            Stage curStage = StageManager.Instance.CreateStage(StageType.SingleplayStage, level);
            if (curStage != null)
            {
                Protocol_gm.GMJumpStage(curStage.Id);
                GameModeSingleplay.Instance.GameEnd();
            }
        }
    }

    [Command("win", "Battle win immediately.", true)]
    public static void BattleWin()
    {
        Debug.Log("You Win!");
        Debug.Log("Not implemented");
    }

    [Command("fightboss", "fightboss", true)]
    public static void FightBoss()
    {
        Debug.Log("FightBoss");
        // Clicks the button found by name; nothing happens if no active object has that name.
        GameObject btn = GameObject.Find("ButtonFightBoss");
        if (btn != null)
        {
           btn.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }
    }

    [Command("spawn enemy", "Spawn enemy on/off.", true)]
    public static void SpawnEnemy(string[] args)
    {
        if(args.Length > 0)
        {
            if(args[0] == "on")
            {
                GameDebug.IsSpawnEnenmy = true;
            }
            else if(args[0] == "off")
            {
                GameDebug.IsSpawnEnenmy = false;
            }
        }
    }

    [Command("challenge boss", "Challenge boss", true)]
    public static void ChallengeBoss(string[] args)
    {
        if (args.Length > 0)
        {
            int bossID = int.Parse(args[0]);
            // The boss id is passed straight to StageManager for single-player mode.
            StageManager.Instance.ChallengeBoss(GameModeType.Singleplay, bossID);
        }
    }

    [Command("training","Set Training Mode",true)]
    public static void TrainingMode(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                // Training on stops spawning, clears monsters and places one monster from template
                // 99 at a random point of a spawner near the player.
                GameDebug.IsSpawnEnenmy = false;
                ActorManager.Instance.RemoveAllMonster(false);
                var spawner = MonsterSpawnerManager.Instance.GetRandomNearbySpawner(ActorManager.Instance.player.OwnerActor.transform.position, 1);
                var monster = ActorManager.Instance.CreateMonsterByTemplateId(99);
                monster.transform.position = spawner.GetRandomPos();
            }
            else if (args[0] == "off")
            {
                // Training off clears monsters and turns spawning back on.
                ActorManager.Instance.RemoveAllMonster(false);
                GameDebug.IsSpawnEnenmy = true;
            }
        }
    }

    [Command("ai attack", "Set Auto Attack", true)]
    public static void SetAutoAttack(string[] args)
    {
        if(args.Length > 0)
        {
            if (args[0] == "on")
            {
                GameDebug.IsAutoAttack = true;
            }
            else if (args[0] == "off")
            {
                GameDebug.IsAutoAttack = false;
            }
        }
    }

    [Command("ai", "Set ai on / off", true)]
    public static void SetAI(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                // AI on also takes movement control away from the player's actor; off gives it
                // back and stops the actor's navigation agent.
                ActorManager.Instance.StartAllAI();
                ActorManager.Instance.player.OwnerActor.Movement.enableControll = false;
            }
            else if(args[0] == "off")
            {
                ActorManager.Instance.StopAllAI();
                ActorManager.Instance.player.OwnerActor.Movement.enableControll = true;
                ActorManager.Instance.player.OwnerActor.aiNaviAgent.Stop(null);
            }
        }
    }

    [Command("show buff", "on/off", true)]
    public static void ShowBuff(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                GameDebug.ShowBuff = true;
            }
            else if (args[0] == "off")
            {
                GameDebug.ShowBuff = false;
            }
        }
        else
        {
            // With no argument the switch is flipped.
            GameDebug.ShowBuff = !GameDebug.ShowBuff;
        }
        
    }

     [Command("show cd", "on/off", true)]
    public static void ShowCD(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                GameDebug.ShowCD = true;
            }
            else if (args[0] == "off")
            {
                GameDebug.ShowCD = false;
            }
        }
        else
        {
            // With no argument the switch is flipped.
            GameDebug.ShowCD = !GameDebug.ShowCD;
        }

    }

    [Command("chara info", "on/off", true)]
    public static void ShowCharaInfo(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                GameDebug.ShowCharaInfo = true;
            }
            else if (args[0] == "off")
            {
                GameDebug.ShowCharaInfo = false;
            }
        }
        else
        {
            // With no argument the switch is flipped.
            GameDebug.ShowCharaInfo = !GameDebug.ShowCharaInfo;
        }   
    }

    [Command("damage random", "on/off", true)]
    public static void SetDamageRandom(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                // The switch is inverted: "on" allows random damage by clearing
                // DisableRandomDamage.
                GameDebug.DisableRandomDamage = false;
            }
            else if (args[0] == "off")
            {
                GameDebug.DisableRandomDamage = true;
            }
        }
    }


    [Command("add buff", "", true)]
    public static void AddBuff(string[] args)
    {
        if (args.Length > 0)
        {
            int buffID = 0;
            float buffValue = 0;
            // TryParse leaves 0 on bad input, and a null result from CreateBuff ends the command.
            int.TryParse(args[0], out buffID);
            var buff = GameSystem.SkillSystem.SkillManager.CreateBuff(buffID);
            if (buff == null)
            {
                return;
            }
            if (buff.buffType == GameSystem.SkillSystem.BuffType.System)
            {
                // System buffs go through the server; other buffs are added locally to the player.
                Protocol_gm.GMSetBuff(buffID);
            }
            else
            {
                if (args.Length >= 2)
                {
                    // Remaining arguments become parameters 1, 2 and so on, and an unparsable one
                    // sets 0; "add buff 5 1.5 3" sets parameter 1 to 1.5 and parameter 2 to 3.
                    for (int i = 0; i < args.Length - 1; ++i)
                    {
                        float.TryParse(args[i + 1], out buffValue);
                        buff.SetParam(i + 1, buffValue);
                    }
                }

                if (buff != null)
                {
                    ActorManager.Instance.player.Buffs.AddBuff(buff);
                }
            }
        }
    }
}
