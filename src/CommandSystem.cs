/*
 * Console commands for general testing: the debug panel and log display, GM requests for time,
 * adventures and profile saves, a prototype data reload, automation recording, cutscenes and a
 * bad-network toggle. Most of them only flip a static flag or pass parsed arguments on.
 */
using System;
using CUDLR;
using Consolation;
using GameSystem;
using UnityEngine;

public class CommandSystem : GameCommand
{
    [Command("protocol panel", "Open Close Debug Panel", true)]
    public static void SetStageId(string[] args)
    {
        if (args.Length > 0)
        {
            // Any argument other than off turns the panel on.
            if (args[0] == "off") 
            {
                DeveloperConsole.Instance.SetDebugPanel(false);
            }
            else
            {
                DeveloperConsole.Instance.SetDebugPanel(true);
            }
        }
    }

    [Command("time forward", "time forward time(minute)", true)]
    public static void TimeForward(string[] args)
    {
        // A single argument is split on commas into minutes and an optional reduce value, so 30,5
        // sends 30 and 5, and 30 alone sends 30 and 0. With two arguments each is read by
        // TryParse, which leaves 0 on a bad value and so overrides the default count of 1.
        if (args.Length == 1)
        {
            string[] param = (args[0]).Split(',');
            int min = int.Parse(param[0]);
            int reduce = 0;
            if (param.Length > 1)
            {
                reduce = int.Parse(param[1]);
            }
            Debug.Log("Time forward " + min + " " + reduce);
            Protocol_gm.GMTimeForward(min, reduce);
        }
        else if (args.Length == 2)
        {
            int id = 0;
            int count = 1;
            int.TryParse(args[0], out id);
            int.TryParse(args[1], out count);
            Debug.Log("Add Item " + id + " " + count);
            Protocol_gm.GMTimeForward(id, count);
        }
    }

    [Command("finish adventure", "finish adventure", true)]
    public static void FinishAdventure(string[] args)
    {
        Protocol_gm.GMFinishAdventure(1);
    }

    [Command("gmsave", "gmsave", true)]
    public static void GMSave(string[] args)
    {
        // Saves under the name default unless a name is given.
        string saveName = "default";
        if (args.Length > 0)
        {
            saveName = args[0];
        }
        
        Protocol_gm.GMSaveProfile(0, saveName);
    }
    
    [Command("prototype_update", "prototype update now", true)]
    public static void PrototypeUpdate(string[] args)
    {
        DataManager.initPrototype(false);
    }

    [Command("debug log", "debug log", true)]
    public static void DebugLog(string[] args)
    {
        LogDisplay.visible = !LogDisplay.visible;
    }

    [Command("record", "automation record", true)]
    public static void RecordCommand(string[] args)
    {
        int id = 0; 
        // The argument off stops recording. A missing, zero or non-numeric id starts recording
        // with the fixed default id instead.
        if(args.Length > 0)
        {
            if( args[0] == "off" )
            {
                AutomationRecord.EndRecord();
                return;
            }
            int.TryParse(args[0], out id);
        }
        if(id > 0)
        {
            AutomationRecord.StartRecord(id, 0);
        } 
        else
        {
            AutomationRecord.StartRecord(2000001, 0);
        }
    }
    
    [Command("mytest", "", true)]
    public static void MyTest(string[] args)
    {
        GameSystem.Stage stage = StageManager.Instance.CreateStage(StageType.SingleplayStage, 1, 1);
    }

    [Command("show jobs", "", true)]
    public static void ShowJobs(string[] args)
    {
        GameDebug.ShowJobStats = !GameDebug.ShowJobStats;
    }

    [Command("play cutscene", "play cutscene", true)]
    public static void PlayCutscene(string[] args)
    {
        // Needs exactly one argument; int.Parse throws on a non-numeric one.
        if (args.Length == 1)
        {
            int cutsceneId = int.Parse(args[0]);
            CutSceneManager.Instance.PlayCutscene(cutsceneId);
        }
        else return;
    }

    [Command("bad network", "bad network", true)]
    public static void BadNetwork(string[] args)
    {
        HttpManager.testBadNetwork = !HttpManager.testBadNetwork;
    }
}
