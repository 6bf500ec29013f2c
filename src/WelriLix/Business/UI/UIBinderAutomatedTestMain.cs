/*
 * Gives a control panel for AutomationManager. Each button handler calls one manager action and
 * then UpdateUI. UpdateUI sets button states from the recording and playing flags and rewrites the
 * task, command and countdown texts. The info areas switch between hidden, simple and detail
 * views, and Mode tracks this for ClickChangeMode. The Show*Dialog methods open the input dialogs.
 * Two of them first store their parameters in TD under keys that UIBinderSelectRangeDialog and
 * UIBinderSelectIndexDialog read in their OnStart. OnStart hides both info areas, sets the record
 * label, refreshes once, and then closes the panel again when GameDebug.CheatOpen is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using WelriLix.Module.Data;
using WelriLix.Module.UI;


namespace WelriLix.Business.UI
{
    public class UIBinderAutomatedTestMain : UIBinder
    {
        /// <summary>
        /// Each value is cast to int and passed as the component id to the base onUpdate* calls, so
        /// these numbers decide which element a call changes.
        /// </summary>
        private enum EUIComponentType
        {
            CommandInfoText1 = 1,
            CommandInfoText2 = 2,
            CurrDictInfoText = 3,
            TaskInfoText = 4,
            BackPrevBtn = 5,
            PlayBtn = 6,
            GoNextBtn = 7,
            StopAndBackMainBtn = 8,
            BackStartBtn = 9,
            SelectedDoOnlyBtn = 10,
            CheckDlgBtn = 11,
            PauseBtn = 12,
            DetailInfoArea = 13,
            SimpleInfoArea = 14,
            ChangeInfoModeBtn = 15,
            SimpleTextInfo = 16,
            SimpleTextInfo2 = 17,
            BtnRecordText = 18,
        }

        /// <summary>
        /// Info view state used only by ClickChangeMode: 0 means both areas are hidden, 1 means the
        /// simple area is shown, and 2 means the detail area is shown.
        /// </summary>
        private int Mode = 0;

        public UIBinderAutomatedTestMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();

            // Reset to 0 so Mode matches the two areas hidden just below; the first
            // ClickChangeMode then shows the simple area.
            Mode = 0;
            onUpdateState((int)EUIComponentType.DetailInfoArea, UIStateType.Hide);
            onUpdateState((int)EUIComponentType.SimpleInfoArea, UIStateType.Hide);

            // The record button label shows the action of the next press; DoRecord switches it
            // between "Rec" and "End".
            onUpdateName((int)EUIComponentType.BtnRecordText, "Rec");

            UpdateUI();
            // UpdateUI has already run at this point, so the manager's getters are called even
            // when the panel closes right away.
            if (GameDebug.CheatOpen == 0)
            {
                UIHub.instance.CloseUI(UIPanelType.AutomatedTestMain);
            }
         }

        /// <summary>
        /// Picks one of three button layouts. While recording, all eight control buttons are
        /// disabled. While playing, Stop is hidden, Pause is shown and the navigation buttons are
        /// disabled. When idle, Stop is shown, Pause is hidden and the navigation buttons are
        /// enabled. The texts are rewritten in every case.
        /// </summary>
        public void UpdateUI()
        {
            string currDictInfo = "--";
            // An empty display path shows the "--" placeholder instead of a blank label.
            if(AutomationManager.Instance.getDisplayPath() != string.Empty)
            {
                currDictInfo = AutomationManager.Instance.getDisplayPath();
            }

            if(AutomationManager.Instance.isRecording())
            {
                onUpdateState((int)EUIComponentType.StopAndBackMainBtn, UIStateType.Disable);
                onUpdateState((int)EUIComponentType.PauseBtn, UIStateType.Disable);
                onUpdateState((int)EUIComponentType.PlayBtn, UIStateType.Disable);
                onUpdateState((int)EUIComponentType.GoNextBtn, UIStateType.Disable);
                onUpdateState((int)EUIComponentType.SelectedDoOnlyBtn, UIStateType.Disable);
                onUpdateState((int)EUIComponentType.BackStartBtn, UIStateType.Disable);
                onUpdateState((int)EUIComponentType.BackPrevBtn, UIStateType.Disable);
                onUpdateState((int)EUIComponentType.CheckDlgBtn, UIStateType.Disable);
            }
            else
            {
                // Stop, Pause and CheckDlg are enabled first; the playing branch below then sets
                // whether Stop and Pause are shown or hidden.
                onUpdateState((int)EUIComponentType.StopAndBackMainBtn, UIStateType.Enable);
                onUpdateState((int)EUIComponentType.PauseBtn, UIStateType.Enable);

                onUpdateState((int)EUIComponentType.CheckDlgBtn, UIStateType.Enable);

                if (AutomationManager.Instance.isPlaying())
                {
                    onUpdateState((int)EUIComponentType.StopAndBackMainBtn, UIStateType.Hide);
                    onUpdateState((int)EUIComponentType.PauseBtn, UIStateType.Show);

                    onUpdateState((int)EUIComponentType.PlayBtn, UIStateType.Disable);
                    onUpdateState((int)EUIComponentType.GoNextBtn, UIStateType.Disable);
                    onUpdateState((int)EUIComponentType.SelectedDoOnlyBtn, UIStateType.Disable);
                    onUpdateState((int)EUIComponentType.BackStartBtn, UIStateType.Disable);
                    onUpdateState((int)EUIComponentType.BackPrevBtn, UIStateType.Disable);
                }
                else
                {
                    onUpdateState((int)EUIComponentType.StopAndBackMainBtn, UIStateType.Show);
                    onUpdateState((int)EUIComponentType.PauseBtn, UIStateType.Hide);

                    onUpdateState((int)EUIComponentType.PlayBtn, UIStateType.Enable);
                    onUpdateState((int)EUIComponentType.GoNextBtn, UIStateType.Enable);
                    onUpdateState((int)EUIComponentType.SelectedDoOnlyBtn, UIStateType.Enable);
                    onUpdateState((int)EUIComponentType.BackStartBtn, UIStateType.Enable);
                    onUpdateState((int)EUIComponentType.BackPrevBtn, UIStateType.Enable);
                }
            }

            onUpdateTxt((int)EUIComponentType.CurrDictInfoText, currDictInfo);
            // Each text is a getMessage string followed directly by the live manager value, with
            // no separator added here.
            onUpdateTxt((int)EUIComponentType.TaskInfoText, DataParserHelper.getMessage(4957) + AutomationManager.Instance.getTaskTitle());
            onUpdateTxt((int)EUIComponentType.CommandInfoText1, DataParserHelper.getMessage(4958) + AutomationManager.Instance.getCommandName());
            onUpdateTxt((int)EUIComponentType.CommandInfoText2, DataParserHelper.getMessage(4959) + AutomationManager.Instance.getCommandStatus() + DataParserHelper.getMessage(4960) + AutomationManager.Instance.getCountDown());
            // The simple area gets the same command name and status/countdown strings as
            // CommandInfoText1 and CommandInfoText2, so both views show the same data.
            onUpdateTxt((int)EUIComponentType.SimpleTextInfo, DataParserHelper.getMessage(4958) + AutomationManager.Instance.getCommandName());
            onUpdateTxt((int)EUIComponentType.SimpleTextInfo2, DataParserHelper.getMessage(4959) + AutomationManager.Instance.getCommandStatus() + DataParserHelper.getMessage(4960) + AutomationManager.Instance.getCountDown());
        }

        public void ShowDict()
        {
            UIHub.instance.LoadUI(UIPanelType.AutomatedTestDict);
        }

        /// <summary>
        /// Each handler from here on calls one manager action and then UpdateUI, so the button
        /// states follow the state the action leaves behind.
        /// </summary>
        public void BackToStart()
        {
            AutomationManager.Instance.Reset();
            UpdateUI();
        }
        public void BackToPrev()
        {
            AutomationManager.Instance.Backaward();
            UpdateUI();
        }

        public void Start()
        {
            AutomationManager.Instance.Play();
            UpdateUI();
        }
        public void Pause()
        {
            AutomationManager.Instance.Pause();
            UpdateUI();
        }
        public void OnlyDoThis()
        {
            AutomationManager.Instance.SingleStep();
            UpdateUI();
        }
        public void GoNext()
        {
            AutomationManager.Instance.Forward();
            UpdateUI();
        }
        public void StopAmdBackToStart()
        {
            AutomationManager.Instance.Stop();
            UpdateUI();
        }

        /// <summary>
        /// These three handlers set the area visibility directly and leave Mode unchanged, so a
        /// later ClickChangeMode advances from the stored Mode and not from what is on screen.
        /// </summary>
        public void ClickBtnChangeModeBtn()
        {
            onUpdateState((int)EUIComponentType.DetailInfoArea, UIStateType.Hide);
            onUpdateState((int)EUIComponentType.SimpleInfoArea, UIStateType.Show);
            onUpdateState((int)EUIComponentType.ChangeInfoModeBtn, UIStateType.Hide);
        }
        public void ClickSimpleBtnChangeModeBtn()
        {
            onUpdateState((int)EUIComponentType.DetailInfoArea, UIStateType.Hide);
            onUpdateState((int)EUIComponentType.SimpleInfoArea, UIStateType.Hide);
            onUpdateState((int)EUIComponentType.ChangeInfoModeBtn, UIStateType.Show);
        }
        public void ClickDetailBtnChangeModeBtn()
        {
            onUpdateState((int)EUIComponentType.DetailInfoArea, UIStateType.Show);
            onUpdateState((int)EUIComponentType.SimpleInfoArea, UIStateType.Hide);
            onUpdateState((int)EUIComponentType.ChangeInfoModeBtn, UIStateType.Hide);
        }
        /// <summary>
        /// Cycles 0 → 1 → 2 → 0. For example, from a fresh OnStart the first click shows the simple
        /// area, the second shows the detail area and the third hides both. A Mode outside 0..2
        /// changes nothing.
        /// </summary>
        public void ClickChangeMode()
        {
            if (Mode == 0)
            {
                Mode = 1;
                onUpdateState((int)EUIComponentType.DetailInfoArea, UIStateType.Hide);
                onUpdateState((int)EUIComponentType.SimpleInfoArea, UIStateType.Show);
            }
            else if (Mode == 1)
            {
                Mode = 2;
                onUpdateState((int)EUIComponentType.DetailInfoArea, UIStateType.Show);
                onUpdateState((int)EUIComponentType.SimpleInfoArea, UIStateType.Hide);
            }
            else if (Mode == 2)
            {
                Mode = 0;
                onUpdateState((int)EUIComponentType.DetailInfoArea, UIStateType.Hide);
                onUpdateState((int)EUIComponentType.SimpleInfoArea, UIStateType.Hide);
            }
        }


        /// <summary>
        /// UpdateUI runs after each speed change so the displayed command texts are refreshed.
        /// </summary>
        public void AddSpeed()
        {
            AutomationManager.Instance.SpeedUp();
            UpdateUI();
        }
        public void ReduceSpeed()
        {
            AutomationManager.Instance.SpeedDown();
            UpdateUI();
        }

        public void ShowCheckDialog()
        {
            UIHub.instance.LoadUI(UIPanelType.CheckConfirmDialog);
        }

        /// <summary>
        /// The three values must be written before LoadUI, because
        /// UIBinderSelectRangeDialog.OnStart returns early if any of these keys is missing.
        /// </summary>
        public void ShowSelectRangeDialog(int min, int max, int step)
        {
            TD.val["SelectRangeDialog_MinValue"] = min;
            TD.val["SelectRangeDialog_MaxValue"] = max;
            TD.val["SelectRangeDialog_StepValue"] = step;
            UIHub.instance.LoadUI(UIPanelType.SelectRangeDialog);
        }
        public void ShowInputDialog()
        {
            UIHub.instance.LoadUI(UIPanelType.InputDialog);
        }

        /// <summary>
        /// The list is stored under "SelectRangeDialog_Lst", which is the key
        /// UIBinderSelectIndexDialog reads, even though this opens the select-index dialog.
        /// </summary>
        public void ShowSelectDialog(List<string> str)
        {
            TD.obj["SelectRangeDialog_Lst"] = str;
            UIHub.instance.LoadUI(UIPanelType.SelectIndexDialog);
        }

        /// <summary>
        /// The label is changed before the manager call. Button states are not refreshed here; they
        /// follow the recording state at the next UpdateUI call.
        /// </summary>
        public void DoRecord()
        {
            if(AutomationManager.Instance.isRecording())
            {
                onUpdateName((int)EUIComponentType.BtnRecordText, "Rec");
                AutomationManager.Instance.EndRecord();
            }
            else
            {
                onUpdateName((int)EUIComponentType.BtnRecordText, "End");
                AutomationManager.Instance.StartRecord();
            }
        }
    }
}
