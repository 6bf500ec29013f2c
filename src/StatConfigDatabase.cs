/*
 * Singleton database of StatConfigAsset entries, loaded lazily through GetDatabase from the path
 * and file name constants, with lookup by character class.
 */
using GameSystem;
using UnityEngine;

public class StatConfigDatabase : BaseDatabase<StatConfigAsset>
{
    private const string DatabasePath = "Resources/Databases/";
    private const string DatabaseName = "StatConfigDatabase.asset";

    private static StatConfigDatabase _instance;
    public static StatConfigDatabase Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GetDatabase<StatConfigDatabase>(DatabasePath, DatabaseName);
            }
            return _instance;
        }
    }

    /// <summary>
    /// Returns the first config whose ClassType matches, or null when no entry has that class.
    /// </summary>
    public StatConfigAsset GetByClassType(CharacterClassType type)
    {
        foreach (var point in Objects)
        {
            if (point.ClassType == type)
            {
                return point;
            }
        }
        return null;
    }
}
