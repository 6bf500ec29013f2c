/*
 * Plays a chapter's Spine animation steps on one SkeletonGraphic. OnUpdate first loops the idle
 * for the count the server has confirmed. When the client count is higher, it schedules each extra
 * step as a show clip followed by a looping idle, staggered in time. After the whole sequence, a
 * watcher broadcasts the playing flag as false and runs the caller's callback. UIStoryStateAnim
 * owns the two timed TimeWatcher entries for one step, keyed by its hash code. Repeated identical
 * counts are ignored, and OnEnd cancels the sequence watcher and resets the counts so the next
 * update runs from scratch.
 */
using WelriLix.Util;
using WelriLix.Util.Timers;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI
{
    [ExecuteInEditMode]
    /// <summary>
    /// 管理章节 spine 动画 的类
    /// </summary>
    public class UIStoryCharpterCloudMgrNew3 : MonoBehaviour, IStoryChapterMgr
    {

        [SerializeField]
        GameObject animatorGo;
        /// <summary>
        /// Cached by the animator property on first access, taken from animatorGo.
        /// </summary>
        SkeletonGraphic _animator;

        // 延迟动画与动画持续时长 为一对组合
        [SerializeField]
        float all4Anim = 20f;
        /// <summary>
        /// Timings are in seconds. The first extra step starts after delay4Anim, and each later one
        /// starts interval4Anim + spineAnim_Idle after the previous; all4Anim is the show length
        /// used for replay.
        /// </summary>
        [SerializeField]
        float interval4Anim = .5f;
        [SerializeField]
        float delay4Anim = 0.1f;

        [SerializeField]
        float spineAnim_Show = 0.5f;

        [SerializeField]
        float spineAnim_Idle = 1.03f;

        /// <summary>
        /// Suffixes for animation names built as mxsj{chapter}_{step}_{suffix}.
        /// </summary>
        [SerializeField]
        string animEnd_Idle = "idle";

        [SerializeField]
        string animEnd_Show = "show";

        [SerializeField]
        string animEnd_Hide = "hide";


        int chapterID = -1;

        Dictionary<UIStoryStateType, UIStoryStateAnim> anims = new Dictionary<UIStoryStateType, UIStoryStateAnim>();

        string showAnim = string.Empty;
        string idleAnim = string.Empty;

        /// <summary>
        /// Last counts seen by IsRepetitionMsg. -1 means none yet, so the first update is never
        /// treated as a repeat.
        /// </summary>
        int clientCompleteStorysCount = -1;
        int serverCount = -1;

        /// <summary>
        /// Per-instance key for the end-of-sequence watcher, set in Awake.
        /// </summary>
        string timeWatcherNotify;

        int maxCount;
        Action onCompletePlayedAnims;

        /// <summary>
        /// True while a staggered sequence is running; the end watcher broadcasts false only if it
        /// is still set.
        /// </summary>
        bool isStartPlay;

        /// <summary>
        /// Lazily fetches the SkeletonGraphic. When animatorGo is missing, it logs an error and
        /// returns the cached field as it stands.
        /// </summary>
        SkeletonGraphic animator
        {
            get
            {
                if (animatorGo == null)
                {
                    Debug.LogError("======= dev ===> no anims game object for cur chapter !!!");
                }
                else if (null == _animator)
                {
                    _animator = animatorGo.GetComponent<SkeletonGraphic>();
                }
                return _animator;
            }
            set
            {
                _animator = value;
            }
        }

        void Awake()
        {
            // Appending the hash code keeps the key distinct between instances that exist at the
            // same time.
            this.timeWatcherNotify = "HACKToAutoPlayChapterSharePic" + this.GetHashCode();
        }

        private void OnDestroy()
        {
            maxCount = 0;
        }

        /// <summary>
        /// A max of zero or less only stores the parameters. Example with the defaults, server 1
        /// and client 3: playTail = 0.1 + 1.53 × 1 + (0.5 + 1.03) = 3.16 s. The end watcher fires
        /// after 3160 ms, one idle length after the last step, which starts at 1.63 s, finishes its
        /// show clip.
        /// </summary>
        public void OnUpdate(int curServerFinish, int cutClientFinish, int max, int chapterID, Action callback = null)
        {
            this.chapterID = chapterID;
            this.maxCount = max;

            this.onCompletePlayedAnims = callback;

            if (this.maxCount > 0)
            {
                if (IsRepetitionMsg(cutClientFinish, curServerFinish))
                    return;

                UpdateExistingRecordStory(curServerFinish);

                if (cutClientFinish != curServerFinish)
                {
                    UpdateClientRecordStory(cutClientFinish, curServerFinish);

                    // Removing any earlier watcher first makes a new update restart the end timer
                    // rather than add a second one.
                    if (TimeWatcher.instance.ContainKey(timeWatcherNotify))
                    {
                        TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
                    }

                    float playTail = delay4Anim + (interval4Anim + spineAnim_Idle) * (cutClientFinish - curServerFinish - 1) + (spineAnim_Show + spineAnim_Idle);
                    TimeWatcher.instance.AddWatcher(timeWatcherNotify, (uint)(playTail * 1000), false, () =>
                    {
                        TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);

                        if (isStartPlay)
                        {
                            this.isStartPlay = false;
                            Module.UI.UINotifyMgr.Broadcast("UI___Map-Story-PlayingAnim", false);
                        }

                        if (this.onCompletePlayedAnims != null)
                            this.onCompletePlayedAnims();
                    }, false);
                }
            }
        }

        /// <summary>
        /// With zero confirmed steps nothing is played, and the animator stays as it was.
        /// </summary>
        private void UpdateExistingRecordStory(int serverCompleteStorysCount)
        {
            // 刷新当前已经完成章节 - 数据刷新
            if (serverCompleteStorysCount > 0)
            {
                if (!animatorGo.activeSelf)
                {
                    animatorGo.SetActive(true);
                }
                // Example: chapter 2 with 3 confirmed steps plays "mxsj2_3_idle" with the default
                // suffix.
                string idle = string.Format("mxsj{0}_{1}_{2}", chapterID, serverCompleteStorysCount, animEnd_Idle);
                animator.Play(idle, true);
            }
        }

        /// <summary>
        /// Returns true only when both counts equal the last pair. Otherwise it records the new
        /// pair, so the check also updates state.
        /// </summary>
        private bool IsRepetitionMsg(int clientCompleteStorysCount, int serverCount)
        {
            if (this.clientCompleteStorysCount == clientCompleteStorysCount && this.serverCount == serverCount)
            {
                return true;
            }

            this.clientCompleteStorysCount = clientCompleteStorysCount;
            this.serverCount = serverCount;

            return false;
        }

        /// <summary>
        /// A client count below the server count is logged and ignored; equal counts do nothing.
        /// </summary>
        private void UpdateClientRecordStory(int clientCompleteStorysCount, int serverCount)
        {
            if (clientCompleteStorysCount < serverCount)
            {
                Debug.LogError(string.Format("====== dev ===> clientCompleteStorysCount:{0} < serverCompleteStorysCount{1} : is impossible!!!",
                    clientCompleteStorysCount, serverCount));
                return;
            }
            else if (clientCompleteStorysCount == serverCount)
            {
                return;
            }
            else
            {
                if (!animatorGo.activeSelf)
                {
                    animatorGo.SetActive(true);
                }

                this.isStartPlay = false;
                // Each step i+1 from serverCount+1 to the client count gets its own show and idle
                // names. Its delay is delay4Anim + (interval4Anim + spineAnim_Idle) × (i −
                // serverCount), which with the defaults gives 0.1 s, 1.63 s, 3.16 s and so on.
                for (int i = serverCount; i < clientCompleteStorysCount; i++)
                {
                    if (clientCompleteStorysCount > i)
                    {
                        this.isStartPlay = true;
                        this.showAnim = string.Format("mxsj{0}_{1}_{2}", this.chapterID, i + 1, animEnd_Show);
                        this.idleAnim = string.Format("mxsj{0}_{1}_{2}", this.chapterID, i + 1, animEnd_Idle);

                        float delay = delay4Anim + (interval4Anim + spineAnim_Idle) * (i - serverCount);
                        // The one-based step number is cast to the enum and used as the key in
                        // anims.
                        UIStoryStateType index = (UIStoryStateType)(i + 1);
                        if (anims.ContainsKey(index))
                        {
                            anims[index].ReShow(delay, this.showAnim, spineAnim_Show, this.idleAnim);
                        }

                        anims[(UIStoryStateType)(i + 1)] = new UIStoryStateAnim(animator, delay4Anim + (interval4Anim + spineAnim_Idle) * (i - serverCount), this.showAnim, this.idleAnim, spineAnim_Show);
                    }
                }

                // Broadcasts true only if at least one step was scheduled; the end watcher in
                // OnUpdate sends the matching false.
                if (this.isStartPlay)
                {
                    Module.UI.UINotifyMgr.Broadcast("UI___Map-Story-PlayingAnim", true);
                }
            }
        }

        public void ReplayAllAnims()
        {
            Replay();
        }

        /// <summary>
        /// Cancels any pending replay timers before the entry is replaced, so calling replay again
        /// restarts it. The show clip is held for all4Anim seconds before the idle loop starts.
        /// </summary>
        private void Replay()
        {
            string showAnim = string.Format("mxsj{0}_{1}_{2}", chapterID, "9", animEnd_Show);
            string idleAnim = string.Format("mxsj{0}_{1}_{2}", chapterID, "9", animEnd_Idle);

            if (anims.ContainsKey(UIStoryStateType.Replay))
            {
                anims[UIStoryStateType.Replay].OnClear();

                anims.Remove(UIStoryStateType.Replay);
            }

            anims[UIStoryStateType.Replay] = new UIStoryStateAnim(animator,
                delay4Anim, showAnim, idleAnim, all4Anim);
        }

        /// <summary>
        /// Acts only when every step is confirmed by the server and the client count agrees. It
        /// then loops the idle built with the same fixed step value "9" that Replay uses.
        /// </summary>
        public void StopAll()
        {
            if (chapterID != -1)
            {
                if (serverCount == maxCount)
                {
                    if (clientCompleteStorysCount == serverCount)
                    {
                        string idleAnim = string.Format("mxsj{0}_{1}_{2}", chapterID, "9", animEnd_Idle);

                        animator.Play(idleAnim, true);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the counts to -1 so the next OnUpdate is never treated as a repeat.
        /// </summary>
        public void OnEnd()
        {
            if (TimeWatcher.instance.ContainKey(timeWatcherNotify))
            {
                TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
            }

            anims.Clear();
            chapterID = -1;
            clientCompleteStorysCount = -1;
            serverCount = -1;
        }
    }

    [Serializable]
    /// <summary>
    /// 管理章节动画的类
    /// </summary>
    public class UIStoryStateAnim
    {
        /// <summary>
        /// Hash captured at construction for the watcher keys. OnClear calls GetHashCode again on
        /// the same object, which gives the same key because this class does not override it.
        /// </summary>
        int hashcode;
        SkeletonGraphic anim;
        string next;

        public UIStoryStateAnim(SkeletonGraphic anim, float delay, string cur, string next, float spineAnim_Show)
        {
            this.anim = anim;
            this.next = next;

            this.hashcode = GetHashCode();

            SetAnimation4StoryShow(delay, cur, spineAnim_Show, next);
        }

        /// <summary>
        /// Does nothing without an animator. Otherwise it cancels this step's timers and hides the
        /// object; the delayed callback reactivates it when it fires.
        /// </summary>
        public void ReShow(float delay, string cur, float duration_cur, string next)
        {
            if (null == anim)
            {
                return;
            }
            OnClear();
            anim.gameObject.SetActive(false);

            SetAnimation4StoryShow(delay, cur, duration_cur, next);
        }

        /// <summary>
        /// Two chained watchers. After delay seconds, the object is activated and cur plays once;
        /// then after spineAnim_Show seconds, next plays looping. Each callback removes its own key
        /// first.
        /// </summary>
        public void SetAnimation4StoryShow(float delay, string cur, float spineAnim_Show, string next)
        {
            TimeWatcher.instance.AddWatcher($"SetAnimation4Story_Delay{hashcode}", (uint)(delay * 1000), false, () =>
               {
                   TimeWatcher.instance.RemoveWatcher($"SetAnimation4Story_Delay{hashcode}");

                   if (this == null)
                   {
                       Debug.LogWarning("====== dev ===> this gameobject has been destroyed!!! but still access it!!!");
                       return;
                   }
                   if (null != anim && null != anim.gameObject)
                   {
                       if (!anim.gameObject.activeSelf)
                       {
                           anim.gameObject.SetActive(true);
                       }

                       anim.Play(cur, false);

                       TimeWatcher.instance.AddWatcher($"SetAnimation4Story{hashcode}", (uint)(spineAnim_Show * 1000f), false, () =>
                       {
                           TimeWatcher.instance.RemoveWatcher($"SetAnimation4Story{hashcode}");

                           anim.Play(next, true);
                       }, true);
                   }

               }, true);
        }

        public void OnClear()
        {
            if (TimeWatcher.instance.ContainKey(string.Format("SetAnimation4Story_Delay{0}", GetHashCode())))
            {
                TimeWatcher.instance.RemoveWatcher(string.Format("SetAnimation4Story_Delay{0}", GetHashCode()));
            }

            if (TimeWatcher.instance.ContainKey(string.Format("SetAnimation4Story{0}", GetHashCode())))
            {
                TimeWatcher.instance.RemoveWatcher(string.Format("SetAnimation4Story{0}", GetHashCode()));
            }
        }
    }
}
