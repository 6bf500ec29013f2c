/*
 * Plays a random footstep FMOD event through AudioManager for either foot, placed at the camera
 * manager's target.
 */
using UnityEngine;

public class FootStepSound : MonoBehaviour {

    public AudioSource[] footSteps;
    public string[] footSteps_FmodEvent;


    // Update is called once per frame
    void Update () 
    {
    }

    void OnLeftFootStep()
    {
        // With no events, Random.Range(0, 0) gives 0 and the indexing fails.
        int stepIdx = Random.Range(0, footSteps_FmodEvent.Length);
        AudioManager.Instance.PlaySE(footSteps_FmodEvent[stepIdx], CameraManager.Instance.Target.position);
    }

    void OnRightFootStep()
    {
        int stepIdx = Random.Range(0, footSteps_FmodEvent.Length);
        AudioManager.Instance.PlaySE(footSteps_FmodEvent[stepIdx], CameraManager.Instance.Target.position);
    }
}
