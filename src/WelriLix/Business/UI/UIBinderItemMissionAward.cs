/*
 * Shows one possible reward of a pet adventure: item icon, overlay, name, quality frame, count and
 * chance. ToDetail opens the item detail panel for that item. It passes the item through the
 * "LookItemDetail" key of TD.obj.
 */
using UnityEngine;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderItemMissionAward : UIBinder
    {
        #region properties
        string _Frame
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }
        string _Icon
        {
            set
            {
                this.onUpdateImg(2, value);
            }
        }
        /// <summary>
        /// A null or empty overlay name hides slot 7 instead of showing a stale image.
        /// </summary>
        string _IconOverlay
        {
            set
            {

                if (value != null && value != string.Empty)
                {
                    this.onUpdateImg(7, value);
                    this.onUpdateState_ShowOrHide(7, true);
                }
                else
                    this.onUpdateState_ShowOrHide(7, false);
            }
        }
        string _Odds
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }
        string _Name
        {
            set
            {
                this.onUpdateTxt(4, value);
            }
        }
        #endregion
        UIFeaturePet.PetAdventure_Award Award;
        Item newItem;
        public UIBinderItemMissionAward(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        public override void OnStart(object info)
        {
            base.OnStart();
            this.Award = info as UIFeaturePet.PetAdventure_Award;
            if (this.Award != null)
            {
                // The created Item is kept in a field, so ToDetail can hand the same object to the
                // detail panel later.
                this.newItem = ItemManager.Instance.CreateItem(this.Award.Awardid);
                if (this.newItem != null)
                {
                    this._Icon = this.newItem.IconName;
                    this._IconOverlay = this.newItem.IconOverlayName;
                    this._Name = this.newItem.Name;
                    this._Frame = UIFeatureCommon.GetQualityImg(this.newItem.Quality.QualityType);
                    // The number background is sized for the award count before the count text is
                    // set.
                    UIFeatureCommon.ReSizeNumberBg(this.insID, 5, this.Award.AwardCount);
                    this.onUpdateTxt(6, this.Award.AwardCount.ToString());
                }

                // Rates under 100 show the number followed by a message suffix; for example, a
                // rate of 30 shows "30" plus the suffix.
                if (this.Award.AwardRate >= 100) //概率100%时，显示：必得
                {
                    this._Odds = DataParserHelper.getMessage(4509);
                }
                else
                {
                    this._Odds = this.Award.AwardRate.ToString() + DataParserHelper.getMessage(4510);
                }
            }
        }

        public void ToDetail()
        {
            // The item must be stored before LoadUI, since the detail panel reads it from this
            // key.
            WelriLix.Module.Data.TD.obj["LookItemDetail"] = newItem;
            UIHub.instance.LoadUI(UIPanelType.ShowItemDetail);
        }
    }
}
