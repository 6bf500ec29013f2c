/*
 * Drives the cloud reveal animations of a story chapter. Each entry in clouds is one story step,
 * whose showNews objects appear and whose hideOlds objects vanish once that step is done. OnUpdate
 * first sets the steps the server has recorded straight to their final state. It then plays
 * staggered show/hide animations for steps done only on the client, and arms a timer that calls
 * the callback after the last reveal. Replay, StopAll and ReSetAll walk the first maxCount steps
 * again, and OnEnd cancels the timer, destroys the showNews objects and empties clouds. Animation
 * names follow "mxsj{chapter}_{animID}_{suffix}", so chapter 3, animID "a" and suffix "idle" give
 * "mxsj3_a_idle".
 */
using UnityEngine;
using WelriLix.Util.Timers;
using System.Collections.Generic;
using System.Linq;
using WelriLix.Module.UI;
using System;

namespace WelriLix.Business.UI
{
    [ExecuteInEditMode]
    public class UIStoryCharpterCloudMgrNew2 : MonoBehaviour, IStoryChapterMgr
    {
        [SerializeField]
        float delay4Anim;                    

        [SerializeField]
        float interval4Anim = 0.5f;

        /// <summary>
        /// Show length in seconds. It is passed with each reveal and added once to the completion
        /// timer.
        /// </summary>
        [SerializeField]
        float spineAnim_Show = 0.5f;

        [SerializeField]
        string animEnd_Idle = "idle";

        [SerializeField]
        string animEnd_Show = "show";

        [SerializeField]
        string animEnd_Hide = "hide";

        // 章节状态动画参数                  
        [SerializeField]
        List<UIStoryStateObjNew2> clouds;            

        private int chapterID = -1;

        // 临时使用的一个动画参数
        string animName = string.Empty;                      

        // 剧情都播放完之后的一个游离事件
        string timeWatcherNotify;

        // 临时使用的一个动画参数
        string nextAnim = string.Empty;         

        private void Awake() {
            if (clouds.Count <= 0) {
                Debug.LogWarning("======= devlog ===> no clouds for story chapter !!!");
            }
            // The hash code makes the timer key unique per instance, so two chapters do not cancel
            // each other's timer.
            timeWatcherNotify = "HACKToAutoPlayChapterSharePic" + GetHashCode();
        }
        private void OnDestroy() {
            // With maxCount at zero, the step loops in ReSetAll, StopAll, Replay and OnEnd skip
            // every step after destruction.
            maxCount = 0;
        }
        /// <summary>
        /// Number of steps the reset, replay, stop and end loops walk; OnUpdate sets it.
        /// </summary>
        int maxCount;
        Action onCompletePlayedAnims;

        /// <summary>
        /// The callback is stored and fires only when the client and server counts differ. When
        /// they match, no timer is armed and the callback is never called from here.
        /// </summary>
        public void OnUpdate(int curServerFinish, int cutClientFinish, int max, int chapterID, Action callback = null) {
            this.chapterID = chapterID;

            maxCount = max;

            onCompletePlayedAnims = callback;

            if(maxCount > 0) {
                // 更新服务器剧情进度状态
                UpdateServerRecordStory(curServerFinish);

                // 更新客户端剧情进度状态
                UpdateClientRecordStory(cutClientFinish, curServerFinish);
            }

            if(cutClientFinish != curServerFinish) {
                // A pending timer is dropped first, so a repeated OnUpdate restarts the wait
                // instead of firing twice.
                if(TimeWatcher.instance.ContainKey(timeWatcherNotify)) {
                    TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
                }

                // Matches the last reveal's start plus its show length. Example: delay 1, interval
                // 0.5, show 0.5, client 3, server 1 gives 1 + 0.5*3 + 0.5 = 3 seconds.
                float t = delay4Anim + (interval4Anim * cutClientFinish) + spineAnim_Show;
                Debug.LogWarning("========================== t: " + t);
                TimeWatcher.instance.AddWatcher(timeWatcherNotify, (uint)(t * 1000), false, () => {
                    TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);

                    if(onCompletePlayedAnims != null) {
                        onCompletePlayedAnims();
                    }
                }, false);
            }

        }

