/*
 * Two EventArgs wrappers for buff events: one carries the BuffBehaviour involved and the other a
 * BuffBehaviourResult, each set once in the constructor and exposed read-only.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class BuffBehaviourEventArg : System.EventArgs
    {
        private BuffBehaviour _behaviour;

        public BuffBehaviourEventArg(BuffBehaviour beh)
        {
            _behaviour = beh;
        }

        public BuffBehaviour buffBehaviour
        {
            get
            {
                return _behaviour;
            }
        }
    }

    public class BuffTargetResultArg : System.EventArgs
    {
        private BuffBehaviourResult _result;

        public BuffTargetResultArg(BuffBehaviourResult result)
        {
            _result = result;
        }

        public BuffBehaviourResult Result
        {
            get
            {
                return _result;
            }
        }
    }
}
