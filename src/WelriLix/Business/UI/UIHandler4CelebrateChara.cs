/*
 * Registers only a binder factory for the celebrate-character panel, passing 181 and the instance
 * ID.
 */
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.CelebrateChara)]
        public UIBinder GetUIData4CelebrateChara(int instanceID)
        {
            return new UIBinderCelebrateChara(181, instanceID);
        }

    }
}
