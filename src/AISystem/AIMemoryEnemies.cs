/*
 * Enemy memory holding a MainTarget and its own list of characters. The new Targets property hides
 * the base list. Code typed as AIMemory gets the base object list, while code typed as
 * AIMemoryEnemies gets this separate Character list. This class's Remember adds to neither list.
 */
using System.Collections.Generic;
using GameSystem;
using UnityEngine;
using GameSystem.SkillSystem;


namespace AISystem
{
    /// <summary>
    /// 敌人记忆
    /// </summary>
    public class AIMemoryEnemies : AIMemory
    {
        private Character _mainTarget = null;
        //集体攻打的对象
        private List<Character> _targets = null;
        
        public Character MainTarget
        {
            get
            {
                return _mainTarget;
            }
            set
            {
                _mainTarget = value;
            }
        }

        public new List<Character> Targets
        {
            get
            {
                if (_targets == null)
                {
                    _targets = new List<Character>();
                }
                
                return _targets;
            }
        }
        
        public override void Remember(object target)
        {
            
        }
    }
}
