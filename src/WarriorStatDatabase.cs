/*
 * Lazily loads the warrior per-level stat table through the inherited GetDatabase, using the path
 * and file name constants, and caches it in a static field. ClassType reports Warrior, matching
 * its case in CharacterLevelStatsDatabase.GetDatabase.
 */
using GameSystem;
using UnityEngine;

public class WarriorStatDatabase : CharacterLevelStatsDatabase
{
    private const string DatabasePath = "Resources/Databases/";
    private const string DatabaseName = "warriorStat.asset";

    private static WarriorStatDatabase _instance;

    public WarriorStatDatabase()
    { }

    public static WarriorStatDatabase Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GetDatabase<WarriorStatDatabase>(DatabasePath, DatabaseName);
            }
            return _instance;
        }
    }

    public override CharacterClassType ClassType
    {
        get
        {
            return CharacterClassType.Warrior;
        }
    }
    
}
