/*
 * Chapter screen of PVE: shows the current stage name, the chapter title and one
 * UIBinderItemPVECharpter entry with the chapter's stages, then scrolls the list toward the
 * current stage using the marker position that entry computed. The chapter comes from the
 * "ChapterId_InPVEMain" entry in TD.val, written when leaving for the big map, or else from the
 * current stage. OnUpdate refreshes a buff countdown, and OnEnd decides from TD.val flags whether
 * to turn the battle camera back on.
 */
using System;
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI{
    public class UIBinderPVEMain : UIBinder {
        private List<List<stage_config>> chapters;
        private List<stage_config> Stages;
        private stage_config curr_stage;
        /// <summary>
        /// Starts at 1 and keeps its previous value when neither the TD.val entry nor a current
        /// stage exists.
        /// </summary>
        private int ChapterId = 1;
        public UIBinderPVEMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {
        }

        public override void OnStart() {
            base.OnStart();
            TD.val["ToPVEMain"] = false;
            TD.val["ToPVEBigMain"] = false;
            UIScene_Lobby.instance.ToggleBattleCamera(false);
            onUpdateName(7, DataParserHelper.getMessage(4457));
            UpdateStage ();
        }

        /// <summary>
        /// Shows slot 4 with a countdown only while buff 22 exists and has time left; otherwise
        /// slot 4 is hidden.
        /// </summary>
        public void UpdateLeftTime() {
            if (PlayerManager.Instance.player.Buffs.GetBuff (22) != null) {
                float time = PlayerManager.Instance.player.Buffs.GetBuff (22).TimeLeft;
                if (time <= 0) {
                    onUpdateState_ShowOrHide (4, false);
                } else {
                    onUpdateState_ShowOrHide (4, true);
                    onUpdateTxt (5, DataParserHelper.getMessage (4456));
                    onUpdateTxt (6, UIFeatureCommon.GetTimeStringNoMinutes ((int)time));
                }
            } else {
                onUpdateState_ShowOrHide (4, false);
            }
        }

        public void UpdateStage()
        {
            curr_stage = UIFeatureBattle.GetCurrentStageConfig();
            string str;
            if (curr_stage != null) {
                str = DataParserHelper.getMessage(4203);
                // The "%name%" placeholder in message 4203 is replaced by the current stage's
                // name.
                str = str.Replace("%name%",curr_stage.name);
                onUpdateTxt(2,str);
            } else {
                onUpdateTxt (2, string.Empty);
            }
            if (TD.val.ContainsKey("ChapterId_InPVEMain")) {
                ChapterId = (int)TD.val["ChapterId_InPVEMain"];
            } else if(curr_stage != null) {
                ChapterId = curr_stage.chapter_id;
            }
            onUpdateImg (3, UIFeatureBattle.GetChapterTitleImgStr (ChapterId));
            Stages = UIFeatureBattle.GetChapterCanLockStageByChapterId (ChapterId);
            chapters = new List<List<stage_config>>();
            chapters.Add(Stages);
            // The chapter holder read below is searched for only after this list has been filled.
            onUpdateLst(1, chapters);
            Vector3 stage_pos = new Vector3(0, 0, 0);
            float ChapterHeight = 0f;
            var itemChapterLst = UIHub.instance.GetHolders(UIPanelType.ItemPVECharpter);
            // Only the first chapter holder is read; with none, stage_pos and ChapterHeight stay
            // zero.
            foreach (var itemChapter in itemChapterLst) {
                stage_pos = UIHub.instance.GetBinder<UIBinderItemPVECharpter> (itemChapter.insID).GetCurrentStagePos ();
                Rect rect = itemChapter.GetComponent<RectTransform> ().rect;
                ChapterHeight = rect.height;
                break;
            }
            var btnobj = UILinker.instance.GetGameObject (insID, 8);
            if (btnobj != null) {
                float btnheight = btnobj.GetComponent<RectTransform> ().rect.height;
                // Scroll choice by progress, with chapter start S and stage count N: up to S+25
                // uses ChapterHeight - btnheight; below S-1+N-20 it follows the marker's y;
                // otherwise it uses (0,0). E.g. with S 101 and N 100, progress 120 takes the first
                // case, 150 the second, and 185 the third.
                if (DataStorage.Instance.my_character_info.progress <= UIFeatureBattle.GetChapterStartProgressNumByChapterId (ChapterId) + 25) {
                    onUpdateLstPos (1, new Vector2 (0, ChapterHeight - btnheight));
                } else if (DataStorage.Instance.my_character_info.progress > UIFeatureBattle.GetChapterStartProgressNumByChapterId (ChapterId) + 25 && DataStorage.Instance.my_character_info.progress < UIFeatureBattle.GetChapterStartProgressNumByChapterId (ChapterId) - 1 + UIFeatureBattle.GetOneChapterAllStageCountByChapterId (ChapterId) - 20) {
                    onUpdateLstPos (1, new Vector2 (0, -stage_pos.y - btnheight / 2 + 50));
                } else {
                    onUpdateLstPos (1, new Vector2 (0, 0));
                }
            }
        }

        public override void OnUpdate() {
            base.OnUpdate();
            UpdateLeftTime();
        }

        /// <summary>
        /// Removing the chapter key makes the next opening fall back to the current stage's
        /// chapter.
        /// </summary>
        public override void OnBtnClose() {
            base.OnBtnClose();
            TD.val.Remove ("ChapterId_InPVEMain");
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// The flag keeps OnEnd from turning the camera on, and the stored ChapterId lets PVEMain
        /// reopen this chapter when the big map closes.
        /// </summary>
        public void ToPVEBigMain(){
            TD.val["ToPVEBigMain"] = true;
            UIHub.instance.CloseUI(insID);
            TD.val["ChapterId_InPVEMain"] = ChapterId;
            UIHub.instance.LoadUI (UIPanelType.PVEBigMain);
        }
            
        /// <summary>
        /// Same camera rule as UIBinderPVEBigMain: nothing when moving to the big map; when
        /// "ToMainTown" is set, clear it and leave the camera off; otherwise turn the camera on.
        /// </summary>
        public override void OnEnd() {
            base.OnEnd();
            if (TD.val.ContainsKey ("ToPVEBigMain") && (bool)TD.val ["ToPVEBigMain"]) {
            } else {
                if (TD.val.ContainsKey ("ToMainTown") && (bool)TD.val ["ToMainTown"]) {
                    TD.val ["ToMainTown"] = false;
                } else {
                    UIScene_Lobby.instance.ToggleBattleCamera (true);
                }
            }
        }
    }
}
