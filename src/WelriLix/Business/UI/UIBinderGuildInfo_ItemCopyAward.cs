namespace WelriLix.Business.UI
{
    using System;
    using System.Collections.Generic;
    using GameSystem.ItemSystem;
    using WelriLix.Module.Data;
    using WelriLix.Module.UI;
    using UnityEngine;

    /// <summary>
    /// Class UIBinderGuildInfo_ItemCopyAward.
    /// </summary>
    public class UIBinderGuildInfo_ItemCopyAward : UIBinder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIBinderGuildInfo_ItemCopyAward" /> class.
        /// </summary>
        /// <param name="uiPanelType">Type of the UI panel.</param>
        /// <param name="instanceID">instanceID.</param>
        public UIBinderGuildInfo_ItemCopyAward(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// Sets the icon.
        /// </summary>
        /// <value>The icon.</value>
        private string _icon
        {
            set { this.onUpdateImg(EnumGuildInfoCopyAwardItem.ICON_IMG, value); }
        }

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <value>The name.</value>
        private string _name
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAwardItem.TXT_NAME, value); }
        }

        /// <summary>
        /// Sets the number.
        /// </summary>
        /// <value>The number.</value>
        private string _number
        {
            set { this.onUpdateTxt(EnumGuildInfoCopyAwardItem.TXT_NUMBER, value); }
        }

        /// <summary>
        /// Raises the start event.
        /// </summary>
        /// <param name="info">The info.</param>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // Anything that is not an Item is ignored, and the row keeps its prefab content.
            Item item = info as Item;
            if (item != null)
            {
                this._icon = item.IconName;
                this._name = item.Name;
                this._number = DataParserHelper
                                  .getMessage(
                                      4357)
                                  + item.Stack.ToString();
            }
        }
    }
}
