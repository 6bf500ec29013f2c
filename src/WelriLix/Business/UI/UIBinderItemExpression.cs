/*
 * Expression cell in the chat screen: `OnStart` only passes its info on to the base `OnStart`.
 */
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;
using UnityEngine;

/*
 *微聊表情
*/
namespace WelriLix.Business.UI
{
    public class UIBinderItemExpression : UIBinder
    {
        public UIBinderItemExpression(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        public override void OnStart(object info)
        {
            base.OnStart(info);
        }

        public void SelectExpression()
        {}

    }
}
