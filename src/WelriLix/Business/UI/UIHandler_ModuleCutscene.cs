/*
 * Connects the cutscene panel and its text item to their binders. Skip goes straight to the
 * Module_Cutscene singleton and needs no instance id. Actions 2 to 5, the main next button and
 * three bottom next buttons, each look up the panel binder from arr[0] and call GoNext, so all
 * four advance the cutscene the same way.
 */
using UnityEngine;
using WelriLix.Module.Cutscene;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {

        [UIBinderAtt(UIPanelType.Module_Cutscene)]
        public UIBinder GetUIData4Module_Cutscene(int instanceID)
        {
            return new UIBinderModuleCutscene(10001, instanceID);
        }

        [UIActionAtt(1, UIPanelType.Module_Cutscene)]
        public void Skip_Module_Cutscene(params object[] arr)
        {
            // Skip ignores arr, so it acts on the single cutscene module rather than on a specific
            // panel instance.
            Module_Cutscene.instance.Skip();
        }

        [UIActionAtt(2, UIPanelType.Module_Cutscene)]
        public void Next_Module_Cutscene(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderModuleCutscene>((int)arr[0]);
            binder.GoNext();
        }

        [UIActionAtt(3, UIPanelType.Module_Cutscene)]
        public void Btn_Next_Bottom1_Module_Cutscene(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderModuleCutscene>((int)arr[0]);
            binder.GoNext();
        }

        [UIActionAtt(4, UIPanelType.Module_Cutscene)]
        public void Btn_Next_Bottom2_1_Module_Cutscene(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderModuleCutscene>((int)arr[0]);
            binder.GoNext();
        }

        [UIActionAtt(5, UIPanelType.Module_Cutscene)]
        public void Btn_Next_Bottom2_2_Module_Cutscene(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderModuleCutscene>((int)arr[0]);
            binder.GoNext();
        }

        [UIBinderAtt(UIPanelType.ItemModuleCutsceneText)]
        public UIBinder GetUIData4ItmeModuleCutsceneText(int instanceID)
        {
            return new UIBinderModuleCutscene_ItemText(10002, instanceID);
        }

    }
}
