/*
 * Event argument carrying a single AIAction, set once in the constructor and exposed read-only
 * through the action property.
 */
using System;
using UnityEngine;


namespace AISystem
{
    public class AIActionEventArg : EventArgs
    {
        private AIAction _action = null;

        public AIAction action
        {
            get
            {
                return _action;
            }
        }

        public AIActionEventArg(AIAction act)
        {
            _action = act;
        }
    }
}
