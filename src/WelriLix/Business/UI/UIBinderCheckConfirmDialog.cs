/*
 * Fills a pass/fail confirmation dialog: OnStart shows the current command's input description as
 * the check text and labels the success and fail buttons with getMessage strings 4016 and 4015.
 */
using UnityEngine;
using UnityEngine.UI;

using WelriLix.Module.Data;
using WelriLix.Module.UI;


namespace WelriLix.Business.UI
{
    public class UIBinderCheckConfirmDialog : UIBinder
    {
        private enum EUIComponentType
        {
            /// <summary>
            /// The ids must match the components this dialog's onUpdate calls target.
            /// </summary>
            ChecktText = 1,
            BtnFailtText = 2,
            BtnSuccText = 3,
        }

        public UIBinderCheckConfirmDialog(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt((int)EUIComponentType.ChecktText, AutomationManager.Instance.getCommandInputDesc());
            onUpdateName((int)EUIComponentType.BtnSuccText, DataParserHelper.getMessage(4016));
            onUpdateName((int)EUIComponentType.BtnFailtText, DataParserHelper.getMessage(4015));
        }

    }
}
