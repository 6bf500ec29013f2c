/*
 * Drives a free-text input dialog. OnStart puts the current command's input description into the
 * placeholder and labels the fail button. SetInputName keeps the latest typed text, and DoConfirm
 * passes it to AutomationManager.InputCallback and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

using WelriLix.Module.Data;
using WelriLix.Module.UI;


namespace WelriLix.Business.UI
{
    public class UIBinderInputDialog : UIBinder
    {
        private enum EUIComponentType
        {
            BtnFailtText = 2,
            TextPlaceHolder = 3,
        }

        private string _InputUserNameOrId;
        /// <summary>
        /// A write-only property: assigning it pushes the text straight to the placeholder
        /// component and keeps no copy.
        /// </summary>
        private string _PlaceHolder { set { onUpdateTxt((int)EUIComponentType.TextPlaceHolder, value); } }

        public UIBinderInputDialog(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            _PlaceHolder = AutomationManager.Instance.getCommandInputDesc();
            onUpdateName((int)EUIComponentType.BtnFailtText, DataParserHelper.getMessage(4015));
        }

        public void SetInputName(string name)
        {
            _InputUserNameOrId = name;
        }

        public void DoConfirm()
        {
            // If SetInputName was never called, the field is still null when it is passed to
            // InputCallback.
            AutomationManager.Instance.InputCallback(_InputUserNameOrId);
            UIHub.instance.CloseUI(UIPanelType.InputDialog);
        }
    }
}
