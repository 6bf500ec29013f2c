/*
 * A binder for an item-fold test panel that passes its panel type and instance id to `UIBinder`
 * and, on start, only runs the base start; its icon and name setters drop their values.
 */
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderTest_ItemFold : UIBinder
    {
        #region Override

        public UIBinderTest_ItemFold(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        //============================ method =============================
        private string _icon { set { } }
        private string _name { set {} }

        //============================ method =============================

        public override void OnStart(object info)
        {
            base.OnStart(info);


        }

        #endregion
    }
}
