/*
 * Console commands for the UI: show or hide the UI camera, toggle UIClip, load a UI by id, and
 * build a UI actor for the local player.
 */
using CUDLR;
using WelriLix.Module.UI;
using UnityEngine;

public class CommandUI : GameCommand
{
    /// <summary>
    /// Kept in a static field because GameObject.Find only returns active objects. Once off has
    /// hidden the camera, on could not find it again without this reference.
    /// </summary>
    static GameObject cam;

    [Command("ui", "", true)]
    public static void EnableUI(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                if (cam == null)
                {
                    cam = GameObject.Find("UICamera");
                }
                if (cam != null)
                {
                    cam.SetActive(true);
                }
            }
            else if (args[0] == "off")
            {
                if (cam == null)
                {
                    cam = GameObject.Find("UICamera");
                }
                if (cam != null)
                {
                    cam.SetActive(false);
                }
            }
        }
    }

    [Command("uiclip", "", true)]
    public static void UIClipToggle(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "on")
            {
                UIClip.setEnable(true);
            }
            else if (args[0] == "off")
            {
                UIClip.setEnable(false);
            }
            // Echoes the argument even when it is neither on nor off.
            UnityEngine.Debug.Log("UIClip " + args[0]);
        }
    }


    [Command("load ui", "", true)]
    public static void LoadUI(string[] args)
    {
        if (args.Length > 0)
        {
            int id = 0;
            // A non-numeric id parses to 0, and UI 0 is still requested.
            int.TryParse(args[0], out id);
            UIHub.instance.LoadUI(id);
            UnityEngine.Debug.Log("load ui " + args[0]);
        }
    }

    [Command("test uimodel", "", true)]
    public static void TestUIModel(string[] args)
    {
        GameSystem.Actor actor = GameSystem.ActorManager.Instance.CreateUIActor(GameSystem.PlayerManager.Instance.player as GameSystem.Character);
    }
}
