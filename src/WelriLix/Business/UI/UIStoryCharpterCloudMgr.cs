/*
 * Drives the Spine cloud animations of one story chapter page. OnUpdate stores the chapter id,
 * count and callback, and sets clouds already recorded by the server to their idle loop. It plays
 * a staggered show animation on clouds finished only on the client and schedules the callback for
 * when all of them should be done. Replay and StopAll reuse the stored chapter id and maxCount, so
 * they act only after OnUpdate has run with a positive max.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelriLix.Util.Timers;
using Spine.Unity;
using UnityEngine;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// ExecuteInEditMode makes Awake and OnDestroy run in the editor as well.
    /// </summary>
    [ExecuteInEditMode]
    public class UIStoryCharpterCloudMgr : MonoBehaviour,IStoryChapterMgr
    {
        /// <summary>
        /// Index i holds the cloud for story i + 1, and the animation names combine the chapter id
        /// with i + 1.
        /// </summary>
        [SerializeField] private List<GameObject> clouds;

        private int chapterID = -1;
        
        [SerializeField] private float delay4Anim;
        [SerializeField] private float interval4Anim = 0.5f;

        private string timeWatcherNotify;

        private int maxCount = 0;
        
        private Action onCompletePlayedAnims = null;
        private SkeletonGraphic spineAnim;
        
        [SerializeField] private float spineAnim_Show = 0.5f;
        
        private void Awake()
        {
            if (clouds.Count <= 0)
            { 
                Debug.LogWarning("======= storydev ===> no clouds for story chapter !!!");
            }

            // Appending this object's hash code gives each manager its own timer key.
            timeWatcherNotify = "HACKToAutoPlayChapterSharePic" + GetHashCode();
        }
        
        private void OnDestroy()
        {
            Clear();
        }

        private void Clear()
        {
            // With maxCount at zero, Replay and StopAll loop zero times.
            maxCount = 0;
        }
        
        
        public void OnUpdate(int curServerFinish, int cutClientFinish, int max,int chapterID, Action callback = null)
        {
            this.chapterID = chapterID;
            maxCount = max;
            onCompletePlayedAnims = callback;
            
            // With max 0 no cloud is touched, yet the timer below is still scheduled when the
            // counts differ.
            if (maxCount > 0)
            {
                /// 更新服务器记录
                UpdateServerRecordStory(curServerFinish);
                
                /// 更新客户端记录
                UpdateClientRecordStory(cutClientFinish, curServerFinish);
            }
            

            if (cutClientFinish != curServerFinish)
            {
                // Any timer left from an earlier call is removed first, so only the latest
                // callback fires.
                if (TimeWatcher.instance.ContainKey(timeWatcherNotify))
                {
                    TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
                }
                
                // The finish time is the last staggered start plus the show length. With delay 0,
                // interval 0.5, show 0.5, server count 2 and client count 5, t = 0 + 0.5*5 + 0.5 =
                // 3 s, which becomes 3000 ms. The stagger below starts cloud i at
                // interval*(i+1), so the last cloud (i = client count - 1) starts at
                // interval*client count.
                var  t = delay4Anim + interval4Anim * cutClientFinish + spineAnim_Show;

                TimeWatcher.instance.AddWatcher(timeWatcherNotify, (uint)(t * 1000),false, () =>
                {
                    TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
                    onCompletePlayedAnims?.Invoke();
                });
            }
        }

        private void UpdateServerRecordStory(int serverCompleteStorysCount)
        {
            // This visits every cloud in the list, not just the first max. Clouds below the server
            // count are shown and looped in idle, and the rest are hidden. For chapter 2 and
            // server count 3, clouds 0 to 2 loop "mxsj2_1_idle" to "mxsj2_3_idle".
            for (int i = 0; i < clouds.Count; i++)
            {
                if (clouds.Any())
                {
                    clouds[i].SetActive(serverCompleteStorysCount > i);

                    if (serverCompleteStorysCount > i)
                    {
                        spineAnim = clouds[i].GetComponent<SkeletonGraphic>();
                        string anim = string.Format("mxsj{0}_{1}_idle", chapterID, i+1);
                        spineAnim.AnimationState.SetAnimation(0, anim, true);
                    }
                }
            }
        }
        
        private void UpdateClientRecordStory(int clientCompleteStorysCount, int serverCount)
        {
            // The client count is expected to be at least the server count. Otherwise nothing is
            // animated, though the timer is still scheduled.
            if (clientCompleteStorysCount < serverCount)
            {
                Debug.LogError("====== storydev ===> clientCompleteStorysCount < serverCompleteStorysCount : is impossible!!!");
                return;
            }

            if (clientCompleteStorysCount == serverCount) return;

            // Only clouds from the server count up to the client count are animated. With server 2
            // and client 4, clouds 2 and 3 play the show names built with 3 and 4, then fall back
            // to the matching idle.
            for (int i = serverCount; i < clientCompleteStorysCount; i++)
            {
                if (clouds.Any())
                {
                    if (clientCompleteStorysCount > i)
                    {
                        // 出现动画
                        spineAnim = clouds[i].GetComponent<SkeletonGraphic>();
                        // A cloud without a SkeletonGraphic is simply made visible, so it still
                        // appears without animation.
                        if (spineAnim == null)
                        {
                            Debug.LogError("====== storydev ===> No Spine Anim found !!!");
                            clouds[i].SetActive(true);
                        }
                        else
                        {
                            string anim4Show = string.Format("mxsj{0}_{1}_show", chapterID, i+1);
                            string anim4Stop = string.Format("mxsj{0}_{1}_idle", chapterID, i+1);
                            
                            spineAnim.SetAnimation4StoryShow(0, anim4Show, false, delay4Anim + interval4Anim * (i + 1),
                                anim4Stop, spineAnim_Show);
                        }
                    }
                    else
                    {
                        // 待激活状态
                        clouds[i].SetActive(false);
                    }
                }
            }
        }


        public void ReplayAllAnims()
        {
            Replay();
        }
        
        void Replay()
        {
            // StopAll first sets each of the first maxCount clouds to idle, and then each is
            // hidden and its show replayed. With delay 0 and interval 0.5, cloud 0 starts at 0.5 s
            // and cloud 3 at 2 s. No completion timer is set here.
            StopAll();
            
            for (int i = 0; i < maxCount; i++)
            {
                clouds[i].SetActive(false);
                
                if (clouds.Any())
                {
                    spineAnim = clouds[i].GetComponent<SkeletonGraphic>();
                    if (spineAnim == null)
                    {
                        Debug.LogError("====== storydev ===> No Spine Anim found !!!: " + gameObject.name);
                        clouds[i].SetActive(true);
                    }
                    else
                    {
                        string anim4Show = string.Format("mxsj{0}_{1}_show", chapterID, i+1);
                        string anim4Stop = string.Format("mxsj{0}_{1}_idle", chapterID, i+1);
                            
                        spineAnim.SetAnimation4StoryShow(0, anim4Show, false, delay4Anim + interval4Anim * (i + 1),
                            anim4Stop, spineAnim_Show);
                    }
                }
            }
        }

        public void StopAll()
        {
            for (int i = 0; i < maxCount; i++)
            {
                if (clouds.Any())
                {
                    spineAnim = clouds[i].GetComponent<SkeletonGraphic>();
                    if (spineAnim == null)
                    {
                        Debug.LogError("====== storydev ===> No Spine Anim found !!!: " + gameObject.name);
                        clouds[i].SetActive(true);
                    }
                    else
                    {
                        string anim4Stop = string.Format("mxsj{0}_{1}_idle", chapterID, i+1);
                        spineAnim.SetAnimation4StoryStop(0, anim4Stop, true);
                    }
                }
            }
        }

        public void OnEnd()
        {
            
        }
    }
}
