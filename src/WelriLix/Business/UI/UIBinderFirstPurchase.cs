/*
 * Shows the rewards of a quest handed over through TD.obj under "LeftActivity_Task", the key
 * UIBinderItemLeftActivity writes before jumping here. OnStart reads the key and removes it so the
 * hand-off is used once. DoJumpUI always jumps to panel 19 with argument 0.
 */
#region

using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

#endregion

namespace WelriLix.Business.UI
{
    public class UIBinderFirstPurchase : UIBinder
    {
        private Quest task = new Quest();

        public UIBinderFirstPurchase(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            // Without the key, task stays an empty Quest, and neither the award list nor the
            // button name is filled.
            if (TD.obj.ContainsKey("LeftActivity_Task"))
            {
                task = (Quest) TD.obj["LeftActivity_Task"];
                TD.obj.Remove("LeftActivity_Task");
                onUpdateLst(1, UIFeatureCommon.GetQuestAwardLst(task));
              
                onUpdateName(2, DataParserHelper.getMessage(10012));
             
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void DoJumpUI()
        {
            UIFeatureCommon.JumpTo(19, 0);
        }
    }
}
