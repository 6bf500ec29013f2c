/*
 * Builds one row per guild raid chapter for the chapter picker. CopyChapter is a plain holder for
 * the id, name, recommended-difficulty text, progress and background string. Init fills a list of
 * these from the guild stage config table and the guild's chapter info, then hands the list to the
 * UI list element. OnStart calls Init, and OnEnd marks tip 51 read when it is pending.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class CopyChapter
    {
        public CopyChapter()
        {
        }

        private int _id;

        public int Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private string _chapterNme = string.Empty;

        public string ChapterName
        {
            get { return this._chapterNme; }
            set { this._chapterNme = value; }
        }

        /// <summary>
        /// Text fields start as empty strings rather than null, so a chapter with no recommended
        /// stage yields an empty label.
        /// </summary>
        private string _recommended = string.Empty;

        public string Recommended
        {
            get { return this._recommended; }
            set { this._recommended = value; }
        }

        private float _progress;

        public float Progress
        {
            get { return this._progress; }
            set { this._progress = value; }
        }

        /// <summary>
        /// The row binder splits this on commas, so it may hold one image name or two.
        /// </summary>
        private string _imagebackground = string.Empty;

        public string ImageBackGround
        {
            get { return this._imagebackground; }
            set { this._imagebackground = value; }
        }
    }

    /// <summary>
    /// Class UIBinderGuildInfo_CopyChapter.
    /// </summary>
    public class UIBinderGuildInfo_CopyChapter : UIBinder
    {
        public UIBinderGuildInfo_CopyChapter(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// 存储章节
        /// </summary>
        private List<CopyChapter> chapterList = new List<CopyChapter>();

        /// <summary>
        /// Sets the chapter detail_ LST.
        /// </summary>
        /// <value>The chapter detail_ LST.</value>
        private List<CopyChapter> _chapterDetail_Lst
        {
            set { this.onUpdateLst(EnumGuildInfoCopyChapter.CHAPTER_LIST, value); }
        }

        /// <summary>
        /// Raises the start event.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            this.Init();
        }

        /// <summary>
        /// Raises the btn close event.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// Init this instance.得到探索地图的章节数据
        /// </summary>
        public void Init()
        {
            // The highest chapter number among all stage configs sets the loop bound. Chapters 1,
            // 2 and 4 give 4; with no configs the bound is 0 and an empty list is shown.
            int sum = 0;  // 探索地图章节数总和
            foreach (var i in PrototypeStorage.Instance.dict_guild_stage_config.Values)
            {
                if (i.chapter > sum)
                {
                    sum = i.chapter;
                }
            }

            for (int chapter = 1; chapter <= sum; chapter++)
            {
                CopyChapter cpC = new CopyChapter();
                // Each chapter takes the first stage config met with that number and then stops
                // searching. A number with no config, like 3 above, adds no row.
                foreach (var config in PrototypeStorage.Instance.dict_guild_stage_config.Values)
                {
                    if (config.chapter == chapter)
                    {
                        cpC.Id = config.chapter;
                        // The chapter's name is the map field of the stage config for that first
                        // stage, found through GetStage.
                        stage_config i = UIFeatureGuild.GetStage(config.id);
                        cpC.ChapterName = i.map;
                        cpC.ImageBackGround = config.img_bg;

                        int currTop = 0;
                        // If several guild records share the chapter, the last one's current_stage
                        // wins. A value of 0 counts as none, and Recommended then stays empty.
                        foreach (guild_chapter_info k in DataStorage.Instance.my_guild_chapter_info_arr)
                        {
                            if (k.chapter == config.chapter)
                            {
                                currTop = k.current_stage;
                            }
                        }

                        if (currTop != 0)
                        {
                            cpC.Recommended = DataParserHelper.getMessage(4893)
                                + UIFeatureGuild.GetStagedictfficult(currTop, true);
                        }

                        cpC.Progress = UIFeatureGuild.GetChapterProgress(config.chapter);

                        // Entries are only appended and nothing clears chapterList, so each Init
                        // call adds a full set of rows to what is already there.
                        this.chapterList.Add(cpC);
                        break;
                    }
                }
            }

            // The list goes to the UI in chapter order, from 1 up to the highest number.
            this._chapterDetail_Lst = this.chapterList;
        }

        /// <summary>
        /// Raises the end event.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            // Only a pending tip, one whose value is above 0, is sent as read, with an empty
            // second argument. Rows send the same tip id with their chapter id.
            if (UIFeatureTips.getTipsValue("51") > 0)
            {
                Protocol_character.TipsRead(51, string.Empty);
            }
        }
    }
}
