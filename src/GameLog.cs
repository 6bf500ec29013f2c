/*
 * One log entry holding a category, level, time and text; LogString formats it as the time, a
 * colon, the text and a trailing newline.
 */
using System;

public class GameLog
{
    private GameLogCatergoryType _cateType;
    private GameLogLevel _level;
    private DateTime _dateTime;
    private string _logContext;

    public GameLog()
    {
    }

    public GameLogCatergoryType CatergoryType
    {
        get { return _cateType; }
        set { _cateType = value; }
    }

    public GameLogLevel LogLevel
    {
        get { return _level; }
        set { _level = value; }
    }

    public DateTime LogTime
    {
        get { return _dateTime; }
        set { _dateTime = value; }
    }

    public string LogContext
    {
        get { return _logContext; }
        set { _logContext = value; }
    }

    public string LogString
    {
        get
        {
            // WriteToFile uses WriteLine, so this trailing newline leaves a blank line after each
            // entry in the file.
            return string.Format("{0}: {1}\n", LogTime.ToString(), LogContext);
        }
    }
}
