/*
 * Console commands, registered through the CUDLR Command attribute, that change the local player
 * while testing. Numeric arguments go through int.Parse or float.Parse, so a non-numeric value
 * throws rather than being reported. Level, rebirth and account changes are sent through
 * Protocol_gm. Stats, AI, health, model and death are changed directly on the player that
 * ActorManager holds.
 */
using CUDLR;
using WelriLix.Business.UI;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;

public class CommandPlayer : GameCommand
{
    static CustomCallbackDelegate callback;
    [Command("set player level", "Set Player Level.", true)]
    public static void SetPlayerLevel(string[] args)
    {
        if (args.Length > 0)
        {
            int level = int.Parse(args[0]);
            Debug.Log("Set Player Level " + level);
            // Levels below 1 are rejected here, while the rebirth command accepts 0.
            if (level > 0)
            {
                Protocol_gm.GMSetLevel(level);
            }
            else
            {
                Debug.Log("Level must > 0");
            }
        }
        else
        {
            Debug.Log("arguments error.");
        }
    }

    [Command("set player rebirth", "Set Player Rebirth level", true)]
    public static void SetPlayerRebirth(string[] args)
    {
        if (args.Length > 0)
        {
            int level = int.Parse(args[0]);
            Debug.Log("Set Player Level " + level);
            if (level >= 0)
            {
                Protocol_gm.GMSetReborn(level);
            }
            else
            {
                Debug.Log("Level must >= 0");
            }
        }
        else
        {
            Debug.Log("arguments error.");
        }
    }

    [Command("set player pro", "Set Player Profession", true)]
    public static void SetPlayerProfession(string[] args)
    {
        if (args.Length > 0)
        {
            int level = int.Parse(args[0]);
            Debug.Log("Set Player Profession " + level);
            if (level >= 0)
            {
            }
            else
            {
                Debug.Log("Id must >= 0");
            }
        }
        else
        {
            Debug.Log("arguments error.");
        }
    }

    [Command("show player stats", "Show Player Stats.", true)]
    public static void DisplayPlayerStats()
    {
        if (GameSystem.ActorManager.Instance.player != null)
        {
            GameSystem.ActorManager.Instance.player.OwnerActor.debugShowStats = !GameSystem.ActorManager.Instance.player.OwnerActor.debugShowStats;
        }
    }

    [Command("player ai", "Set player ai on / off", true)]
    public static void SetAI(string[] args)
    {
        if (args.Length > 0)
        {
            var player = GameSystem.ActorManager.Instance.player;
            // Only the exact strings on and off have any effect. Turning AI on takes manual
            // control away; turning it off stops the navigation agent and the AI and gives control
            // back.
            if (args[0] == "on")
            {
                player.AI.Reset();
                player.OwnerActor.Movement.enableControll = false;
            }
            else if (args[0] == "off")
            {
                player.OwnerActor.aiNaviAgent.Stop(null, false);
                player.AI.Stop();
                player.OwnerActor.Movement.enableControll = true;
            }
        }
    }

    [Command("set player hp", "Set player hp", true)]
    public static void SetPlayerHp(string[] args)
    {
        if (args.Length > 0)
        {
            var vital = GameSystem.ActorManager.Instance.player.Stats.GetStat<GameSystem.ActorVital>(GameSystem.ActorStatType.Health);
            // Writes the current health value directly, with no clamping in this method.
            vital.CurrentValue = float.Parse(args[0]);
        }
    }

    /// <summary>
    /// Switches the player to the character data with the given id. The model is replaced, and the
    /// default skill is replaced only if the first listed skill differs. Stats are then
    /// reconfigured for that id, and sight range gets a base value of 10000.
    /// </summary>
    [Command("set player", "Set player", true)]
    public static void SetPlayer(string[] args)
    {
        if (args.Length > 0)
        {
            int charaId = int.Parse(args[0]);
            var chara = GameSystem.CharacterDatabase.Instance.GetById(charaId);
            if (chara.Model != null)
            {
                var player = GameSystem.ActorManager.Instance.player;
                var flag = player.OwnerActor.Movement.enableControll;
                player.SetPrefab(GameSystem.CharacterModelType.Debug, chara.Model);
                player.ChangeModel();

                if (chara.Skills.Count > 0)
                {
                    if (chara.Skills[0] != player.SkillMgr.DefaultSkill.Id)
                    {
                        player.SkillMgr.DefaultSkill = GameSystem.SkillSystem.SkillManager.CreateSkill(chara.Skills[0]);
                    }
                }
                player.Stats.ConfigurateStats(chara.Id);
                GameSystem.ActorStat stat = player.Stats.CreateOrGetStat(GameSystem.ActorStatType.SightRange);
                stat.SetBaseValue(10000);

                // Restores the flag read before the swap, so changing the model leaves manual
                // control as it was.
                player.OwnerActor.Movement.enableControll = flag;
            }
        }
    }

    [Command("player die", "Die", true)]
    public static void PlayerDie(string[] args)
    { 
        // Kills the player with no killer, then ends the current game mode.
        GameSystem.ActorManager.Instance.player.Die(null, false);
        GameSystem.GameRoot.Instance.CurrentGameMode.GameOver();
    }

    [Command("hacked character", "hacked character", true)]
    public static void HackedCharacter(string[] args)
    { 
        if (args.Length > 0)
        {
            int gmType = int.Parse(args[0]);

            // Stores the id on the login scene, then an automation command clicks the select
            // button of the character slot, and a tip confirms the change.
            UIScene_Login.instance.hacked_character_id = gmType;

            AutomationCommandUIClick.ExecuteString("Click ItemCharaSlot,Btn_Select,0");
            UIHudText_ValsChangeTip.instance.Show("Haked Player:"+gmType.ToString(), 400);
        }
    }

    [Command("switch account", "switch account", true)]
    public static void SwitchAccount(string[] args)
    { 
        if (args.Length > 0)
        {
            int id = int.Parse(args[0]);
            // Of the two callbacks, the first saves the new account name, a fixed password and
            // login type 0 as local login settings and shows a tip; the second is empty.
            Protocol_gm.GMHackLogin(id);

            ProtocolManager.SetHttpCallback(() =>
            {
                LD.Set("Account-guest", DataStorage.Instance.my_account_info.account);
                LD.Set("Account-psw", "123456");
                LD.Set("LoginType", 0);
                UIHudText_ValsChangeTip.instance.Show("Account Changed For Character:" + id.ToString(), 400);
            }, () =>
            {
            });
        }
    }
}
