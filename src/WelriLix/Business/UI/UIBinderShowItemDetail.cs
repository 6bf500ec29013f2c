/*
 * Shows an item detail popup for an Item that the caller stores in TD.obj under "LookItemDetail".
 * OnStart reads and removes it, then writes a quality-coloured name, the quality frame, the icon,
 * an optional overlay, the description and fixed labels. Without the entry nothing is written, and
 * closing asks UIHub to close this instance.
 */
using WelriLix.Module.UI;
using TD = WelriLix.Module.Data.TD;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderShowItemDetail:UIBinder
    {
        private Item item;

        public UIBinderShowItemDetail(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        #region Get And Set Variables
        private string _Name
        {
            set
            {
                onUpdateTxt(1,value);
            }
        }
        private string _Quality
        {
            set
            {
                onUpdateImg(3,value);
            }
        }
        private string _Icon
        {
            set
            {
                onUpdateImg(4, value);
            }
        }
        /// <summary>
        /// Widget 7 gets the image and a true state only for a non-empty name. An empty or null
        /// value sets it false and leaves its image as it was.
        /// </summary>
        private string _IconOverlay
        {
            set
            {
                if(value != string.Empty && value != null)
                {
                    onUpdateImg(7, value);
                    onUpdateState_ShowOrHide(7, true);
                }
                else
                {
                    onUpdateState_ShowOrHide(7, false);
                }
            }
        }
        private string _DesTitle
        {
            set
            {
                onUpdateTxt(5 ,value);
            }
        }
        private string _Des
        {
            set
            {
                onUpdateTxt(6,value);
            }
        }
        #endregion

        public override void OnStart()
        {
            base.OnStart();
                                 
            if(TD.obj.ContainsKey("LookItemDetail"))
            {
                item = (Item)TD.obj["LookItemDetail"];
                TD.obj.Remove("LookItemDetail");
                // The name is wrapped in a rich-text colour tag whose hex value UIFeatureCommon
                // derives from the quality colour, so widget 1 shows the name in that colour.
                _Name = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor(item.Quality.QualityType)) + ">" + item.Name + "</color>";
                _Quality = UIFeatureCommon.GetQualityImg(item.Quality.QualityType);
                _Icon = item.IconName;
                _IconOverlay = item.IconOverlayName;
                _Des = item.Description;
                _DesTitle = DataParserHelper.getMessage(4335);
                // Widget 2 gets message 4015, the same message the buy dialog uses as its Confirm
                // label.
                onUpdateTxt(2, DataParserHelper.getMessage(4015));
            }
        }


        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
