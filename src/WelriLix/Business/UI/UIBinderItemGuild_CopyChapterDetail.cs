/*
 * Fills one row of the chapter picker from a CopyChapter passed in by the list, and handles that
 * row's select button. OnStart registers a new-marker under "51_" plus the chapter id and writes
 * the texts and progress bar. It shows the select button or a lock, depending on whether the guild
 * has a record for the chapter, and splits the background string. ShowDetail hands the chosen id
 * back through TD.val, and OnEnd removes the marker and marks the matching tip read.
 */
namespace WelriLix.Business.UI
{
    using System;
    using WelriLix.Module.Data;
    using WelriLix.Module.UI;

    /// <summary>
    /// Class UIBinderItemGuild_CopyChapterDetail.
    /// </summary>
    public class UIBinderItemGuild_CopyChapterDetail : UIBinder
    {
        /// <summary>
        /// The progress.当前探索进度
        /// </summary>
        private float progress;

        /// <summary>
        /// The chapter.当前章节
        /// </summary>
        private CopyChapter chapter;

        /// <summary>
        /// The _ newkey.
        /// </summary>
        private String _Newkey = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="UIBinderItemGuild_CopyChapterDetail" /> class.
        /// </summary>
        /// <param name="uiPanelType">Type of the UI panel.</param>
        /// <param name="instanceID">instanceID.</param>
        public UIBinderItemGuild_CopyChapterDetail(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// UI中的章节名
        /// </summary>
        private string _chapterName
        {
            set { this.onUpdateTxt(EnumGuildInfoItemDetail.TXT_CHAPTER_NAME, value); }
        }

        /// <summary>
        /// 推荐难度
        /// </summary>
        private string _difficulty
        {
            set { this.onUpdateTxt(EnumGuildInfoItemDetail.TXT_DIFFICULTY, value); }
        }

        /// <summary>
        /// Sets the pro_txt.正在协助探索
        /// </summary>
        /// <value>The pro_txt.</value>
        private string _pro_txt
        {
            set { this.onUpdateTxt(EnumGuildInfoItemDetail.TXT_PRO, value); }
        }

        /// <summary>
        /// Gets or sets the progress.探索进度
        /// </summary>
        /// <value>The progress.</value>
        private float _progress
        {
            get { return this.progress; }
            set
            {
                this.progress = value;
                // Progress is a fraction with 1 as the bar's maximum, unlike the stage detail bar,
                // which uses 100.
                this.onUpdateProgress(EnumGuildInfoItemDetail.IMG_SLD, this.progress, 1f);
            }
        }

        /// <summary>
        /// Sets the state.探索状态
        /// </summary>
        /// <value>The state.</value>
        private string _state
        {
            set { this.onUpdateTxt(EnumGuildInfoItemDetail.TXT_STATE, value); }
        }

        /// <summary>
        /// Sets the percentage.探索进度百分比
        /// </summary>
        /// <value>The percentage.</value>
        private string _percentage
        {
            set { this.onUpdateTxt(EnumGuildInfoItemDetail.TXT_PRO_PER, value); }
        }

        /// <summary>
        /// Sets the img_bg.
        /// </summary>
        /// <value>The img_bg.</value>
        private string _img_bg
        {
            set { this.onUpdateImg(EnumGuildInfoItemDetail.IMG_BG, value); }
        }

        /// <summary>
        /// Sets the img_bg_far.
        /// </summary>
        /// <value>The img_bg_far.</value>
        private string _img_bg_far
        {
            set { this.onUpdateImg(EnumGuildInfoItemDetail.Img_far_bg, value); }
        }

        /// <summary>
        /// Raises the start event.
        /// </summary>
        /// <param name="info">The info.</param>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // OnStart expects info to be a CopyChapter such as the ones the chapter panel's Init
            // builds; the chapter is read right after.
            this.chapter = info as CopyChapter;
            // The key is kept in a field because OnEnd must remove the same marker and check the
            // same tip.
            this._Newkey = "51_" + this.chapter.Id;
            UIFeatureNew.instance.Add(
                this._Newkey,
                this.insID,
                EnumGuildInfoItemDetail.TXT_NEW,
                false);
            this.onUpdateName(
                EnumGuildInfoItemDetail.BTN_CHO_CHAPTER,
                DataParserHelper
                    .getMessage(
                4914));  // 选择章节
            this.onUpdateTxt(EnumGuildInfoItemDetail.TEXT_CHAPTER, DataParserHelper
                    .getMessage(
                4913));  // 章节
            this._chapterName = this.chapter.ChapterName;
            string proStr = DataParserHelper
                    .getMessage(
                4892);  // 正在协助探索eg:(41.87%)
            // Progress is scaled by 100 for display, so 0.5 shows as 50. Float formatting can
            // print long fractions.
            this._pro_txt = proStr.Replace(
                "%num%",
                (this.chapter.Progress * 100).ToString());
            this._difficulty = this.chapter.Recommended;
            this._progress = this.chapter.Progress;
            this._percentage = (this.chapter.Progress * 100).ToString() + "%";
            {
                // 是否开启章节
                bool isOpen = false;
                // The chapter counts as open when any of the guild's chapter records has this
                // chapter number.
                DataStorage
                    .Instance
                    .my_guild_chapter_info_arr
                    .ForEach(
                        i =>
                        {
                            if (i.chapter == this.chapter.Id)
                            {
                                isOpen = true;
                            }
                        });

                // The select button and the lock are always set to opposite states.
                if (isOpen)
                {
                    this.onUpdateState(EnumGuildInfoItemDetail.BTN_CHO_CHAPTER, UIStateType.Show);
                    this.onUpdateState(EnumGuildInfoItemDetail.IMG_LOCK, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(EnumGuildInfoItemDetail.IMG_LOCK, UIStateType.Show);
                    this.onUpdateState(EnumGuildInfoItemDetail.BTN_CHO_CHAPTER, UIStateType.Hide);
                }
            }

            // The background string splits on commas: "a,b" sets a and b, while "a" sets a and
            // clears the far image. An empty string yields one empty name.
            string[] strs = this.chapter.ImageBackGround.Split(',');
            this._img_bg = strs[0];
            this._img_bg_far = (strs.Length > 1) ? strs[1] : string.Empty;
        }

        /// <summary>
        /// Shows the detail.
        /// </summary>
        public void ShowDetail()
        {
            // The id is stored before the broadcast so that the listener can read it when the
            // refresh arrives.
            TD.val["ChapterID_GuildFn_CopyMain"] = this.chapter.Id;
            UIHub.instance.CloseUI(UIPanelType.GuildInfo_CopyChapter);
            UINotifyMgr.Broadcast("Refresh_GuildFn_CopyMain", 0);
        }

        /// <summary>
        /// Raises the end event.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            // The marker is removed with the same key and element it was added with. The tip is
            // marked read only when pending, using tip id 51 and the chapter id as text.
            UIFeatureNew.instance.Remove(this._Newkey, this.insID, EnumGuildInfoItemDetail.TXT_NEW, false);
            if (UIFeatureTips.getTipsValue(this._Newkey) > 0)
            {
                Protocol_character.TipsRead(51, this.chapter.Id.ToString());
            }
        }
    }
}
