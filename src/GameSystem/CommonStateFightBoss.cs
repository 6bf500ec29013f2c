namespace GameSystem
{
    using UnityEngine;

// Not needed, for there are only two levels each battle, one is map, one is boss
    public class CommonStateFightBoss : StateMachineBehaviour
    {
    }
}
