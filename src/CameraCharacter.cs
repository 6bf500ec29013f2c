/*
 * Drives a follow camera through an Animator: PlayArriveNewLevel, PlayRebirth and GotoNextLevel
 * set triggers, and the camera state behaviours then call UpdateFollowTarget, UpdateToNextLevel,
 * or BeginArriveNewLevel and UpdateArriveNewLevel. The follow position is the target minus the
 * camera's forward vector times distance. A smoothed lead offset is added, pointing along the
 * target's motion or, near a live AI target, along its facing. The level-transition methods share
 * passedTime, and each method that starts a transition resets it.
 */
using System;
using UnityEngine;
using GameSystem;
using Utility;


public class CameraCharacter : MonoBehaviour
{

    public GameObject Listener;

    public float speed = 30;
    /// <summary>
    /// World units kept behind the target along the camera's forward axis in every follow and
    /// teleport calculation.
    /// </summary>
    public float distance = 10;
    public int angle = 60;
    public int angle2 = -45;
    /// <summary>
    /// Smoothing times passed to SmoothDamp. dampMoving is used when the target moves or the camera
    /// is over 10 units from its goal, and dampStanding otherwise. dampOffset smooths the lead
    /// offset.
    /// </summary>
    public float dampMoving = 0.05f;
    public float dampStanding = 0.1f;
    public float dampOffset = 0.2f;
    /// <summary>
    /// Lead offset lengths. In battle the step is scaled by the opponent's ScaleSize, so a step of
    /// 1 against ScaleSize 2 leads by 2 units.
    /// </summary>
    public float forwardStep = 0.5f;
    public float forwardStepBattle = 1.0f;

    public float toNextLevelSpeed = 20f;
    public float rebirthSpeed = 40f;
    private float passedTime = 0;

    /// <summary>
    /// SmoothDamp velocity carried between frames. UpdateFollowTarget declares a local velocity
    /// that shadows this field, so that method writes the field through this.velocity.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
    /// <summary>
    /// Together with lastOffset, holds the lead offset's smoothing state from one frame to the
    /// next.
    /// </summary>
    private Vector3 velOffset = Vector3.zero;
    private Vector3 lastOffset = Vector3.zero;
    private Animator _animator;
    public Animator CameraAnimator
    {
        get
        {
            if (_animator == null)
            {
                _animator = gameObject.GetComponent<Animator>();
            }
            return _animator;
        }
    }

    public Camera mainCamera;
    public Actor TargetActor
    {
        get
        {
            return _targetActor;
        }
        set
        {
            _targetActor = value;
        }
    }

    private bool rebirth = false;

    private Actor _targetActor;
    private Character battleTarget;

    void Start()
    {
        // Resetting forward first makes the rotation absolute, so the camera ends pitched by angle
        // and yawed by angle2 (60 and -45 by default) whatever its prior orientation.
        transform.forward = Vector3.forward;
        transform.Rotate(new Vector3(angle, angle2));
    }

    public void PlayArriveNewLevel()
    {
        CameraAnimator.SetTrigger("ArriveNewLevel");
        // Clearing the other triggers keeps one queued earlier from firing a transition after this
        // one.
        CameraAnimator.ResetTrigger("ToNextLevel");
        CameraAnimator.ResetTrigger("NewLevelArrived");
        // Each transition call passes its own value to SetEff: 0 here, 1 in GotoNextLevel and 2 in
        // PlayRebirth.
        if (WelriLix.Module.Travel.Module_Travel.instance)
            WelriLix.Module.Travel.Module_Travel.instance.SetEff(0);
    }

    public void PlayRebirth()
    {
        CameraAnimator.SetTrigger("ToNextLevel");
        passedTime = 0;
        // The rebirth flag picks the sign in UpdateToNextLevel: true moves the camera up, false
        // moves it down.
        rebirth = true;
        if (WelriLix.Module.Travel.Module_Travel.instance)
            WelriLix.Module.Travel.Module_Travel.instance.SetEff(2);
    }

    public void GotoNextLevel()
    {
        CameraAnimator.SetTrigger("ToNextLevel");
        passedTime = 0;
        rebirth = false;
        if (WelriLix.Module.Travel.Module_Travel.instance)
            WelriLix.Module.Travel.Module_Travel.instance.SetEff(1);
    }

    public void TeleportFollowTarget(Transform target)
    {
        // Jumps straight to the follow spot with no damping or lead. For example, a target at the
        // origin places the camera at -10 times forward.
        Vector3 newPosition = target.position - transform.forward * distance;
        transform.position = newPosition;
    }

