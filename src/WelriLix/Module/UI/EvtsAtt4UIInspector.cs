using System;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Marks a UIHandler method returning the event names of a panel (List&lt;string&gt;), read by the
    /// guide and the automation tools.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class EvtsAtt4UIInspector : Attribute
    {
        public UIPanelType uiPanelType;

        public EvtsAtt4UIInspector(UIPanelType uiPanelType)
        {
            this.uiPanelType = uiPanelType;
        }
    }
}
