/*
 * Lists icon names from the Resources/Icon folder on disk, searching all subfolders, and returns
 * an empty list when the folder is missing.
 */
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
            // The relative path resolves against the process working directory.
            string iconPath = "Resources/Icon/";
            if (Directory.Exists(iconPath))
            {
                DirectoryInfo iconDir = new DirectoryInfo(iconPath);
                FileInfo[] files = iconDir.GetFiles("*", SearchOption.AllDirectories);
                Debug.Log(files.Length);
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Name.EndsWith(".meta"))
                    {
                        continue;
                    }
                    else
                    {
                        // Keeps only the file name and removes every ".png", so "ui/a.png" gives
                        // "a".
                        r.Add(files[i].Name.Replace(".png", string.Empty));
                    }
                }
            }

            return r;
        }
    }
}
