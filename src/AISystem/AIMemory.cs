/*
 * Base class for AI memories: a container of remembered objects, obtained from per-subtype object
 * pools through CreateInstance. Targets is created on first access and works as a set. Remember
 * adds an object only when it is not already present, and Forget removes it only when present,
 * both by linear search. Subtypes may replace this behaviour, as AIMemoryTarget does to keep only
 * the latest object.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using GameSystem.SkillSystem;
using AISystem;


namespace AISystem
{
    /// <summary>
    /// AI记忆类信
    /// </summary>
    public abstract class AIMemory : GameComponent
    {
        private AIMemoryType _memoryType;
        private List<object> _targets = null;

        public AIMemoryType MemoryType
        {
            get
            {
                return _memoryType;
            }
            set
            {
                _memoryType = value;
            }
        }

        //记忆能识别的对象
        public List<object> Targets
        {
            get
            {
                if (_targets == null)
                {
                    _targets = new List<object>();
                }
                return _targets;
            }
        }

        protected AIMemory()
        {
        }

        /// <summary>
        /// Each handled type comes from its own pool, and any other AIMemoryType yields null.
        /// MemoryType is not assigned on the returned object here.
        /// </summary>
        public static AIMemory CreateInstance(AIMemoryType type)
        {
            AIMemory memory = null;
            
            switch (type)
            {
                case AIMemoryType.Enemies:
                    memory = ObjectPool<AIMemoryEnemies>.Instance.GetObjectFromPool();
                    break;
                    
                case AIMemoryType.Friends:
                    memory = ObjectPool<AIMemoryFriends>.Instance.GetObjectFromPool();
                    break;
                    
                case AIMemoryType.Target:
                    memory = ObjectPool<AIMemoryTarget>.Instance.GetObjectFromPool();
                    break;
                    
                case AIMemoryType.WayPoint:
                    memory = ObjectPool<AIMemoryWayPoint>.Instance.GetObjectFromPool();
                    break;
            }

            return memory;
        }

        /// <summary>
        /// 记住对象
        /// </summary>
        /// <param name="target"></param>
        public virtual void Remember(object target)
        {
            // Duplicates are ignored, so remembering the same object twice leaves a single entry.
            if (Targets.Contains(target) == false)
            {
                Targets.Add(target);
            }
        }

        /// <summary>
        /// 遗忘
        /// </summary>
        /// <param name="target"></param>
        public virtual void Forget(object target)
        {
            if (Targets.Contains(target) == true)
            {
                Targets.Remove(target);
            }
        }
    }
}
