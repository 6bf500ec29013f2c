/*
 * Holds an event-argument type for auto-cast toggles and a lazily loaded database of FSM
 * controller assets. The database hands out pooled controller instances by id or by name. The
 * singleton is loaded on first access to Instance from a fixed path and file name. Both
 * CreateAIInstance overloads look up an asset and pass it to the FSMAIController pool, and return
 * null when no asset matches.
 */
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// Carries one flag saying whether auto-cast is on; it can only be set through the constructor.
    /// </summary>
    public class AutoCastSkillChangeEventArgs : System.EventArgs
    {
        private bool _autoCast;

        public AutoCastSkillChangeEventArgs(bool autoCast)
        {
            AutoCast = autoCast;
        }

        public bool AutoCast
        {
            get{ return _autoCast; }
            private set{ _autoCast = value; }
        }
    }

    public class AIControllerDatabase : BaseDatabase<FSMAIControllerAsset>
    {
        private const string DatabasePath = "Resources/Databases/";
        private const string DatabaseName = "AIDatabase.asset";
        private static AIControllerDatabase _instance;

        public static AIControllerDatabase Instance
        {
            get
            {
                // Loads once; later reads reuse the cached database.
                if (_instance == null)
                {
                    _instance = GetDatabase<AIControllerDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        public virtual FSMAIController CreateAIInstance(int id)
        {
            FSMAIControllerAsset asset = GetById(id);
            if (asset == null)
            {
                return null;
            }

            FSMAIController inst = null;
            inst = ObjectPool<FSMAIController>.GetInstance().GetObjectFromPool(asset);
            return inst;
        }

        public virtual FSMAIController CreateAIInstance(string name)
        {
            FSMAIControllerAsset asset;
            // A linear scan in list order, so when two assets share a name the first one wins; the
            // == comparison is case-sensitive.
            for (int i = 0; i < Objects.Count; i++)
            {
                asset = Objects[i];
                if (asset.Name == name)
                {
                    FSMAIController inst = null;
                    inst = ObjectPool<FSMAIController>.GetInstance().GetObjectFromPool(asset);
                    return inst;
                }
            }
            return null;
        }
    }
}
