using System;
using System.Collections.Generic;
using WelriLix.Util.Notify;
using System.IO;
using UnityEngine;

namespace WelriLix.Module.Asset
{
    public static class AssetAutoCollector
    {
        public static List<string> AutoCollect()
        {
            List<string> r = new List<string>();
            // This relative path resolves against the working directory. When it is missing, the
            // list is empty.
            string pu = "Resources/Icon/";
            if (Directory.Exists(pu))
            {
                DirectoryInfo ress = new DirectoryInfo(pu);
                // Subfolders are searched too, and only file names are kept, so one name in two
                // folders appears twice.
                FileInfo[] piles = ress.GetFiles("*", SearchOption.AllDirectories);
                Debug.Log(piles.Length);
                for (int i = 0; i < piles.Length; i++)
                {
                    if (piles[i].Name.EndsWith(".meta"))
                    {
                        continue;
                    }
                    else
                    {
                        // Every ".png" in the name is removed, so "a.png" gives "a". Other
                        // extensions stay.
                        r.Add(piles[i].Name.Replace(".png", string.Empty));
                    }
                }
            }

            return r;
        }
    }
}
