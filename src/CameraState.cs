/*
 * Animator state behaviours that route each camera state's per-frame work to CameraCharacter
 * through CameraManager.Instance. The arrive state calls BeginArriveNewLevel on entry and
 * UpdateArriveNewLevel every frame. The follow state passes the player's transform to
 * UpdateFollowTarget, and the next-level state calls UpdateToNextLevel.
 */
using UnityEngine;
using GameSystem;
using Utility;

public class CameraStateArriveNewLevel : AnimationBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        CameraManager.Instance.MainCamera.BeginArriveNewLevel();
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        CameraManager.Instance.MainCamera.UpdateArriveNewLevel();
    }

}

public class CameraStateFollow : AnimationBehaviour
{

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // This is null when there is no player actor, and UpdateFollowTarget then does nothing.
        Transform target = CameraManager.Instance.Target;
        CameraCharacter camera = CameraManager.Instance.MainCamera;
        camera.UpdateFollowTarget(target);
    }

}

public class CameraStateToNextLevel : AnimationBehaviour
{
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        CameraCharacter camera = CameraManager.Instance.MainCamera;
        camera.UpdateToNextLevel();
    }

}
