using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class AnimationStrikeArgs : System.EventArgs
    {
        /// <summary>
        /// Carries the number of the animation strike that was reached.
        /// </summary>
        public AnimationStrikeArgs(int strikeNumber)
        {
            StrikeNumber = strikeNumber;
        }
        public int StrikeNumber { get; private set; }
    }
}
