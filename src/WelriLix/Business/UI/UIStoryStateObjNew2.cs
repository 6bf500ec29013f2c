/*
 * Holds one story step's animated objects: the new ones to reveal and the old ones to remove. It
 * also keeps the chapter ID, timings and name suffixes that OnInit copies in.
 * SetAnimation4StoryShow runs a two-stage timed sequence: after the delay it activates the new
 * objects, plays show on them and hide on the old ones, then after the show length it loops idle
 * on the new ones and deactivates the old. OnClear cancels both pending timers, and the other
 * methods toggle activity or play idle directly. UIStoryStateObjAnim pairs an animation key with
 * its object and looks up the Spine SkeletonGraphic on it.
 */
using UnityEngine;
using WelriLix.Util.Timers;
using System.Collections.Generic;
using WelriLix.Module.UI;
using System;
using Spine.Unity;

namespace WelriLix.Business.UI {
    [Serializable]
    public class UIStoryStateObjNew2 {
        public UIStoryStateType animType;

        // 显示
        public List<UIStoryStateObjAnim> showNews;
        public List<UIStoryStateObjAnim> hideOlds;

        private string anim_Idle = "";
        private string anim_Show = "";
        private string anim_Hide = "";

        private float delay4Anim;
        private float interval4Anim;
        private float spineAnim_Show;

        // 哪个chapter的
        private int chapterID;

        /// <summary>
        /// Must run before the play methods, because the names and timings they use come only from
        /// these fields.
        /// </summary>
        public void OnInit(int chapterID, float delay4Anim, float interval4Anim, float spineAnim_Show, string animEnd_Idle, string animEnd_Show, string animEnd_Hide) {
            this.delay4Anim = delay4Anim;
            this.interval4Anim = interval4Anim;
            this.spineAnim_Show = spineAnim_Show;
            this.chapterID = chapterID;


            this.anim_Idle = animEnd_Idle;
            this.anim_Show = animEnd_Show;
            this.anim_Hide = animEnd_Hide;
        }

        public void SetActive4Replay() {
            // Cancelling pending timers first stops a queued reveal from reactivating the objects
            // this hides.
            OnClear();

            SetActive4ReplayAnim();
        }

        public void SetActive4ReplayAnim() {
            showNews.ForEach(i => {
                if(i.obj != null)
                    i.obj.SetActive(false);
            });
        }

        public void SetActive4ShowAnim() {
            showNews.ForEach(i => {
                if(i.obj != null)
                    i.obj.SetActive(true);
            });
        }

        public void SetShowObjsActive(bool b) {
            showNews.ForEach(i => {
                if(i.obj != null)
                    i.obj.SetActive(b);
            });
        }

        public void SetHideObjInActive() {
            hideOlds.ForEach(i => {
                if(i.obj != null)
                    i.obj.SetActive(false);
            });
        }

        public void SetAnimation4StoryShow(float delay) {
            // Clearing first means a second call restarts the sequence instead of running two side
            // by side. With delay 2 and spineAnim_Show 0.5, show plays at 2 s, and idle starts
            // with the old objects hidden at 2.5 s.
            OnClear();
            // The keys carry the hash code so each step's timers stay separate, and OnClear relies
            // on building the same keys.
            TimeWatcher.instance.AddWatcher("SetAnimation4Story_Delay" + GetHashCode(), (uint)(delay * 1000), false, () => {
                TimeWatcher.instance.RemoveWatcher("SetAnimation4Story_Delay" + GetHashCode());

                if(this == null) {
                    Debug.LogWarning("====== devlog ===> this gameobject has been destroyed!!! but still access it!!!");
                    return;
                }

                SetActive4ShowAnim();

                SetAnimation4StoryShow();

                TimeWatcher.instance.AddWatcher("SetAnimation4Story" + GetHashCode(), (uint)(spineAnim_Show * 1000), false, () => {
                    TimeWatcher.instance.RemoveWatcher("SetAnimation4Story" + GetHashCode());

                    SetAnimation4StoryIdle();

                    SetAnimation4StoryInActive4HideObjs();

                }, true);
            }, true);
        }

        public void SetAnimation4StoryInActive4HideObjs() {
            hideOlds.ForEach(i => {
                if(i.obj != null)
                    i.obj.SetActive(false);
            });
        }

        public void SetAnimation4StoryStop() {
            OnClear();

            SetAnimation4StoryIdle();
        }

        public void SetAnimation4StoryShow() {

            foreach(var a in showNews) {
                if(a.spineAnim != null) {
                    var anim = string.Format("mxsj{0}_{1}_{2}", chapterID, a.animID, anim_Show);
                    a.spineAnim.Play(anim, false);
                }

            }
            // Old objects play hide while new ones play show, both once without looping.
            foreach(var a in hideOlds) {
                if(a.spineAnim != null) {
                    var anim = string.Format("mxsj{0}_{1}_{2}", chapterID, a.animID, anim_Hide);
                    a.spineAnim.Play(anim, false);
                }

            }

        }


        public void OnClear() {
            if(TimeWatcher.instance.ContainKey("SetAnimation4Story_Delay" + GetHashCode())) {
                TimeWatcher.instance.RemoveWatcher("SetAnimation4Story_Delay" + GetHashCode());
            }

            if(TimeWatcher.instance.ContainKey("SetAnimation4Story" + GetHashCode())) {
                TimeWatcher.instance.RemoveWatcher("SetAnimation4Story" + GetHashCode());
            }
        }

        public void SetAnimation4StoryIdle() {
            // Only showNews loop idle, and hideOlds are left in whatever state they are in.
            foreach(var a in showNews) {
                var anim = string.Format("mxsj{0}_{1}_{2}", chapterID, a.animID, anim_Idle);
                if(a.spineAnim != null)
                    a.spineAnim.Play(anim, true);
            }
        }
    }

    [Serializable]
    public class UIStoryStateObjAnim {
        public string animID;
        public GameObject obj;

        // 动画的名字 [chapterID] + [key] + [idle/show/hide]
        public SkeletonGraphic spineAnim {
            get {
                if(obj != null) {
                    // GetComponent runs on each access and gives null when the object has no
                    // SkeletonGraphic, which the callers check for.
                    return obj.GetComponent<SkeletonGraphic>();
                }
                return null;
            }
        }
    }
}
