using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The system notice overlay.
    /// </summary>
    public class UIBinderSystemNotify : UIBinder
    {
        public UIBinderSystemNotify( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }
    }
}
