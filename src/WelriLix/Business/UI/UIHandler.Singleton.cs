/*
 * Gives the UI handler one shared instance, created on the first read of instance and returned on
 * every later read.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region singleton

        public static UIHandler instance
        {
            get
            {
                if (_uiHandler == null) _uiHandler = new UIHandler();
                return _uiHandler;
            }
        }

        #endregion
    }
}
