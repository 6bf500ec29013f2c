namespace GameSystem
{
    using UnityEngine;

    /// <summary>
    /// this state is needed only once after battle initializing.
    /// not a standard game mode state
    /// </summary>
    public class CommonStateGameInit : StateMachineBehaviour
    {
    }
}
