using System;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Marks the UIHandler method run when a widget of the panel sends the event id:
    /// void M(params object[] arr). The id is the panel's UIHandler.Evts_ value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class UIActionAtt : Attribute
    {
        public int actionID;
        public UIPanelType uiPanelType;

        public UIActionAtt(int actionID, UIPanelType uiPanelType)
        {
            this.actionID = actionID;
            this.uiPanelType = uiPanelType;
        }
    }
}
