using Spine.Unity;
using WelriLix.Util.Timers;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The story chapters' clouds play through these: an animation after a delay, then the next
    /// one (or hiding) once it has shown; stopping cancels what is pending.
    /// </summary>
    public static class SkeletonGraphicExtension
    {
        public static void Play(this SkeletonGraphic spine, string anim, bool loop)
        {
            spine.AnimationState.SetAnimation(0, anim, loop);
        }

        /// <summary>
        /// After delay the object shows and plays anim; showTime later it loops nextAnim.
        /// </summary>
        public static void SetAnimation4StoryShow(this SkeletonGraphic spine, int track, string anim, bool loop, float delay, string nextAnim, float showTime)
        {
            Show(spine, track, anim, loop, delay, showTime, () => spine.AnimationState.SetAnimation(track, nextAnim, true));
        }

        /// <summary>
        /// After delay the object shows and plays anim; showTime later it hides.
        /// </summary>
        public static void SetAnimation4StoryShow4Hide(this SkeletonGraphic spine, int track, string anim, bool loop, float delay, float showTime)
        {
            Show(spine, track, anim, loop, delay, showTime, () => spine.gameObject.SetActive(false));
        }

        static void Show(SkeletonGraphic spine, int track, string anim, bool loop, float delay, float showTime, System.Action then)
        {
            spine.OnClearAll();
            string key = Key(spine);
            TimeWatcher.instance.AddWatcher(key + "_Delay", (uint)(delay * 1000f), false, () =>
            {
                TimeWatcher.instance.RemoveWatcher(key + "_Delay");
                spine.gameObject.SetActive(true);
                spine.AnimationState.SetAnimation(track, anim, loop);
                TimeWatcher.instance.AddWatcher(key, (uint)(showTime * 1000f), false, () =>
                {
                    TimeWatcher.instance.RemoveWatcher(key);
                    then();
                });
            });
        }

        public static void SetAnimation4StoryStop(this SkeletonGraphic spine, int track, string anim, bool loop)
        {
            spine.OnClearAll();
            spine.AnimationState.SetAnimation(track, anim, loop);
        }

        public static void OnClearAll(this SkeletonGraphic spine)
        {
            string key = Key(spine);
            if (TimeWatcher.instance.ContainKey(key + "_Delay")) TimeWatcher.instance.RemoveWatcher(key + "_Delay");
            if (TimeWatcher.instance.ContainKey(key)) TimeWatcher.instance.RemoveWatcher(key);
        }

        static string Key(SkeletonGraphic spine)
        {
            return "SkeletonGraphic4Story" + spine.GetHashCode();
        }
    }
}
