/*
 * One option button of the select-index dialog: the start info is the option string, which is
 * shown as the label and, on press, sent to AutomationManager.InputCallback before the whole
 * SelectIndexDialog closes.
 */
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderItemButton : UIBinder
    {
        private enum EUIComponentType
        {
            SelectIndexBtnTxt = 1,
        }

        string index = string.Empty;

        public UIBinderItemButton(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart(object info)
        {
            base.OnStart();
            // The info must be a string or null; any other type throws InvalidCastException here.
            index = (string)info;
            onUpdateName((int)EUIComponentType.SelectIndexBtnTxt, index);
        }

        public void onSelect()
        {
            AutomationManager.Instance.InputCallback(index);
            UIHub.instance.CloseUI(UIPanelType.SelectIndexDialog);
        }
    }
}
