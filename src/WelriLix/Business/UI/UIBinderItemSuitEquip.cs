/*
 * Shows one suit row from a Pair<bool, string>: the bool shows or hides state 1, and the string
 * fills text 2.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderItemSuitEquip : UIBinder
    {
        public UIBinderItemSuitEquip(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }

        ///////////////////////////////// 组件属性 /////////////////////////////////
        UIStateType _isOn
        {
            set
            {
                onUpdateState(1, value);
            }
        }

        string _nameAndSolt
        {
            set
            {
                onUpdateTxt(2, value);
            }
        }
        ////////////////////////////////////////////////////////////////////

        public override void OnStart(object data)
        {
            base.OnStart(data);
            // data must be a Pair<bool, string>, because the direct cast throws for any other
            // type.
            Pair<bool, string> nameAndSlot = (Pair<bool, string>)data;
            if (nameAndSlot.first)
            {
                _isOn = UIStateType.Show;
            }
            else
            {
                _isOn = UIStateType.Hide;
            }
            _nameAndSolt = nameAndSlot.second;
        }
    }
}
