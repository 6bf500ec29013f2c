/*
 * Lazily loads the archer per-level stat table through the inherited GetDatabase, using the path
 * and file name constants, and caches it in a static field. Its ClassType reports Assassin, which
 * is the case CharacterLevelStatsDatabase.GetDatabase routes to this database.
 */
using GameSystem;
using UnityEngine;

public class ArcherStatDatabase : CharacterLevelStatsDatabase
{
    private const string DatabasePath = "Resources/Databases/";
    private const string DatabaseName = "archerStat.asset";

    private static ArcherStatDatabase _instance;

    public ArcherStatDatabase()
    { }

    public static ArcherStatDatabase Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GetDatabase<ArcherStatDatabase>(DatabasePath, DatabaseName);
            }
            return _instance;
        }
    }

    public override CharacterClassType ClassType
    {
        get
        {
            return CharacterClassType.Assassin;
        }
    }
    
}
