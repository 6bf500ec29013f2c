/*
 * Draws one chapter of the PVE stage map. OnStart takes the chapter's stage_config list and picks
 * the chapter from the "ChapterId_InPVEMain" entry in TD.val, or else from the current stage. It
 * shows only that chapter's layout and fills that layout's list slot with the stages. When the
 * current stage belongs to this chapter, it places a sword marker near it, using positions read
 * from the stage info holders and from the "PosN" and "Img_stagepointN" images of the chapter's
 * position objects. It then shows only as many position objects as the viewable progress reaches,
 * and UIBinderPVEMain reads the marker position through GetCurrentStagePos to scroll its list.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using GameSystem;
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemPVECharpter : UIBinder {
        /// <summary>
        /// Stage entries for this chapter, taken from the OnStart argument; an empty list when the
        /// argument isn't a List&lt;stage_config&gt;, which makes OnStart hide every position
        /// object.
        /// </summary>
        private List<stage_config> stageList;
        /// <summary>
        /// Last computed marker position, returned by GetCurrentStagePos; stays (0,0,0) until one
        /// of the placement branches below sets it.
        /// </summary>
        private Vector3 Pos = new Vector3(0, 0, 0);
        /// <summary>
        /// Keeps its previous value whenever the character's progress reads 0, so it is 0 only
        /// before any nonzero progress has been seen by this binder.
        /// </summary>
        private int current_progress;
        private int ChapterId = 1;
        /// <summary>
        /// Progress number of the first stage in stageList; stage-point and boss indices below are
        /// counted from it.
        /// </summary>
        private int ChapterFirstStageDisPlayLevel;
		/// <summary>
		/// Sword marker, loaded once and reused by later OnStart calls on the same binder.
		/// </summary>
		private GameObject newObject;
        public UIBinderItemPVECharpter(int uiPanelType, int instanceID) : base(uiPanelType, instanceID){
        }

        public override void OnStart(object info){
            base.OnStart(info);

            stageList = info as List<stage_config>;
            if (stageList == null) {
                stageList = new List<stage_config>();
            }
            Vector3 offsetPos = new Vector3 (0, 70, 0) ;
            // A chapter chosen on the big map overrides the current stage's chapter; if neither
            // exists, ChapterId keeps its previous value, 1 at first.
            if (TD.val.ContainsKey("ChapterId_InPVEMain")) {
                ChapterId = (int)TD.val["ChapterId_InPVEMain"];
            } else {
                var config = UIFeatureBattle.GetCurrentStageConfig();
                if (config != null) {
                    ChapterId = config.chapter_id;
                }
            }
            // Slots 1 to 5 each hold one chapter layout; exactly one is shown for ChapterId 1 to
            // 5, and none for any other id.
            onUpdateState_ShowOrHide (1, ChapterId == 1);
            onUpdateState_ShowOrHide (2, ChapterId == 2);
            onUpdateState_ShowOrHide (3, ChapterId == 3);
            onUpdateState_ShowOrHide (4, ChapterId == 4);
            onUpdateState_ShowOrHide (5, ChapterId == 5);
            if (ChapterId == 1) {
                onUpdateLst (1, stageList);
            } else if (ChapterId == 2) {
                onUpdateLst (2, stageList);
            } else if (ChapterId == 3) {
                onUpdateLst (3, stageList);
            } else if (ChapterId == 4) {
                onUpdateLst (4, stageList);
            } else if (ChapterId == 5) {
                onUpdateLst (5, stageList);
            }
            // Position objects of the shown chapter layout; stays an empty list for a ChapterId
            // outside 1 to 5.
            var lst = new List<UnityEngine.GameObject> ();
            if (ChapterId == 1) {
                lst = UILinker.instance.GetLstPosObjects (insID, 1);
            } else if (ChapterId == 2) {
                lst = UILinker.instance.GetLstPosObjects (insID, 2);
            } else if (ChapterId == 3) {
                lst = UILinker.instance.GetLstPosObjects (insID, 3);
            } else if (ChapterId == 4) {
                lst = UILinker.instance.GetLstPosObjects (insID, 4);
            } else if (ChapterId == 5) {
                lst = UILinker.instance.GetLstPosObjects (insID, 5);
            }
            if (stageList.Count > 0) {
                ChapterFirstStageDisPlayLevel = stageList [0].progress;
                var config_value = UIFeatureBattle.GetCurrentStageConfig();
                // Without a current stage config, neither the marker nor the position objects are
                // touched.
                if (config_value != null) {
                    if (config_value.chapter_id == ChapterId) {
                        if(newObject == null){
                            newObject = UIHub.instance.LoadUI (UIPanelType.ItemMapPVESword);
                            newObject.GetComponent<RectTransform>().sizeDelta = new Vector2(46, 65);
                        }
                        // The marker goes under the same chapter slot whose layout is shown.
                        if (ChapterId == 1) {
                            onSetParent (newObject,1);
                        } else if (ChapterId == 2) {
                            onSetParent (newObject,2);
                        } else if (ChapterId == 3) {
                            onSetParent (newObject,3);
                        } else if (ChapterId == 4) {
                            onSetParent (newObject,4);
                        } else if (ChapterId == 5) {
                            onSetParent (newObject,5);
                        }
                        newObject.SetActive (true);
                        if (DataStorage.Instance.my_character_info.progress != 0) {
                            current_progress = DataStorage.Instance.my_character_info.progress;
                        }
                        // At progress 0, or on the chapter's first stage, the marker sits 70 units
                        // above that stage's info entry; holders named exactly "ItemStageInfo" are
                        // skipped in every search here.
                        if (current_progress == 0 || current_progress == ChapterFirstStageDisPlayLevel) {
                            var itemInfoLst = UIHub.instance.GetHolders(UIPanelType.ItemStageInfo);
                            foreach (var itemInfo in itemInfoLst) {
                                if (itemInfo != null) {
                                    int displayer_level = UIHub.instance.GetBinder<UIBinderItemStageInfo> (itemInfo.insID).GetDisplayerLevel();
                                    if (displayer_level == ChapterFirstStageDisPlayLevel && itemInfo.name != "ItemStageInfo") {
                                        Pos = itemInfo.GetComponent<RectTransform> ().localPosition + offsetPos;
                                        newObject.GetComponent<RectTransform>().anchoredPosition = Pos;
                                        break;
                                    }
                                }
                            }
                        } else if (current_progress < ChapterFirstStageDisPlayLevel + 4) {
                            Vector3 bossInfo_pos = new Vector3 (0, 0, 0);
                            Vector3 stagepoint_pos = new Vector3 (0, 0, 0);
                            for (int i = 0; lst != null && i < lst.Count; i++) {
                                if(lst[i].name == "Pos1") {
                                    Image[] images = lst [i].GetComponentsInChildren<Image> ();
                                    for (int j = 0; j < images.Length; j++) {
                                        if (images [j].name == "Img_stagepoint" + (current_progress - ChapterFirstStageDisPlayLevel).ToString()) {
                                            stagepoint_pos = images [j].rectTransform.localPosition;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            var itemInfoLst = UIHub.instance.GetHolders(UIPanelType.ItemStageInfo);
                            foreach (var itemInfo in itemInfoLst) {
                                if (itemInfo != null) {
                                    int displayer_level = UIHub.instance.GetBinder<UIBinderItemStageInfo> (itemInfo.insID).GetDisplayerLevel();
                                    if (displayer_level == ChapterFirstStageDisPlayLevel + GameSetting.BossStage - 1&& itemInfo.name != "ItemStageInfo") {
                                        bossInfo_pos = itemInfo.GetComponent<RectTransform> ().localPosition;
                                        break;
                                    }
                                }
                            }
                            offsetPos = new Vector3 (0, 40, 0);
                            // Sums the boss entry position, the stage point's local position and a
                            // 40-unit lift; this branch and the last one use 40 where the others
                            // use 70.
                            Pos = bossInfo_pos + stagepoint_pos + offsetPos;
                            newObject.GetComponent<RectTransform> ().anchoredPosition = Pos;
                        } else if (current_progress % GameSetting.BossStage == 0) {
                            var itemInfoLst = UIHub.instance.GetHolders(UIPanelType.ItemStageInfo);
                            foreach (var itemInfo in itemInfoLst) {

                                if (itemInfo != null) {
                                    int displayer_level = UIHub.instance.GetBinder<UIBinderItemStageInfo> (itemInfo.insID).GetDisplayerLevel();
                                    if (displayer_level == current_progress && itemInfo.name != "ItemStageInfo") {
                                        Pos = itemInfo.GetComponent<RectTransform> ().localPosition + offsetPos;
                                        newObject.GetComponent<RectTransform> ().anchoredPosition = Pos;
                                        break;
                                    }
                                }
                            }
                        } else {
                            // Remaining stages: the marker is placed relative to the next boss
                            // entry and the matching position group.
                            Vector3 bossInfo_pos = new Vector3 (0, 0, 0);
                            Vector3 stagepoint_pos = new Vector3 (0, 0, 0);
                            var itemInfoLst = UIHub.instance.GetHolders(UIPanelType.ItemStageInfo);
                            foreach (var itemInfo in itemInfoLst) {
                                if (itemInfo != null) {
                                    int displayer_level = UIHub.instance.GetBinder<UIBinderItemStageInfo> (itemInfo.insID).GetDisplayerLevel();
                                    // Worked example with first level 1, progress 7 and BossStage
                                    // 5: (7-1+1)/5+1 = 2, so the boss entry sought has level 2*5+0
                                    // = 10.
                                    if (displayer_level == (((current_progress - ChapterFirstStageDisPlayLevel + 1) / GameSetting.BossStage + 1) * GameSetting.BossStage + (ChapterFirstStageDisPlayLevel - 1)) && itemInfo.name != "ItemStageInfo") {
                                        bossInfo_pos = itemInfo.GetComponent<RectTransform> ().localPosition;
                                        break;
                                    }
                                }
                            }
                            for (int i = 0; lst != null && i < lst.Count; i++) {
                                // Same example: the group is "Pos2", and (7-1+1)%5 = 2 selects
                                // "Img_stagepoint2"; this branch reads anchoredPosition where the
                                // early branch read localPosition.
                                if (lst [i].name == "Pos" + ((current_progress - ChapterFirstStageDisPlayLevel + 1) / GameSetting.BossStage + 1).ToString()) {
                                    Image[] images = lst [i].GetComponentsInChildren<Image> ();
                                    for (int j = 0; j < images.Length; j++) {
                                        if (images [j].name == "Img_stagepoint" + ((current_progress - ChapterFirstStageDisPlayLevel + 1) % GameSetting.BossStage).ToString()) {
                                            stagepoint_pos = (Vector3)(images [j].gameObject.GetComponent<RectTransform> ().anchoredPosition) ;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            offsetPos = new Vector3 (0, 40, 0);
                            Pos = bossInfo_pos + stagepoint_pos + offsetPos;
                            newObject.GetComponent<RectTransform> ().anchoredPosition = Pos;
                        }
                    }
                    // Runs whenever a current stage config exists, even when that stage belongs to
                    // another chapter.
                    var MaxCanLookStage = UIFeatureBattle.GetMaxCanLookStage();
                    // If the viewable stage reaches this chapter's last stage (first level + stage
                    // count - 1), every position object is shown.
                    if (MaxCanLookStage >= ChapterFirstStageDisPlayLevel + UIFeatureBattle.GetOneChapterAllStageCountByChapterId(ChapterId) -1) {
                        for (int i = 0; lst != null && i < lst.Count; i++) {
                            lst [i].SetActive (true);
                        }
                    } else {
                        for (int i = 0; lst != null && i < lst.Count; i++) {
                            // Otherwise one object is shown per full 5 viewable stages, plus one;
                            // e.g. first level 1 and MaxCanLookStage 12 give 12/5+1 = 3 objects.
                            if (i < ((MaxCanLookStage - ChapterFirstStageDisPlayLevel + 1) / 5 + 1)) {
                                lst [i].SetActive (true);
                            } else {
                                lst [i].SetActive (false);
                            }
                        }
                    }
                }
            } else {
                // With no stages, every position object is hidden and no marker is placed.
                for (int i = 0; lst != null && i < lst.Count; i++) {
                    lst [i].SetActive (false);
                }
            }
        }

        /// <summary>
        /// Returns the last placed marker position, or (0,0,0) if none was placed; UIBinderPVEMain
        /// reads it after filling its list.
        /// </summary>
        public Vector3 GetCurrentStagePos(){
            return Pos;
        }
    }
}
