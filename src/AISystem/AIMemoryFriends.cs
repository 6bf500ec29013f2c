/*
 * Friend memory that keeps a Character list created on first read. This list is separate from the
 * base Targets list, so Remember and Forget never change it.
 */
using System.Collections.Generic;
using GameSystem;
using UnityEngine;
using GameSystem.SkillSystem;

namespace AISystem
{
    /// <summary>
    /// 朋友记忆
    /// </summary>
    public class AIMemoryFriends : AIMemory
    {
        private List<Character> _friends = null;

        public List<Character> Friends
        {
            get
            {
                if (_friends == null)
                {
                    _friends = new List<Character>();
                }

                return _friends;
            }
        }
    }
}
