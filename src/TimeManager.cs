/*
 * Keeps a server-synchronised clock. SyncServerTime stores the parsed server time together with
 * Network.time at that moment, and Now adds the Network.time elapsed since then, minus the
 * latency, to that stored time.
 */
using UnityEngine;
using System;

/// <summary>
/// 时间管理器
/// </summary>
public class TimeManager
{
    private static DateTime _syncDateTime = new DateTime();
    private static double _syncTime = 0;
    private static double _latency = 0.0;

    public static double time { get { return Network.time; } }

    public static DateTime Now
    {
        get
        {   
            // For example, a sync at Network.time 100 with latency 0.5, read at 110, gives the
            // server time plus 9.5 seconds. Before any sync, the base is DateTime's default value.
            double passed = 0;
            passed = Network.time - _syncTime - _latency;
            return _syncDateTime.AddSeconds(passed);
        }
    }

    /// <summary>
    /// 同步服务器时间
    /// </summary>
    /// <param name="serverTime">The server time.</param>
    public static void SyncServerTime(string serverTime)
    {
        SyncServerTime(serverTime, 0f);
    }

    public static void SyncServerTime(string serverTime, float latency)
    {
        // If DateTime.Parse throws, none of the assignments below run, so the previous sync stays
        // in place.
        _syncDateTime = DateTime.Parse(serverTime);
        _latency = latency;
        _syncTime = Network.time;
    }

    public static DateTime ParseTime(string timeString)
    {
        return DateTime.Parse(timeString);
    }


    /// <summary>
    /// 获取当前时间(会实时算本地时间)与结束时间的差
    /// </summary>
    /// <param name="endTime">结束时间</param>
    /// <returns>现在到结束时间的秒数</returns>
    public static double GetDurationFromNow(string endTime)
    {
        // The result is positive while endTime is still ahead of Now and negative once it has
        // passed.
        return ParseTime(endTime).Subtract(Now).TotalSeconds;
    }

    public static double GetPassedTime(string startTime)
    {
        var startDateTime = ParseTime(startTime);
        var duration = Now.Subtract(startDateTime);
        return duration.TotalSeconds;
    }
}