        /// 更新服务器剧情进度状态
        void UpdateServerRecordStory(int serverCompleteStorysCount) {
            // With a server count of 2 and four steps, steps 0 and 1 show their new objects
            // looping idle and hide their old ones. Steps 2 and 3 keep their new objects hidden.
            for(int i = 0; i < clouds.Count; i++) {
                if(clouds.Any()) {
                    if(serverCompleteStorysCount > i) {
                        foreach(var clound in clouds[i].showNews) {
                            clound.obj.SetActive(true);

                            var anim = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Idle);
                            clound.spineAnim.AnimationState.SetAnimation(0, anim, true);
                        }

                        foreach(var clound in clouds[i].hideOlds) {
                            clound.obj.SetActive(false);
                        }
                    } else {
                        foreach(var clound in clouds[i].showNews) {
                            clound.obj.SetActive(false);
                        }
                    }
                }
            }
        }

        /// 更新客户端剧情进度状态
        void UpdateClientRecordStory(int clientCompleteStorysCount, int serverCompleteStorysCount) {
            // 这个是不可能的事情
            if(clientCompleteStorysCount < serverCompleteStorysCount) {
                Debug.LogError("====== devlog ===> clientCompleteStorysCount < serverCompleteStorysCount : is impossible!!!");
                return;
            }

            if(clientCompleteStorysCount == serverCompleteStorysCount) {
                return;
            } else {                             // 播放正确/错误的开场动画
                // Only the steps between the server and client counts animate. With delay 1,
                // interval 0.5, server 1 and client 3, step 1 starts at 1 + 0.5 * 2 = 2 s and step
                // 2 at 1 + 0.5 * 3 = 2.5 s.
                for(int i = serverCompleteStorysCount; i < clientCompleteStorysCount; i++) {
                    if(clouds.Any() && clientCompleteStorysCount > i) {
                        foreach(var clound in clouds[i].showNews) {
                            animName = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Show);
                            nextAnim = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Idle);

                            // animName and nextAnim are shared scratch fields rebuilt for each
                            // object, so their values only matter for this call.
                            clound.spineAnim.SetAnimation4StoryShow(0, animName, false, delay4Anim + interval4Anim * (i + 1), nextAnim, spineAnim_Show);
                        }

                        foreach(var clound in clouds[i].hideOlds) {
                            animName = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Hide);
                            clound.spineAnim.SetAnimation4StoryShow4Hide(0, animName, false, delay4Anim + interval4Anim * (i + 1), spineAnim_Show);
                        }
                    }
                }
            }

        }
        public void ReplayAllAnims() {
            Replay();
        }
        void Replay() {
            // Replay ignores server progress. After hiding every new object, it re-animates steps
            // 0 to maxCount - 1 on the same staggered schedule as OnUpdate.
            ReSetAll();
            for(int i = 0; i < maxCount; i++) {
                if(clouds.Any()) {
                    foreach(var clound in clouds[i].showNews) {
                        animName = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Show);
                        nextAnim = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Idle);

                        clound.spineAnim.SetAnimation4StoryShow(0, animName, false, delay4Anim + interval4Anim * (i + 1), nextAnim, spineAnim_Show);
                    }

                    foreach(var clound in clouds[i].hideOlds) {
                        animName = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Hide);
                        clound.spineAnim.SetAnimation4StoryShow4Hide(0, animName, false, delay4Anim + interval4Anim * (i + 1), spineAnim_Show);
                    }
                }
            }
        }

        public void ReSetAll() {
            // Only showNews objects are cleared and hidden, while hideOlds keep their current
            // active state.
            for(int i = 0; i < maxCount; i++) {
                if(clouds.Any()) {
                    foreach(var clound in clouds[i].showNews) {
                        clound.spineAnim.OnClearAll();
                        clound.obj.SetActive(false);
                    }
                }
            }
        }

        public void StopAll() {
            // Puts each step's new objects straight into looping idle and hides the old ones,
            // giving the finished state without the staggered reveal.
            for(int i = 0; i < maxCount; i++) {                                // 设置正确/错误的开场动画
                if(clouds.Any()) {
                    foreach(var clound in clouds[i].showNews) {
                        var anim = string.Format("mxsj{0}_{1}_{2}", chapterID, clound.animID, animEnd_Idle);

                        clound.spineAnim.SetAnimation4StoryStop(0, anim, true);
                    }

                    foreach(var clound in clouds[i].hideOlds) {
                        clound.obj.SetActive(false);
                    }
                }
            }
        }

        public void OnEnd() {
            if(TimeWatcher.instance.ContainKey(timeWatcherNotify)) {
                TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
            }

            for(int i = 0; i < maxCount; i++) {

                // After clouds.Clear below, this check makes any later loop skip indexing into the
                // empty list.
                if(clouds.Any()) {
                    foreach(var clound in clouds[i].showNews) {
                        // 剧情动画组件组件
                        if(clound.spineAnim != null) {
                            clound.spineAnim.OnClearAll();
                        }

                        // 剧情动画所在物体
                        if(clound.obj != null) {
                            // Only showNews objects are destroyed here, and hideOlds objects are
                            // not.
                            Destroy(clound.obj);
                        }
                    }
                }
            }
            clouds.Clear();
        }
    }

}
