/*
 * Shows one name/value property row from a Pair of strings. Each string goes through
 * UIFeatureColor, which returns a colour and the text to display.
 */
using WelriLix.Module.UI;
using UnityEngine;
using GameSystem;
using WelriLix.Util;


namespace WelriLix.Business.UI
{
    public class UIBinderItemPropValue:UIBinder
    {
        public UIBinderItemPropValue(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        #region Props
        private string _name
        {
            set
            {
                // The colour is applied only when it is not black, so a black result leaves the
                // widget's current colour and only the text changes. The _value setter below does
                // the same for widget 2.
                Color color = UIFeatureColor.getRawColor(value);
                string text = UIFeatureColor.getRawText(value);
                if (color != Color.black)
                {
                    onUpdateColor(1, color);
                }
                onUpdateTxt(1, text);
            }
        }

        private string _value
        {
            set
            {
                Color color = UIFeatureColor.getRawColor(value);
                string text = UIFeatureColor.getRawText(value);
                if (color != Color.black)
                {
                    onUpdateColor(2, color);
                }
                onUpdateTxt(2, text);
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
           Pair<string, string> pair = info as Pair<string, string>; 
           _name = pair.first;
           _value = pair.second;
         
        }


        #endregion
    }
}
