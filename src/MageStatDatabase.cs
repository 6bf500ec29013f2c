/*
 * Lazily loads the mage per-level stat table through the inherited GetDatabase, using the path and
 * file name constants, and caches it in a static field. ClassType reports Mage, matching its case
 * in CharacterLevelStatsDatabase.GetDatabase.
 */
using GameSystem;
using UnityEngine;

public class MageStatDatabase : CharacterLevelStatsDatabase
{
    private const string DatabasePath = "Resources/Databases/";
    private const string DatabaseName = "mageStat.asset";

    private static MageStatDatabase _instance;

    public MageStatDatabase()
    { }

    public static MageStatDatabase Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GetDatabase<MageStatDatabase>(DatabasePath, DatabaseName);
            }
            return _instance;
        }
    }

    public override CharacterClassType ClassType
    {
        get
        {
            return CharacterClassType.Mage;
        }
    }
    
}
