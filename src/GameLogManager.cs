/*
 * Lazily created singleton that keeps every added GameLog in memory. It can write them, optionally
 * filtered by category, to a file in the persistent data folder. Logs are only ever appended;
 * nothing here removes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GameLogManager
{

    private static GameLogManager _instance;
    private List<GameLog> _logs;

    public GameLogManager()
    {
    }

    public static GameLogManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameLogManager();
            }
            return _instance;
        }
    }

    public List<GameLog> Logs
    {
        get
        {
            if (_logs == null)
            {
                _logs = new List<GameLog>();
            }
            return _logs;
        }
    }

    /// <summary>
    /// Stamps the entry with the local time of the call before storing it.
    /// </summary>
    public GameLog AddLog(string logContext, GameLogCatergoryType cat = GameLogCatergoryType.None, GameLogLevel level = GameLogLevel.Normal)
    {
        GameLog log = new GameLog();
        log.LogContext = logContext;
        log.CatergoryType = cat;
        log.LogLevel = level;
        log.LogTime = DateTime.Now;

        AddLog(log);

        return log;
    }

    public void AddLog(GameLog log)
    {
        Logs.Add(log);
    }

    public void WriteToFile(GameLogCatergoryType type = GameLogCatergoryType.None)
    {
        // The file name joins the month, day, hour, minute and second with no separators and no
        // zero padding.
        string filePath = Application.persistentDataPath + "/gamelog_" + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + ".log";
        using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
        {
            using (StreamWriter sw = new StreamWriter(fs))
            {
                foreach (var log in Logs)
                {
                    // None writes every entry; any other category writes only the entries that
                    // match it.
                    if (type == GameLogCatergoryType.None || log.CatergoryType == type)
                    {
                        sw.WriteLine(log.LogString);
                    }
                }
            }
        }
    }
}
