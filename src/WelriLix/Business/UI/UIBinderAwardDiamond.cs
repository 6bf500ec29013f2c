/*
 * Panel for diamond-purchase rewards that sets nothing up on start; closing runs the base close
 * and then asks `UIHub` to close this instance.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;

/*
 * 钻石购买奖励界面
*/
namespace WelriLix.Business.UI
{
	public class UIBinderAwardDiamond : UIBinder
    {
        public UIBinderAwardDiamond(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        public override void OnStart()
        {
           
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }
    }
}
