using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class AnimationStrikeArgs : System.EventArgs
    {
        /// <summary>
        /// The constructor is private, so no code outside this class can build an instance.
        /// </summary>
        private AnimationStrikeArgs(int strikeNumber)
        {
            StrikeNumber = strikeNumber;
        }
        public int StrikeNumber { get; private set; }
    }
}
