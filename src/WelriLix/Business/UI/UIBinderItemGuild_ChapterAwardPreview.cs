namespace WelriLix.Business.UI
{
    using System;
    using WelriLix.Module.UI;

    /// <summary>
    /// Class UIBinderItemGuild_ChapterAwardPreview.
    /// </summary>
    public class UIBinderItemGuild_ChapterAwardPreview : UIBinder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIBinderItemGuild_ChapterAwardPreview" /> class.
        /// </summary>
        /// <param name="uiPanelType">Type of the UI panel.</param>
        /// <param name="instanceID">instanceID.</param>
        public UIBinderItemGuild_ChapterAwardPreview(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// Sets the icon.
        /// </summary>
        /// <value>The icon.</value>
        private string _icon
        {
            set { this.onUpdateImg(EnumGuildInfoItemChapterAwardPreview.ICON_IMG, value); }
        }

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <value>The name.</value>
        private string _name
        {
            set { this.onUpdateTxt(EnumGuildInfoItemChapterAwardPreview.TXT_NAME, value); }
        }

        private string _iconOverlay
        {
            set
            {
                // An empty or null overlay name hides the overlay slot, so a reused row cannot
                // keep the previous item's overlay.
                if (null != value && string.Empty != value)
                {
                    this.onUpdateImg(EnumGuildInfoItemChapterAwardPreview.ICON_OVERLAY, value);
                    this.onUpdateState_ShowOrHide(EnumGuildInfoItemChapterAwardPreview.ICON_OVERLAY, true);  // show
                }
                else
                {
                    this.onUpdateState_ShowOrHide(EnumGuildInfoItemChapterAwardPreview.ICON_OVERLAY, false);  // hide
                }
            }
        }

        /// <summary>
        /// Sets the number.
        /// </summary>
        /// <value>The number.</value>
        private string _num
        {
            set { this.onUpdateTxt(EnumGuildInfoItemChapterAwardPreview.TXT_NUMBER, value); }
        }

        /// <summary>
        /// Raises the start event.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Raises the start event.
        /// </summary>
        /// <param name="info">The info.</param>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // The cast with as yields null for other types, and the id lookup below would then
            // throw. Ids missing from the item table leave the row unchanged.
            id_and_num id_array = info as id_and_num;
            if (PrototypeStorage.Instance.dict_item_config.ContainsKey(id_array.id))
            {
                this._icon = PrototypeStorage.Instance.dict_item_config[id_array.id].icon;
                this._iconOverlay =
                PrototypeStorage.Instance.dict_item_config[id_array.id].icon_overlay;
                this._name = PrototypeStorage.Instance.dict_item_config[id_array.id].name;
                this._num = id_array.num.ToString();
                // Sizes the number background to fit the amount shown.
                UIFeatureCommon.ReSizeNumberBg(
                    this.insID, EnumGuildInfoItemChapterAwardPreview.ICON_QUALITY, id_array.num);
            }
        }
    }
}
