using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The spinner shown while a request waits for its reply.
    /// </summary>
    public class UIBinderWaiting : UIBinder
    {
        public UIBinderWaiting( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }
    }
}
