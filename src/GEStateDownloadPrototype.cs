/*
 * On entering the animator state, starts the prototype download through GameEntrance.
 */
using UnityEngine;

public class GEStateDownloadPrototype : AnimationBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameEntrance.Instance.DownloadPrototype();
    }
}
