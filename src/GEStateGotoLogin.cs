/*
 * On entering the animator state, sends the game to the login screen through GameEntrance.
 */
using UnityEngine;

public class GEStateGotoLogin : AnimationBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameEntrance.Instance.GotoLogin();
    }
}
