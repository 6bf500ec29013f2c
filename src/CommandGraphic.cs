/*
 * Registers console commands that switch scene visuals on or off: every LensFlare component, or
 * the root objects of each loaded scene whose name starts with "map". Any argument other than "on"
 * or "off" does nothing.
 */
using UnityEngine;
using CUDLR;
using UnityEngine.SceneManagement;
using GameSystem;

public class CommandGraphic : GameCommand
{
    [Command("lens flare", "Set Lens Flare", true)]
    public static void SetLensFlare(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "off")
            {
                // FindObjectsOfType skips components on inactive GameObjects, so flares there are
                // left unchanged.
                var flare = GameObject.FindObjectsOfType<LensFlare>();
                foreach (var curFlare in flare)
                {
                    curFlare.enabled = false;
                }
            }
            else if (args[0] == "on")
            {
                var flare = GameObject.FindObjectsOfType<LensFlare>();
                foreach (var curFlare in flare)
                {
                    curFlare.enabled = true;
                }
            }
        }
    }

    [Command("map", "", true)]
    public static void DisplayMap(string[] args)
    {
        if (args.Length > 0)
        {
            if (args[0] == "off")
            {
                // Scans every loaded scene. Deactivating the root objects hides each map's whole
                // hierarchy, and "on" reactivates the same roots.
                for (int i = 0; i < SceneManager.sceneCount; ++i)
                {
                    Scene curScene = SceneManager.GetSceneAt(i);
                    if (curScene.name.StartsWith("map"))
                    {
                        GameObject[] objs = curScene.GetRootGameObjects();
                        foreach (var curObj in objs)
                        {
                            curObj.SetActive(false);
                        }
                    }
                }
            }
            else if (args[0] == "on")
            {
                for (int i = 0; i < SceneManager.sceneCount; ++i)
                {
                    Scene curScene = SceneManager.GetSceneAt(i);
                    if (curScene.name.StartsWith("map"))
                    {
                        GameObject[] objs = curScene.GetRootGameObjects();
                        foreach (var curObj in objs)
                        {
                            curObj.SetActive(true);
                        }
                    }
                }
            }
        }
    }
}