    public void UpdateFollowTarget(Transform target)
    {
        if (target != null)
        {
            // The Actor is fetched again only when the followed transform changes, which avoids a
            // GetComponent call every frame.
            if (TargetActor == null || TargetActor.transform != target)
            {
                TargetActor = target.GetComponent<Actor>();
            }

            if (TargetActor == null || TargetActor.Chara == null)
                return;

            Vector3 velocity = Vector3.zero;
            bool isbattle = false;
            if (TargetActor != null)
            {
                var movement = TargetActor.Movement;
                if (movement == null)
                {
                    return;
                }
                velocity = movement.Velocity;
                // The character counts as fighting when three things hold: it is nearly still
                // (speed under 0.1), its AI has a target that is not dead, and that target is
                // closer than 10 units. The lead then points along the character's facing.
                if (velocity.magnitude < 0.1f && TargetActor.Chara.AI != null && TargetActor.Chara.AI.Target != null && !TargetActor.Chara.AI.Target.IsDead())
                {
                    float Distance = Vector3.Distance(TargetActor.transform.position, TargetActor.Chara.AI.Target.OwnerActor.transform.position);
                    if (Distance < 10)
                    {
                        velocity = TargetActor.transform.forward;
                        isbattle = true;

                        // Stored for the ScaleSize lookup below, which runs only when isbattle was
                        // set in this same call.
                        battleTarget = TargetActor.Chara.AI.Target;
                    }

                }
            }

            Vector3 direction = Vector3.zero;
            // Flattening keeps the lead horizontal; a purely vertical velocity becomes zero and
            // gives no lead.
            velocity.y = 0;
            if (velocity.magnitude > 0)
            {
                velocity.Normalize();
                direction = velocity;
            }

            Vector3 newPosition = target.position - transform.forward * distance;
            Vector3 offset;
            if (isbattle)
            {
                offset = direction * forwardStepBattle * battleTarget.ScaleSize;
            }
            else
            {
                offset = direction * forwardStep;
            }
            // Smoothing the offset apart from the position lets the lead swing round gradually
            // when the direction flips.
            offset = Vector3.SmoothDamp(lastOffset, offset, ref velOffset, dampOffset);
            lastOffset = offset;
            newPosition += offset;

            float offsetxz = Vector3.Distance(newPosition, transform.position);

            float damp = 0;
            // Example: if the target stands still but the camera is 12 units from its goal after a
            // teleport, the faster dampMoving of 0.05 is used to catch up.
            if (velocity.magnitude > 0 || offsetxz > 10)
            {
                damp = dampMoving;
            }
            else
            {
                damp = dampStanding;
            }
            transform.position = Vector3.SmoothDamp(transform.position, newPosition, ref this.velocity, damp);
        }
    }

    public void UpdateToNextLevel()
    {
        Vector3 offset = Vector3.zero;
        if (this.rebirth)
        {
            // Each frame moves by speed·t²·dt, so total displacement grows as speed·t³/3. With
            // toNextLevelSpeed 20, the camera has dropped about 6.7 units after one second.
            offset.y += rebirthSpeed * passedTime * passedTime * Time.deltaTime;
        }
        else
        {
            offset.y -= toNextLevelSpeed * passedTime * passedTime * Time.deltaTime;
        }

        transform.position += offset;
        passedTime += Time.deltaTime;
    }

    public void BeginArriveNewLevel()
    {
        if (ActorManager.Instance.player == null || ActorManager.Instance.player.OwnerActor == null)
        {
            return;
        }

        passedTime = 0;
        TeleportFollowTarget(ActorManager.Instance.player.OwnerActor.transform);
        Vector3 offset = Vector3.zero;
        // Starting 100 units above the follow spot gives UpdateArriveNewLevel a vertical drop to
        // animate.
        offset.y += 100;
        transform.position += offset;
    }

    public void UpdateArriveNewLevel()
    {
        if (ActorManager.Instance.player == null || ActorManager.Instance.player.OwnerActor == null)
        {
            return;
        }

        // This damping velocity starts at zero on every call, so no momentum carries from one
        // frame's SmoothDamp step to the next.
        Vector3 velocity = Vector3.zero;

        Vector3 newPosition = ActorManager.Instance.player.OwnerActor.transform.position - transform.forward * distance;

        transform.position = Vector3.SmoothDamp(transform.position, newPosition, ref velocity, 0.05f);

        // Being within 0.1 units of the goal height counts as landed and fires the trigger that
        // ends the arrive state; horizontal position is not checked.
        if (Mathf.Abs(transform.position.y - newPosition.y) < 0.1f)
        {
            CameraAnimator.SetTrigger("NewLevelArrived");
        }
    }

    public void EnableCamera(bool flag)
    {
        mainCamera.enabled = flag;
        // The listener object is optional and is toggled together with the camera.
        if (Listener != null)
        {
            Listener.SetActive(flag);
        }
    }
}
