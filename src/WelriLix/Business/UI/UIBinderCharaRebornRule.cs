/*
 * Shows the rebirth rules panel: a title and a condition label from message ids, plus two text
 * blocks from UIFeatureChara about what changes after rebirth and which rewards are added. Closing
 * asks UIHub to close this instance.
 */
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
    public class UIBinderCharaRebornRule : UIBinder
    {
        public UIBinderCharaRebornRule(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        private string ruleInfo { set { onUpdateTxt(UITextType.Label_Intro1, value); } }
        private string ruleInfo2 { set { onUpdateTxt(UITextType.Label_Intro2, value); } }
        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(UITextType.Label_Title, DataParserHelper.getMessage(4750)); //重生权益变化
            onUpdateTxt(UITextType.Label_Condition, DataParserHelper.getMessage(4839));

            ruleInfo = UIFeatureChara.GetChangeAfterRebirth();
            ruleInfo2 = UIFeatureChara.GetAddRewardAfterRebirth();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
