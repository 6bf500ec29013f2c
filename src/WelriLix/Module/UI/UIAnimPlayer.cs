using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Plays a UI animation clip on an object through its Animation component.
    /// </summary>
    public static class UIAnimPlayer
    {
        public static void Play(GameObject go, AnimationClip clip)
        {
            if (go == null || clip == null) return;
            var anim = UIHolder.GetOrAdd<Animation>(go);
            anim.clip = clip;
            anim.Play();
        }

        public static void Stop(GameObject go, AnimationClip clip)
        {
            if (go == null) return;
            var anim = go.GetComponent<Animation>();
            if (anim != null) anim.Stop();
        }
    }
}
