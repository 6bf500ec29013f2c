/*
 * Left and right footstep callbacks both play the shared footstep sound through AudioManager at
 * this object's position; strike, effect and release handlers are empty.
 */
using UnityEngine;

public class AnimationEventHandler : MonoBehaviour
{
    public void OnFootStepLeft()
    {
        PlayFootStepSE();
    }

    public void OnFootStepRight()
    {
        PlayFootStepSE();
    }

    public void OnStrike()
    {
    }
    
    public void OnEffect()
    {
    }

	public void PlayFootStepSE()
	{
		AudioManager.Instance.PlayUniversalEventByEnum(UniversalFmodEventEnum.UNIVERSAL_FMODEVENT_FOOT_STEP, transform.position);
	}

    public void Release()
    {

    }
}
