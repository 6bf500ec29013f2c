/*
 * Keeps one chapter prefab instance per chapter under root, loading each on first use and reusing
 * it afterwards. It forwards update, replay and stop calls to the IStoryChapterMgr component of
 * the chapter last passed to Init. Until Init runs, cloudMgr is null and the forwarding calls do
 * nothing. OnEnd destroys every instance and resets to no chapter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.Asset;

namespace WelriLix.Business.UI
{
    public class UIStoryChapterCloudsMgr : MonoBehaviour
    {
        [SerializeField]
        GameObject root;

        IStoryChapterMgr cloudMgr;

        int _chapterID;
        readonly int maxChapter = 5;

        Dictionary<int, GameObject> clouds = new Dictionary<int, GameObject>();

        void Awake()
        {

        }

        /// <summary>
        /// Loads only when the chapter has no entry yet; for example, chapter 2 loads
        /// "UI_ChapterPuzzle2". Scale and anchored position are reset after parenting under root.
        /// </summary>
        void CheckLoadChapter(int chapterID)
        {
            GameObject go = null;
            if (!clouds.ContainsKey(chapterID))
            {
                go = Module_Asset.instance.LoadPrefab(string.Format("UI_ChapterPuzzle{0}", chapterID), Enum_AssetTyp.UI);
                go.transform.SetParent(root.transform);
                go.GetComponent<RectTransform>().localScale = Vector3.one;

                go.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

                clouds[chapterID] = go;
            }
        }

        /// <summary>
        /// One-based chapter number, with 0 meaning no chapter is active.
        /// </summary>
        int chapterID
        {
            set
            {
                _chapterID = value;
            }
            get
            {
                return _chapterID;
            }
        }

        /// <summary>
        /// Takes a zero-based index, so idx 0 selects chapter 1. The previous chapter's animations
        /// are stopped and its instance hidden before the new one is loaded or reused and shown.
        /// </summary>
        public void Init(int idx)
        {
            if(chapterID!=0 && clouds[chapterID]!=null)
            {
                if (cloudMgr != null)
                    cloudMgr.StopAll();

                clouds[chapterID].SetActive(false);
            }

            chapterID = idx + 1;

            CheckLoadChapter(chapterID);

            clouds[chapterID].SetActive(true);

            cloudMgr = clouds[chapterID].GetComponent<IStoryChapterMgr>();
        }

        public void OnUpdate(int curServerFinish, int curClientFinish, int max, System.Action callback = null)
        {
            if (cloudMgr != null)
                cloudMgr.OnUpdate(curServerFinish, curClientFinish, max, this.chapterID, callback);
        }

        public void PlayMovie()
        {
            if (cloudMgr != null)
                cloudMgr.ReplayAllAnims();
        }

        public void StopAll()
        {
            if (cloudMgr != null)
                cloudMgr.StopAll();
        }

        public void OnEnd()
        {
            // The chapter manager gets its own OnEnd call before its game object is destroyed
            // below.
            if (cloudMgr != null)
                cloudMgr.OnEnd();

            // The dictionary is cleared here and the prefab instances are destroyed.
            chapterID = 0;
            cloudMgr = null;
            foreach (var cloud in clouds.Values)
            {
                if (cloud != null)
                    Destroy(cloud);
            }
            clouds.Clear();
        }
    }
}
