/*
 * Shows an item as one coloured line. Text 1 takes the colour of the item's quality from
 * UIFeatureCommon, and its content is the item name, then message 4357, then the stack count.
 */
using WelriLix.Module.UI;
using GameSystem.ItemSystem;
using GameSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemValsTxtWithColor:UIBinder
    {
        public UIBinderItemValsTxtWithColor(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        private string _Value
        {
            set
            {
                onUpdateTxt(1,value);
            }
        }

        public override void OnStart(object itemData)
        {
            base.OnStart(itemData);
            Item item = itemData as Item;
            onUpdateColor(1,UIFeatureCommon.GetQualityColor(item.Quality.QualityType));
            this._Value = item.Name+DataParserHelper.getMessage(4357)+item.Stack.ToString();
        }
    }
}
