/*
 * On entering the animator state, has AudioManager load the audio.
 */
using UnityEngine;

public class GEStateLoadAudio : AnimationBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AudioManager.Instance.LoadAudio();
    }
}
