using GameSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// The auto-battle AI of monsters and of the player in a stage; adds nothing to AI_Normal.
    /// </summary>
    public class AI_MonsterNormal : AI_Normal
    {
        public AI_MonsterNormal()
        {
        }
    }
}
