/*
 * Plays a story chapter's cloud animations with the same counts and timing as
 * UIStoryCharpterCloudMgr, but hands each step to UIStoryStateObjNew2 entries instead of driving
 * Spine directly. OnUpdate first passes the chapter id, timing and the idle, show and hide name
 * endings to every entry through OnInit. It then sets server-recorded clouds to idle, starts
 * staggered shows for client-only clouds and schedules the completion callback. OnEnd cancels that
 * callback and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelriLix.Util.Timers;
using Spine.Unity;
using UnityEngine;

namespace WelriLix.Business.UI
{
    [ExecuteInEditMode]
    public class UIStoryCharpterCloudMgrNew1 : MonoBehaviour,IStoryChapterMgr
    {
        [SerializeField] private List<UIStoryStateObjNew2> clouds;

        [SerializeField] private float delay4Anim;
        [SerializeField] private float interval4Anim = 0.5f;
        
        [SerializeField] private float spineAnim_Show = 0.5f;
        /// <summary>
        /// These name endings reach each cloud through OnInit and can be changed per instance in
        /// the Inspector.
        /// </summary>
        [SerializeField] private string animEnd_Idle = "idle";
        [SerializeField] private string animEnd_Show = "show";
        [SerializeField] private string animEnd_Hide = "hide";

        private string timeWatcherNotify;
        
        private int maxCount = 0;
        
        private Action onCompletePlayedAnims = null;
        private int chapterID = -1;
        
        private void Awake()
        {
            if (clouds.Count <= 0)
            { 
                Debug.LogWarning("======= storydev ===> no clouds for story chapter !!!");
            }

            timeWatcherNotify = "HACKToAutoPlayChapterSharePic" + GetHashCode();
        }
        
        private void OnDestroy()
        {
            Clear();
        }

        private void Clear()
        {
            maxCount = 0;
        }
        
        
        public void OnUpdate(int curServerFinish, int cutClientFinish, int max,int chapterID, Action callback = null)
        {
            // OnInit runs on every entry on every call, even when max is 0, so new timing or
            // chapter values reach the clouds before any animation starts.
            clouds.ForEach(i =>
            {
                i.OnInit(chapterID, delay4Anim, interval4Anim,spineAnim_Show, animEnd_Idle, animEnd_Show, animEnd_Hide);
            });
            
            this.chapterID = chapterID;
            maxCount = max;
            onCompletePlayedAnims = callback;
            
            if (maxCount > 0)
            {
                /// 更新服务器记录
                UpdateServerRecordStory(curServerFinish);
                
                /// 更新客户端记录
                UpdateClientRecordStory(cutClientFinish, curServerFinish);
            }
            
            if (cutClientFinish != curServerFinish)
            {
                if (TimeWatcher.instance.ContainKey(timeWatcherNotify))
                {
                    TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
                }
                
                // This uses the same timing as UIStoryCharpterCloudMgr. For example, a 0.5 s
                // interval, a 0.5 s show and a client count of 3 give 0 + 1.5 + 0.5 = 2 s.
                var  t = delay4Anim + interval4Anim * cutClientFinish + spineAnim_Show;
                Debug.LogWarning("========================== t: " + t);
                TimeWatcher.instance.AddWatcher(timeWatcherNotify, (uint)(t * 1000),false, () =>
                {
                    TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
                    onCompletePlayedAnims?.Invoke();
                });
            }
        }

        private void UpdateServerRecordStory(int serverCompleteStorysCount)
        {
            // This loops over the whole list. With server count 2 on a list of 5 entries, entries
            // 0 and 1 get their show objects on, idle set and hide object off, while entries 2 to
            // 4 get their show objects off.
            for (int i = 0; i < clouds.Count; i++)
            {
                if (clouds.Any())
                {
                    if (serverCompleteStorysCount > i)
                    {
                        clouds[i].SetShowObjsActive(true);
                        clouds[i].SetAnimation4StoryIdle();
                        clouds[i].SetHideObjInActive();
                    }
                    else
                    {
                        clouds[i].SetShowObjsActive(false);
                    }
                }
            }
        }
        
        private void UpdateClientRecordStory(int clientCompleteStorysCount, int serverCount)
        {
            if (clientCompleteStorysCount < serverCount)
            {
                Debug.LogError("====== storydev ===> clientCompleteStorysCount < serverCompleteStorysCount : is impossible!!!");
                return;
            }

            if (clientCompleteStorysCount == serverCount) return;

            // Only entries from the server count up to the client count get a show, started at
            // delay4Anim + interval4Anim * (i + 1). With delay 0, interval 0.5, server 1 and
            // client 3, entries 1 and 2 start at 1 s and 1.5 s.
            for (int i = serverCount; i < clientCompleteStorysCount; i++)
            {
                if (clouds.Any())
                {
                    if (clientCompleteStorysCount > i)
                    {
                        clouds[i].SetAnimation4StoryShow(delay4Anim + interval4Anim * (i + 1));
                    }
                    else
                    {
                        // 待激活状态
                        clouds[i].SetShowObjsActive(false);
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
            // Every entry is reset for replay in this first pass before any staggered show starts
            // in the second. Unlike the Spine-based manager, StopAll is not called first.
            for (int i = 0; i < maxCount; i++)
            {
                clouds[i].SetActive4Replay();
            }

            for (int i = 0; i < maxCount; i++)
            {
                if (clouds.Any())
                {
                    clouds[i].SetAnimation4StoryShow(delay4Anim + interval4Anim * (i + 1));
                }
            }
        }

        public void StopAll()
        {
            for (int i = 0; i < maxCount; i++)
            {
                if (clouds.Any())
                {
                    clouds[i].SetAnimation4StoryStop();
                }
            }
        }

        public void OnEnd()
        {
            // Cancelling the timer keeps the completion callback from firing after the page ends.
            if (TimeWatcher.instance.ContainKey(timeWatcherNotify))
            {
                TimeWatcher.instance.RemoveWatcher(timeWatcherNotify);
            }
            // Once the list is cleared, the ForEach in a later OnUpdate calls OnInit on nothing.
            clouds.Clear();
        }
    }
}
