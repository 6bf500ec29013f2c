/*
 * Sends client facts to the server as name and value strings through
 * Protocol_character.SyncSystemInfo. These are a packed version number, the first recorded loading
 * time, a single frame-rate sample, and the device model and operating system.
 */
using GameSystem;
using GameSystem.SkillSystem;
using System;
using Utility.JobSystem;
using Utility;
using UnityEngine;

public class SystemStatistic
{
    private static float loading_time;

    private static int sync_once;

    /// <summary>
    /// 服务端用数字存储版本，方便对版本进行统计分析
    /// </summary>
    public static long version
    {
        get
        {
            long totalVersion = 0;
            string version = GameManager.ClientVersion;
            string[] subVersions = version.Split('.');
            if (subVersions.Length == 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    int val = 0;
                    int.TryParse(subVersions[i], out val);
                    totalVersion = totalVersion * 100000 + val;
                }
            }
            return totalVersion;
        }
    }


    public static void SetLoadingTime()
    {
        // Only the first call records Time.time; later calls keep that value as long as it is
        // non-zero.
        if (loading_time == 0)
        {
            loading_time = Time.time;
        }
    }

    public static void SyncVersion()
    {
        Protocol_character.SyncSystemInfo("version", version.ToString());
    }

    public static void SyncLoadingTime()
    {
        Protocol_character.SyncSystemInfo("loading_time", loading_time.ToString());
    }

    public static void SyncFps()
    {
        // Sends at most once, and only after FPSDisplay reports a positive rate, so a zero reading
        // is never sent.
        if (sync_once == 0)
        {
            if (FPSDisplay.fps > 0)
            {
                Protocol_character.SyncSystemInfo("fps", FPSDisplay.fps.ToString());
                sync_once = 1;
            }
        }
    }

    public static void SyncDeviceInfo()
    {
        Protocol_character.SyncSystemInfo("model", SystemInfo.deviceModel);
        Protocol_character.SyncSystemInfo("system", SystemInfo.operatingSystem);
    }
}
