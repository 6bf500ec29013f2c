/*
 * Player AI that adds nothing to the inherited AI_Normal behaviour.
 */
using GameSystem;
using UnityEngine;

namespace AISystem
{
    public class AI_PlayerNormal : AI_Normal
    {
        public AI_PlayerNormal()
        {
        }
    }
}
