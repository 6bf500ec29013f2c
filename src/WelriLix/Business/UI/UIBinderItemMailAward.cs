using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// One reward entry inside a mail. It is built from an Item passed to OnStart and shows its
    /// icon, optional overlay, stack amount and quality frame.
    /// </summary>
    public class UIBinderItemMailAward : UIBinder
    {
        private Item    _AwardItem;
        ItemQualityType _Quality;
        #region Property
        string _Icon                { set { onUpdateImg(1, value); } }//左侧图
        /// <summary>
        /// Slot 5 is hidden when the overlay name is null or empty, so items without an overlay
        /// never keep an image left over from a reused slot.
        /// </summary>
        string _IconOverlay         { set { if (value != null && value != string.Empty) { onUpdateState_ShowOrHide(5, true); onUpdateImg(5, value); } else onUpdateState_ShowOrHide(5, false); } }//左下图
        int _Num                    { set { onUpdateTxt(2, UIFeatureCommon.GetAmountStyle(value)); } }
        ItemQualityType Quality
        {
            get { return _Quality; }
            set { _Quality = value; onUpdateImg(3, UIFeatureCommon.GetQualityImg(_Quality)); }
        }
        #endregion

        /// <summary>
        /// UIBinderItemMailAward Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderItemMailAward(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        /// <summary>
        /// This event will be called after controller start.
        /// You can send data(info) to UIBinder or request controller.
        /// </summary>
        /// <param name="info">The award item</param>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // info must be an Item; any other type throws InvalidCastException here.
            _AwardItem = (Item)info;
            _Icon = _AwardItem.IconName;
            _IconOverlay = _AwardItem.IconOverlayName;
            _Num = _AwardItem.Stack;
            Quality = _AwardItem.Quality.QualityType;
            // The number background in slot 4 is resized from the same Stack value shown in slot
            // 2, so both must stay in step.
            UIFeatureCommon.ReSizeNumberBg(insID, 4, _AwardItem.Stack);
        }
    }
}
