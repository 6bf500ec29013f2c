/*
 * Drives a number-range dialog. OnStart reads min, max and step from the TD.val keys written by
 * ShowSelectRangeDialog, shows the min, max and current texts, and sets the progress bar. SetProc
 * updates the current value while the user adjusts it, and DoConfirm sends that value as a string
 * to AutomationManager.InputCallback and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

using WelriLix.Module.Data;
using WelriLix.Module.UI;


namespace WelriLix.Business.UI
{
    public class UIBinderSelectRangeDialog : UIBinder
    {
        private enum EUIComponentType
        {
            BtnFailtText = 1,
            SelectRangeProcessBar = 2,
            SelectRangeMinValText = 3,
            SelectRangeMaxValText = 4,
            SelectRangeCurrValText = 5,
            SelectRangeTitleText = 6,
        }

        /// <summary>
        /// Backing fields for Num, Min and Max; write through the properties so the matching text
        /// component stays in step.
        /// </summary>
        private float _Num;
        private float _Min;
        private float _Max;

        public UIBinderSelectRangeDialog(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// Each setter stores the value and also writes it to its text component, so each
        /// assignment updates the UI.
        /// </summary>
        float Num
        {
            get { return _Num; }
            set
            {
                _Num = value;
                onUpdateTxt((int)EUIComponentType.SelectRangeCurrValText, value.ToString());
            }
        }

        float Min
        {
            get { return _Min; }
            set
            {
                _Min = value;
                onUpdateTxt((int)EUIComponentType.SelectRangeMinValText, value.ToString());
            }
        }

        float Max
        {
            get { return _Max; }
            set
            {
                _Max = value;
                onUpdateTxt((int)EUIComponentType.SelectRangeMaxValText, value.ToString());
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // If any of the three keys is missing, the dialog returns before labeling anything,
            // leaving Num, Min and Max at 0.
            if(TD.val.ContainsKey("SelectRangeDialog_MinValue") == false ||
                TD.val.ContainsKey("SelectRangeDialog_MaxValue") == false ||
                TD.val.ContainsKey("SelectRangeDialog_StepValue") == false)
            {
                return;
            }
            onUpdateName((int)EUIComponentType.BtnFailtText, DataParserHelper.getMessage(4015));
            onUpdateTxt((int)EUIComponentType.SelectRangeTitleText, AutomationManager.Instance.getCommandInputDesc());
            // The step value is read along with min and max, but only min and max are used below.
            int min = (int)TD.val["SelectRangeDialog_MinValue"];
            int max = (int)TD.val["SelectRangeDialog_MaxValue"];
            int step = (int)TD.val["SelectRangeDialog_StepValue"];
            Min = (int)min;
            Max =  (int)max;
            // Starts at the minimum. For example, min 10 and max 50 show "10", "50" and current
            // "10", and the bar receives (10, 50).
            Num = Min;
            onUpdateProgress((int)EUIComponentType.SelectRangeProcessBar, (float)Num, (float)Max);
        }

        public void DoConfirm()
        {
            // float.ToString uses the current culture, so 12.5 may be sent as "12.5" or "12,5"; a
            // whole number like 12 is sent as "12".
            AutomationManager.Instance.InputCallback(Num.ToString());
            UIHub.instance.CloseUI(UIPanelType.SelectRangeDialog);
        }

        public void SetProc(float number)
        {
            // Stores the value as given and updates its text; the progress bar is not redrawn
            // here.
            Num = number;
        }
    }
}
