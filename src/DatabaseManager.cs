/*
 * Keeps a lazily created singleton that loads the game's scriptable databases one after another in
 * a coroutine and lets them refresh from prototype data. The first Instance access creates the
 * manager and starts loading, but returns before the databases are ready. Inited turns true only
 * after the last load completes. UpdateByPrototype walks whatever Databases holds and then
 * refreshes ConversationManager.
 */
using System.Collections;
using System.Collections.Generic;
using GameSystem;
using GameSystem.ItemSystem;
using GameSystem.SkillSystem;
using Utility.JobSystem;

public class DatabaseManager : IServerNotifyHandler
{
    /// <summary>
    /// Set to false at the start of each InitDatabases call and to true at the end of
    /// LoadDatabaseJob. While it is false, Databases may be empty or only partly filled.
    /// </summary>
    public bool Inited = false;
    
    private static DatabaseManager _instance;
    private List<ScriptableDatabase> _databases;
    
    public static DatabaseManager Instance{
        get{
            if( _instance == null ){
                _instance = new DatabaseManager();
                // Loading starts here but finishes in later frames through the job, so Instance
                // can hand out a manager whose Databases list is empty or partial.
                _instance.InitDatabases();
            }
            return _instance;
        }
    }
    public List<ScriptableDatabase> Databases
    {
        get
        {
            if (_databases == null)
            {
                _databases = new List<ScriptableDatabase>();
            }
            return _databases;
        }
    }
    
    public void InitDatabases()
    {
        Inited = false;
        // The loading coroutine is handed to Job.Make; calling this again restarts loading from an
        // empty list.
        Job.Make(LoadDatabaseJob());
    }

    IEnumerator LoadDatabaseJob()
    {
        //谨慎的初始化需要依赖关系的数据表。
        Databases.Clear();
        
        AssetLoadOp op = null;
        
        // Each table loads only after the previous one finishes, with the coroutine yielding null
        // until op.IsDone, so the list keeps this order.
        op = ItemDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        // The cast throws if the loaded asset is not a ScriptableDatabase; a null asset passes the
        // cast and is added as null.
        Databases.Add((ScriptableDatabase) op.Asset);
            
        op = ItemDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
            
        op = SkillDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
            
        op = SkillRuneDatabase.LoadSkillRuneDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
            
        op = BuffDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
        
        op = CharacterDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
        
        op = NormalStageDatabase.LoadNormalStageDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
            
        op = ArenaStageDatabase.LoadArenaStageDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = DevilSpaceDatabase.LoadDevilSpaceDatabase();
        while (op.IsDone == false) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = SkyTowerDatabase.LoadSkyTowerDatabase();
        while (op.IsDone == false) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = EquipmentSetDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
        
        op = EquipmentSlotDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = ProfessionDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = PetStarDatabase.LoadDatabase();
        while (op.IsDone == false) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = MonsterDatabase.LoadMonsterDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = GuildRaidStageDatabase.LoadRaidStageDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = StageDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);

        op = ActorStatTypeDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
        
        op = ItemQualityDatabase.LoadDatabase();
        while( op.IsDone == false ) yield return null;
        Databases.Add((ScriptableDatabase) op.Asset);
        
        Inited = true;
    }

    /// <summary>
    /// Part of IServerNotifyHandler; no server events are registered or removed.
    /// </summary>
    public void RegisterServerEvents()
    {
        
    }

    public void UnRegisterServerEvents()
    {
        
    }

    public void UpdateByPrototype()
    {
        GameDebug.BeginSample("DatabaseManager.UpdatePrototype");
        // Databases are updated in load order before ConversationManager, between matching
        // BeginSample and EndSample calls.
        foreach (ScriptableDatabase db in Databases) db.UpdateByPrototype();
        ConversationManager.UpdateByPrototype();
        GameDebug.EndSample();
    }
}
