/*
 * Event payloads for experience and level changes. GainExpEventArgs carries the amount gained, and
 * LevelChangeEventArgs carries the new and old level, each set once by its constructor.
 */
using System;
using UnityEngine;
using GameSystem;

namespace GameSystem
{
    public class GainExpEventArgs : EventArgs
    {
        public GainExpEventArgs(int expGained)
        {
            ExpGained = expGained;
        }
        
        public int ExpGained { get; private set; }
    }

    public class LevelChangeEventArgs : EventArgs
    {
        public LevelChangeEventArgs(int newLevel, int oldLevel)
        {
            NewLevel = newLevel;
            OldLevel = oldLevel;
        }
        
        public int NewLevel { get; private set; }
        public int OldLevel { get; private set; }
    }
}
