/*
 * Hands asset initialisation to GameEntrance when this animator state is entered.
 */
using UnityEngine;

using Utility;

public class GEStateInitAssets : AnimationBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameEntrance.Instance.InitAssets();
    }
}
