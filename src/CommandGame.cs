/*
 * Registers console commands that switch to test game modes, reload into the local launcher scene,
 * change game speed and write the game log to a file.
 */
using UnityEngine;
using CUDLR;
using GameSystem;
using UnityEngine.SceneManagement;


// 游戏命令 （do方法可以继续细分）

public class CommandGame : GameCommand
{
    [Command("test PVP", "", true)]
    public static void TestPVP(string[] args)
    {
        GameSystem.GameManager.Instance.SetNextGameMode(GameModeType.PVPArena, 400001, 907);
    }

    [Command("test ST", "", true)]
    public static void TestSkyTower(string[] args)
    {
        if(args.Length>0)
        {
            // Type 1 and type 2 each pick a mode and any other number does nothing; with no
            // argument SkyTower starts at 200001. int.Parse throws on non-numeric input.
            int type = int.Parse(args[0]);
            if(type ==1)
            {
                GameSystem.GameManager.Instance.SetNextGameMode(GameModeType.SkyTower, 200007, 0);
            }else if (type==2)
            {
                GameSystem.GameManager.Instance.SetNextGameMode(GameModeType.GuildRaid, 601001, 0);
            }
        }else
        {
            GameSystem.GameManager.Instance.SetNextGameMode(GameModeType.SkyTower, 200001, 0);
        }
    }

    [Command("test stage", "", true)]
    public static void TestStage(string[] args)
    {
        // Releases these managers before loading the scene named LocalGameLauncher.
        GameEntrance.Instance.Release();
        GameRoot.Instance.Release();
        StageManager.Instance.Release();
        LevelLoader.Instance.Release();
        SceneManager.LoadScene("LocalGameLauncher");
    }

    /// <summary>
    /// 游戏逻辑 速度调整
    /// </summary>
    /// <param name="args"></param>
    [Command("game speed","",true)]
    public static void SetGameSpeed(string[] args)
    {
        if (args.Length > 0)
        {
            float speed = 1;
            // TryParse writes 0 on failure, so an unparsable value sets the game speed to 0.
            float.TryParse(args[0], out speed);
            GameDebug.GameSpeed = speed;
        }
    }

    [Command("gamelog out", "", true)]
    public static void OutputLog(string[] args)
    {
        GameLogCatergoryType catergory = GameLogCatergoryType.None;
        if (args.Length > 0)
        {
            int t = 0;
            // The number is cast to the category enum. Without an argument None is used, and an
            // unparsable argument gives category 0.
            int.TryParse(args[0], out t);
            catergory = (GameLogCatergoryType)t;
        }
        GameLogManager.Instance.WriteToFile(catergory);
    }
}
