/*
 * Part of UIHandler that wires two automated-test debug panels, AutomatedTestDict and
 * AutomatedTestMain, into the UI layer through attributes. For each panel, a UIBinderAtt method
 * builds the binder for one instance ID, and a pair of Events4NotifyAtt methods add and remove
 * named notification handlers. Each handler forwards a notification to every open binder of that
 * panel type. UIActionAtt methods take the instance ID from the first argument and call one method
 * on that instance's binder.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        private static UIHandler _uiHandler;

        public bool isActiveBattle = true;

        /// <summary>
        /// Private, so UIHandler instances can only be created from code inside UIHandler's own
        /// partial declarations.
        /// </summary>
        private UIHandler()
        {
        }

        #region debug tools
        [UIBinderAtt(UIPanelType.AutomatedTestDict)]
        public UIBinder GetUIData4AutomatedTestDict(int instanceID)
        {
            // A new binder is built on every call and tied to the given instance ID.
            return new UIBinderAutomatedTestDict(3, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_AutomatedTestDict() 
        {
            // Registration is by method reference, so the Remove call in
            // RemoveNotifyEvts_AutomatedTestDict must name the same method to undo it.
            UINotifyMgr.Register(UpdateList_AutomatedTestDict, "UpdateAutomatedTaskList");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_AutomatedTestDict() 
        {
            UINotifyMgr.Remove(UpdateList_AutomatedTestDict);
        }

        private void UpdateList_AutomatedTestDict() 
        {
            // A notification is not aimed at one instance, so the update goes to every binder of
            // this panel type; with no panel open, the loop does nothing.
            UIHub.instance.GetBinders<UIBinderAutomatedTestDict>(UIPanelType.AutomatedTestDict)
                .ForEach(i => 
                {
                    i.UpdateList();
                });
        }

        [UIActionAtt(1, UIPanelType.AutomatedTestDict)]
        public void onBack_AutomatedTestDict(params object[] arr)
        {
            // arr[0] must be a boxed int instance ID. An empty array throws
            // IndexOutOfRangeException, and any other type throws InvalidCastException.
            UIHub.instance.GetBinder<UIBinderAutomatedTestDict>(
                (int)arr[0]
                ).OnBtnClose();
        }

        //1.1.6.4.auto test debug tool
        //1.1.6.4.1
        [UIBinderAtt(UIPanelType.AutomatedTestMain)]
        public UIBinder GetUIData4AutomatedTestMain(int instanceID)
        {
            return new UIBinderAutomatedTestMain(2, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_AutomatedTestMain() 
        {
            // Each key string ties a notification to one handler; the three typed registrations
            // carry their payload to the handler.
            UINotifyMgr.Register(UpdateUI_AutomatedTestMain, "AutomationUpdate");
            UINotifyMgr.Register(ShowCheckDialog_AutomatedTestMain, "AutomationConfirmBox");
            UINotifyMgr.Register<int, int, int>(ShowSelectRangeDialog_AutomatedTestMain, "AutomationInputRange");
            UINotifyMgr.Register(ShowInputDialog_AutomatedTestMain, "AutomationInputString");
            UINotifyMgr.Register<System.Collections.Generic.List<string>>(ShowSelectDialog_AutomatedTestMain, "AutomationInputEnum");
            return;
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_AutomatedTestMain()
        {
            // The removal calls mirror the registrations one for one, and generic ones repeat the
            // same type arguments. Removing with other type arguments would leave the handler
            // registered.
            UINotifyMgr.Remove(UpdateUI_AutomatedTestMain);
            UINotifyMgr.Remove(ShowCheckDialog_AutomatedTestMain);
            UINotifyMgr.Remove<int, int, int>(ShowSelectRangeDialog_AutomatedTestMain);
            UINotifyMgr.Remove(ShowInputDialog_AutomatedTestMain);
            UINotifyMgr.Remove<List<string>>(ShowSelectDialog_AutomatedTestMain);
            return;
        }

        private void UpdateUI_AutomatedTestMain() 
        {
            UIHub.instance.GetBinders<UIBinderAutomatedTestMain>(UIPanelType.AutomatedTestMain)
                .ForEach(i => 
                {
                    i.UpdateUI();
                });
        }

        private void ShowCheckDialog_AutomatedTestMain() 
        {
            UIHub.instance.GetBinders<UIBinderAutomatedTestMain>(UIPanelType.AutomatedTestMain)
                .ForEach(i => 
                {
                    i.ShowCheckDialog();
                });
            return;
        }

        /// <summary>
        /// min, max and step are passed unchanged to each open binder's range dialog; no check is
        /// made on them here.
        /// </summary>
        private void ShowSelectRangeDialog_AutomatedTestMain(int min, int max, int step)
        {
            UIHub.instance.GetBinders<UIBinderAutomatedTestMain>(UIPanelType.AutomatedTestMain)
                .ForEach(i =>
                {
                    i.ShowSelectRangeDialog(min, max, step);
                });
            return;
        }

        private void ShowInputDialog_AutomatedTestMain()
        {
            UIHub.instance.GetBinders<UIBinderAutomatedTestMain>(UIPanelType.AutomatedTestMain)
                .ForEach(i =>
                {
                    i.ShowInputDialog();
                });
            return;
        }

        /// <summary>
        /// The same list reference goes to every open binder, so a binder that changes it affects
        /// the others.
        /// </summary>
        private void ShowSelectDialog_AutomatedTestMain(List<string> str)
        {
            UIHub.instance.GetBinders<UIBinderAutomatedTestMain>(UIPanelType.AutomatedTestMain)
                .ForEach(i =>
                {
                    i.ShowSelectDialog(str);
                });
            return;
        }

        [UIActionAtt(1, UIPanelType.AutomatedTestMain)]
        public void ToDict_AutomatedTestMain(params object[] arr)
        {
            // Like every action below, this acts only on the binder whose instance ID is in
            // arr[0], not on all open panels of this type.
            UIHub.instance.GetBinder<UIBinderAutomatedTestMain>(
                (int)arr[0]
                ).ShowDict();
        }

        [UIActionAtt(2, UIPanelType.AutomatedTestMain)]
        public void BackToStart_AutomatedTestMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderAutomatedTestMain>(
                (int)arr[0]
                ).BackToStart();
        }

        [UIActionAtt(3, UIPanelType.AutomatedTestMain)]
        public void BackToPrev_AutomatedTestMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderAutomatedTestMain>(
                (int)arr[0]
                ).BackToPrev();
        }

        [UIActionAtt(4, UIPanelType.AutomatedTestMain)]
        public void StartOrStop_AutomatedTestMain(params object[] arr)
        {
            // Action index 4 only calls Start on the binder; pausing is a separate action with
            // index 9.
            UIHub.instance.GetBinder<UIBinderAutomatedTestMain>(
                (int)arr[0]
                ).Start();
        }

        /// <summary>
        /// Action indices only need to be distinct within this panel, so they are not in order
        /// here.
        /// </summary>
        [UIActionAtt(9, UIPanelType.AutomatedTestMain)]
        public void Pause_AutomatedTestMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderAutomatedTestMain>(
                (int)arr[0]
                ).Pause();
        }

        [UIActionAtt(5, UIPanelType.AutomatedTestMain)]
        public void OnlyDoThis_AutomatedTestMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderAutomatedTestMain>(
                (int)arr[0]
                ).OnlyDoThis();
        }

        [UIActionAtt(6, UIPanelType.AutomatedTestMain)]
        public void GoNext_AutomatedTestMain(params object[] arr)
        {
            // Moves the selected binder's test flow forward through its GoNext method.
            UIHub.instance.GetBinder<UIBinderAutomatedTestMain>(
                (int)arr[0]
                ).GoNext();
        }
        #endregion
    }
}
