/*
 * A dialog binder that adds nothing to the base UIBinder beyond an end hook that does nothing.
 */
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderCheckDialog_Medal : UIBinder
    {
        public UIBinderCheckDialog_Medal( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnEnd()
        {
        }
    }
}
