using System;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Marks the UIHandler method that makes the binder of a panel: UIBinder M(int instanceID).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class UIBinderAtt : Attribute
    {
        public UIPanelType uiPanelType;

        public UIBinderAtt(UIPanelType uiPanelType)
        {
            this.uiPanelType = uiPanelType;
        }
    }
}
