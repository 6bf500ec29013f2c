/*
 * Keeps two things: a cache of AI animator controllers loaded from Resources/AI by asset name,
 * shared by every manager, and one character's AI memories keyed by memory type. PreloadAssets
 * fills the cache up front, and GetAIController falls back to a single Resources.Load for any name
 * the cache lacks. The memory map is created on first access, and Recycle empties it after
 * recycling each memory.
 */
using System.Collections.Generic;
using GameSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// A character's AI memories, and the AI animator controllers by AI name, kept under
    /// Resources/AI.
    /// </summary>
    public class AIManager
    {
        private const string ControllerPath = "AI";

        /// <summary>
        /// Static, so it is shared by all managers; loading an asset whose name is already cached
        /// replaces the entry.
        /// </summary>
        private static Dictionary<string, RuntimeAnimatorController> _controllers = new Dictionary<string, RuntimeAnimatorController>();

        private Dictionary<AIMemoryType, AIMemory> _memories;

        public Character ParentChara { get; set; }

        public Dictionary<AIMemoryType, AIMemory> Memories
        {
            get
            {
                // Creating the map here means Memories never returns null.
                if (_memories == null)
                {
                    _memories = new Dictionary<AIMemoryType, AIMemory>();
                }
                return _memories;
            }
        }

        public static void PreloadAssets()
        {
            foreach (Object obj in Resources.LoadAll(ControllerPath, typeof(RuntimeAnimatorController)))
            {
                _controllers[obj.name] = obj as RuntimeAnimatorController;
            }
        }

        /// <summary>
        /// Null when no controller has this name.
        /// </summary>
        public static RuntimeAnimatorController GetAIController(string aiName)
        {
            RuntimeAnimatorController controller;
            // Only a controller that loads is stored, so a name with no asset goes through
            // Resources.Load again on each call.
            if (!_controllers.TryGetValue(aiName, out controller))
            {
                controller = Resources.Load(ControllerPath + "/" + aiName, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
                if (controller != null)
                {
                    _controllers[aiName] = controller;
                }
            }
            return controller;
        }

        /// <summary>
        /// Null when nothing of this type is remembered or it is not a T.
        /// </summary>
        public T GetMemory<T>(AIMemoryType memType) where T : AIMemory
        {
            AIMemory memory;
            if (Memories.TryGetValue(memType, out memory))
            {
                // The as cast gives null, rather than throwing, when the stored memory is of
                // another subclass.
                return memory as T;
            }
            return null;
        }

        public void Recycle()
        {
            foreach (AIMemory memory in Memories.Values)
            {
                memory.Recycle();
            }
            // Clearing comes after the loop, because changing the dictionary while enumerating its
            // values would break the foreach.
            Memories.Clear();
        }
    }
}
