/*
 * Event argument carrying a single AIMemory, set once in the constructor and exposed read-only
 * through the memory property.
 */
using System;
using UnityEngine;


namespace AISystem
{
    public class AIMemoryEventArg : EventArgs
    {
        private AIMemory _memory = null;

        public AIMemory memory
        {
            get
            {
                return _memory;
            }
        }

        public AIMemoryEventArg(AIMemory mem)
        {
            _memory = mem;
        }
    }
}
