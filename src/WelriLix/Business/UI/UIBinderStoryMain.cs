/*
 * Drives the story chapter panel. It loads the chapter configs sorted by id, picks a start
 * chapter, and pushes visibility, image and child-item updates to numbered UI elements through the
 * base binder's onUpdate calls. Every chapter change goes through the curIdx setter, which
 * refreshes the chapter image and group index, before Show redraws the tabs, the tip dots and the
 * child view for the current ViewMode. Detail and Share modes are toggled on top of Default. The
 * replay button's visibility combines chapter completion with a flag set from animation state.
 * OnStart registers five feature-new keys, and OnEnd removes them with identical arguments.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace WelriLix.Business.UI
{
    public class UIBinderStoryMain : Module.UI.UIBinder
    {
        /// <summary>
        /// Picks which child item receives the chapter: Default feeds element 3, Detail element 9
        /// and Share element 10. None is never assigned in this class.
        /// </summary>
        public enum ViewMode
        {
            None,
            Default,
            Detail,
            Share
        }

        /// <summary>
        /// Chapter configs ordered by id, so list index i is the (i+1)th chapter. It is filled in
        /// OnStart and cleared in OnEnd.
        /// </summary>
        List<story_chapter_config> storys;

        int _curIdx = -1;
        /// <summary>
        /// Zero-based chapter index, with -1 meaning none. Setting it always refreshes the chapter
        /// image, and any value other than -1 is also pushed to group 13, so assigning -1 in OnEnd
        /// only clears the image.
        /// </summary>
        int curIdx
        {
            set
            {
                _curIdx = value;
                SetChaperName();

                if(_curIdx!=-1)
                    onUpdateGroupIdx(13, _curIdx);
            }
            get
            {
                return _curIdx;
            }
        }

        ViewMode curViewMode = ViewMode.Default;


        /// <summary>
        /// Feature-new keys for chapters 1 to 5. Show builds the same "43_" plus one-based chapter
        /// format, so _CheckChapterNewKey equals one of these for chapters 1 to 5.
        /// </summary>
        string _New1Key = "43_1";
        string _New2Key = "43_2";
        string _New3Key = "43_3";
        string _New4Key = "43_4";
        string _New5Key = "43_5";

        string _CheckChapterNewKey = string.Empty;

        /// <summary>
        /// Gate for the replay button, set by ToggleReplyBtnByCheckingAnim. When false, the button
        /// stays hidden even for a completed chapter. OnEnd resets it to true.
        /// </summary>
        bool isEnableShowReplay = true;

        public UIBinderStoryMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart()
        {
            base.OnStart();

            // Each key is bound to the tip element with the same number that Show toggles (29 to
            // 33). OnEnd removes them with the same arguments, so both lists must change together.
            UIFeatureNew.instance.Add(_New1Key, insID, 29, false);
            UIFeatureNew.instance.Add(_New2Key, insID, 30, false);
            UIFeatureNew.instance.Add(_New3Key, insID, 31, false);
            UIFeatureNew.instance.Add(_New4Key, insID, 32, false);
            UIFeatureNew.instance.Add(_New5Key, insID, 33, false);


            this.onUpdateState_ShowOrHide(9, false);
            this.onUpdateName(35, DataParserHelper.getMessage(4504));
            this.onUpdateName(8, DataParserHelper.getMessage(4505));
            this.onUpdateState_ShowOrHide(35, false);
            this.onUpdateState_ShowOrHide(8, true);

            // Sorting by id makes list order independent of dictionary enumeration order, which
            // UpdateLocksAndComplete relies on when it reads indices 0 to 4.
            this.storys = PrototypeStorage.Instance.dict_story_chapter_config.Select(i => i.Value).OrderBy(i => i.id).ToList();

            // With no configs, curIdx stays -1 and nothing is shown.
            if (this.storys.Any())
            {
                // Assigning through the property updates the image and group index before Show
                // draws the tabs.
                this.curIdx = UIFeatureMap_Story.RedirectOrignalIdx();
                this.Show(this.curIdx);
            }

            this.UpdateLocksAndComplete();
        }

        public override void OnEnd()
        {
            base.OnEnd();

            // storys is still null if OnEnd runs before OnStart has assigned it.
            if(this.storys!=null)
                this.storys.Clear();

            this.curIdx = -1;

            this.isEnableShowReplay = true;

            UIFeatureNew.instance.Remove(_New1Key, insID, 29, false);
            UIFeatureNew.instance.Remove(_New2Key, insID, 30, false);
            UIFeatureNew.instance.Remove(_New3Key, insID, 31, false);
            UIFeatureNew.instance.Remove(_New4Key, insID, 32, false);
            UIFeatureNew.instance.Remove(_New5Key, insID, 33, false);
        }

        void SetChaperName()
        {
            if (curIdx != -1)
            {
                // The name list is only used to test whether any config exists; the image name
                // itself comes from UIFeatureMap_Story for the index.
                var imgName = PrototypeStorage.Instance.dict_story_chapter_config.Select(i => i.Value).OrderBy(i => i.id).Select(i => i.chapter_name).ToList();

                if (imgName.Any())
                    this.onUpdateImg(12, UIFeatureMap_Story.GetChapterImgName(curIdx));
                else
                    this.onUpdateImg(12, string.Empty);
            }
            else
            {
                this.onUpdateImg(12, string.Empty);
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            Module.UI.UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Refreshes the lock overlays, completion marks and replay button. It reads storys[0] to
        /// storys[4] and storys[curIdx], so it expects at least five configs and a valid curIdx.
        /// </summary>
        public void UpdateLocksAndComplete()
        {
            bool flgChapter1 = DataGetHelper.CheckConditionString(storys[0].condition);
            bool flgChapter2 = DataGetHelper.CheckConditionString(storys[1].condition);
            bool flgChapter3 = DataGetHelper.CheckConditionString(storys[2].condition);
            bool flgChapter4 = DataGetHelper.CheckConditionString(storys[3].condition);
            bool flgChapter5 = DataGetHelper.CheckConditionString(storys[4].condition);


            // Lock elements 14 to 18 are shown while the matching chapter's condition string
            // fails.
            this.onUpdateState_ShowOrHide(14, !flgChapter1);
            this.onUpdateState_ShowOrHide(15, !flgChapter2);
            this.onUpdateState_ShowOrHide(16, !flgChapter3);
            this.onUpdateState_ShowOrHide(17, !flgChapter4);
            this.onUpdateState_ShowOrHide(18, !flgChapter5);

            // Completion marks 19 to 23 are only set for unlocked chapters; for locked chapters
            // they keep whatever state they had.
            if (flgChapter1)
            {
                this.onUpdateState_ShowOrHide(19, UIFeatureMap_Story.HasChapterComplete(storys[0].id));
            }

            if (flgChapter2)
            {
                this.onUpdateState_ShowOrHide(20, UIFeatureMap_Story.HasChapterComplete(storys[1].id));
            }

            if (flgChapter3)
            {
                this.onUpdateState_ShowOrHide(21, UIFeatureMap_Story.HasChapterComplete(storys[2].id));
            }

            if (flgChapter4)
            {
                this.onUpdateState_ShowOrHide(22, UIFeatureMap_Story.HasChapterComplete(storys[3].id));
            }

            if (flgChapter5)
            {
                this.onUpdateState_ShowOrHide(23, UIFeatureMap_Story.HasChapterComplete(storys[4].id));
            }

            // Whether the replay button appears also depends on isEnableShowReplay inside
            // ToggleReplyBtn.
            ToggleReplyBtn(UIFeatureMap_Story.HasChapterComplete(storys[curIdx].id));
        }

        /// <summary>
        /// Redraws the panel for the current chapter. The tip key and tab states come from curIdx,
        /// while idx goes to the child item; every caller passes curIdx, so the two agree.
        /// </summary>
        private void Show(int idx)
        {
			
			// Example: curIdx 2 gives "43_3", and element 34 shows when that key has a positive
			// tip count.
			_CheckChapterNewKey = "43_" + (curIdx + 1).ToString();
			this.onUpdateState_ShowOrHide(34, UIFeatureTips.getTipsValue(_CheckChapterNewKey) > 0);

            // Elements 24 to 28 are shown for every chapter except the current one; for example,
            // curIdx 2 hides only 26.
            this.onUpdateState_ShowOrHide(24, (curIdx + 1) != 1);
            this.onUpdateState_ShowOrHide(25, (curIdx + 1) != 2);
            this.onUpdateState_ShowOrHide(26, (curIdx + 1) != 3);
            this.onUpdateState_ShowOrHide(27, (curIdx + 1) != 4);
            this.onUpdateState_ShowOrHide(28, (curIdx + 1) != 5);


            // The current chapter's own tip dot (29 to 33) is hidden and the other four follow
            // their tip counts. An index outside 0 to 4 leaves all five unchanged.
            if (curIdx + 1 == 1)
            {
                this.onUpdateState_ShowOrHide(29, false);
                this.onUpdateState_ShowOrHide(30, UIFeatureTips.getTipsValue(_New2Key) > 0);
                this.onUpdateState_ShowOrHide(31, UIFeatureTips.getTipsValue(_New3Key) > 0);
                this.onUpdateState_ShowOrHide(32, UIFeatureTips.getTipsValue(_New4Key) > 0);
                this.onUpdateState_ShowOrHide(33, UIFeatureTips.getTipsValue(_New5Key) > 0);
            }
            else if (curIdx + 1 == 2)
            {
                this.onUpdateState_ShowOrHide(30, false);
                this.onUpdateState_ShowOrHide(29, UIFeatureTips.getTipsValue(_New1Key) > 0);
                this.onUpdateState_ShowOrHide(31, UIFeatureTips.getTipsValue(_New3Key) > 0);
                this.onUpdateState_ShowOrHide(32, UIFeatureTips.getTipsValue(_New4Key) > 0);
                this.onUpdateState_ShowOrHide(33, UIFeatureTips.getTipsValue(_New5Key) > 0);
            }
            else if (curIdx + 1 == 3)
            {
                this.onUpdateState_ShowOrHide(31, false);
                this.onUpdateState_ShowOrHide(29, UIFeatureTips.getTipsValue(_New1Key) > 0);
                this.onUpdateState_ShowOrHide(30, UIFeatureTips.getTipsValue(_New2Key) > 0);
                this.onUpdateState_ShowOrHide(32, UIFeatureTips.getTipsValue(_New4Key) > 0);
                this.onUpdateState_ShowOrHide(33, UIFeatureTips.getTipsValue(_New5Key) > 0);
            }
            else if (curIdx + 1 == 4)
            {
                this.onUpdateState_ShowOrHide(32, false);
                this.onUpdateState_ShowOrHide(29, UIFeatureTips.getTipsValue(_New1Key) > 0);
                this.onUpdateState_ShowOrHide(30, UIFeatureTips.getTipsValue(_New2Key) > 0);
                this.onUpdateState_ShowOrHide(31, UIFeatureTips.getTipsValue(_New3Key) > 0);
                this.onUpdateState_ShowOrHide(33, UIFeatureTips.getTipsValue(_New5Key) > 0);
            }
            else if (curIdx + 1 == 5)
            {
                this.onUpdateState_ShowOrHide(33, false);
                this.onUpdateState_ShowOrHide(29, UIFeatureTips.getTipsValue(_New1Key) > 0);
                this.onUpdateState_ShowOrHide(30, UIFeatureTips.getTipsValue(_New2Key) > 0);
                this.onUpdateState_ShowOrHide(31, UIFeatureTips.getTipsValue(_New3Key) > 0);
                this.onUpdateState_ShowOrHide(32, UIFeatureTips.getTipsValue(_New4Key) > 0);
            }


            // Only the child for the active mode is refreshed, and Detail also hides the replay
            // button.
            if (curViewMode == ViewMode.Default)
            {
                this.onUpdateSonItem(3, new Util.Pair<ViewMode, int>(ViewMode.Default, idx));
            }
            else if (curViewMode == ViewMode.Detail)
            {
                this.onUpdateSonItem(9, new Util.Pair<ViewMode, int>(ViewMode.Detail, idx));

                ToggleReplyBtn(false);
            }
            else if (curViewMode == ViewMode.Share)
            {
                this.onUpdateSonItem(10, new Util.Pair<ViewMode, int>(ViewMode.Share, idx));
            }
        }

        /// <summary>
        /// Reselecting the current chapter returns early, so no redraw or group update happens.
        /// </summary>
        public void SelectChapter(int idx)
        {
            if (curIdx == idx)
                return;

            curIdx = idx;
            Show(curIdx);
        }

        /// <summary>
        /// Toggles between Default and Detail; in Share mode a valid curIdx does nothing here. With
        /// no chapter selected, it only shows a one-button notice dialog.
        /// </summary>
        public void SwitchChapterMode_Detail()
        {
            if (curIdx >= 0)
            {
                if (curViewMode == ViewMode.Default)
                {
                    this.onUpdateState_ShowOrHide(11, false);

                    curViewMode = ViewMode.Detail;

                    this.onUpdateState_ShowOrHide(35, true);
                    this.onUpdateState_ShowOrHide(8, false);
                    this.onUpdateState_ShowOrHide(9, true);
                    this.onUpdateSonItem(9, new Util.Pair<ViewMode, int>(ViewMode.Detail, curIdx));

                    ToggleReplyBtn(false);
                }
                else if (curViewMode == ViewMode.Detail)
                {
                    this.onUpdateState_ShowOrHide(9, false);

                    curViewMode = ViewMode.Default;

                    // Listeners receive the one-based chapter number. If the chapter still has an
                    // unread tip, TipsRead is sent and element 34 is left as it is; otherwise the
                    // dot is hidden directly.
                    Module.UI.UINotifyMgr.Broadcast("UI_Map-Story-SwitchChapterToDefaultMode", curIdx + 1);
                    if (UIFeatureTips.getTipsValue(_CheckChapterNewKey) > 0)
                        Protocol_character.TipsRead(43, (curIdx + 1).ToString());
                    else
                        this.onUpdateState_ShowOrHide(34, false);

                    this.onUpdateState_ShowOrHide(35, false);
                    this.onUpdateState_ShowOrHide(8, true);
                    this.onUpdateState_ShowOrHide(11, true);
                    this.onUpdateSonItem(3, new Util.Pair<ViewMode, int>(ViewMode.Default, curIdx));

                    // Restores the replay button that entering Detail hid, subject to completion
                    // and the gate.
                    ToggleReplyBtn(UIFeatureMap_Story.HasChapterComplete(storys[curIdx].id));
                }
            }
            else
            {
                Module.UI.UIHub.instance.LoadCheckDialog_Notify(
                    DataParserHelper.getMessage(4506),
                    new Dictionary<Module.UI.UIEnum_CheckDlgBtnType, string>() { { Module.UI.UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } },
                    null);
            }
        }

        /// <summary>
        /// Leaving share always sets Default and hides element 10, whatever mode was active before
        /// share was entered.
        /// </summary>
        public void SwitchChapterMode_Share(bool isShare)
        {
            if (curIdx >= 0)
            {
                if (isShare)
                {
                    curViewMode = ViewMode.Share;
                    this.onUpdateState_ShowOrHide(10, true);

                    this.onUpdateSonItem(10, new Util.Pair<ViewMode, int>(ViewMode.Share, curIdx));
                }
                else
                {
                    curViewMode = ViewMode.Default;
                    this.onUpdateState_ShowOrHide(10, false);
                }
            }
            else
            {
                Module.UI.UIHub.instance.LoadCheckDialog_Notify(
                    DataParserHelper.getMessage(4506),
                    new Dictionary<Module.UI.UIEnum_CheckDlgBtnType, string>() { { Module.UI.UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } },
                    null);
            }
        }

        /// <summary>
        /// Only broadcasts the event; the replay itself is done by whoever listens for it.
        /// </summary>
        public void ReplayChapter()
        {
            Module.UI.UINotifyMgr.Broadcast("UI_Map-Story_Replay");
        }

        /// <summary>
        /// Stores the gate first so the recomputation below already uses it. It reads
        /// storys[curIdx], so it needs a valid curIdx.
        /// </summary>
        public void ToggleReplyBtnByCheckingAnim(bool isShowReplayBtn)
        {
            this.isEnableShowReplay = isShowReplayBtn;
            ToggleReplyBtn(UIFeatureMap_Story.HasChapterComplete(storys[curIdx].id));
        }

        /// <summary>
        /// Element 36 is shown only when both isShow and isEnableShowReplay are true.
        /// </summary>
        private void ToggleReplyBtn(bool isShow)
        {
            if (isShow)
            {
                if (isEnableShowReplay)
                {
                    this.onUpdateState_ShowOrHide(36, true);
                }
                else
                {
                    this.onUpdateState_ShowOrHide(36, false);
                }
            }
            else
            {
                this.onUpdateState_ShowOrHide(36, false);
            }
        }

        public void EnterShare()
        {
            SwitchChapterMode_Share(true);
        }

        public void ExitShare()
        {
            SwitchChapterMode_Share(false);
        }
    }
}
