/*
 * Starts the first clip in anims on this GameObject once AutomationManager reports playing, and
 * stops it once playing ends; anims needs at least one element.
 */
using UnityEngine;
using WelriLix.Module.UI;

public class UITestAnims : MonoBehaviour
{
    [SerializeField] AnimationClip[] anims;

    bool IsPlaying = false;
    void Start()
    {

    }

    void Update()
    {
        if (!IsPlaying && AutomationManager.Instance.isPlaying())
        {
            IsPlaying = true;
            UIAnimPlayer.Play(this.gameObject, anims[0]);
        }
        if(IsPlaying && !AutomationManager.Instance.isPlaying())
        {
            IsPlaying = false;
            UIAnimPlayer.Stop(this.gameObject, anims[0]);
        }
    }
}
