/*
 * Supplies the binder for the character equipment panel and sends its action 1, the back button,
 * to that binder's close handler. The attributes tie both methods to UIPanelType.CharaEquipMain.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix;
using WelriLix.Business.UI;


namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// ui数据获取
        /// </summary>
        /// <param name="instanceID">打开的instanceID</param>
        /// <returns>UI数据encode</returns>
        [UIBinderAtt(UIPanelType.CharaEquipMain)]
        public UIBinder GetUIData4CharaEquipMain(int instanceID)
        {
            // A new binder is built on every call, with a fixed number and the instanceID the
            // panel was opened with.
            return new UIBinderCharaEquipMain(561, instanceID);
        }

        /// <summary>
        /// 角色装备界面返回按钮
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.CharaEquipMain)]
        public void CloseCharaEquipMain(params object[] arr)
        {
            // arr[0] must be the boxed int instanceID. An empty array, a null entry or a non-int
            // value throws before any binder is fetched.
            UIHub.instance.GetBinder<UIBinderCharaEquipMain>((int)arr[0]).OnBtnClose();
        }
    }
}
