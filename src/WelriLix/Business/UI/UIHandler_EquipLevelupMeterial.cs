/*
 * Creates the binder for the EquipLevelupMeterial panel, whose binder class is
 * UIBinderEquipLvUpMat. Its action 1 is sent to that binder's close handler.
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
        [UIBinderAtt(UIPanelType.EquipLevelupMeterial)]
        public UIBinder GetUIData4EquipLevelupMeterial(int instanceID)
        {
            // The panel type and the binder class carry different names. The factory attribute is
            // what links UIBinderEquipLvUpMat to EquipLevelupMeterial.
            return new UIBinderEquipLvUpMat(565, instanceID);
        }

        /// <summary>
        /// 点击关闭装备选择材料面板
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.EquipLevelupMeterial)]
        public void clickCloseEquipLevelupMeterial(params object[] arr)
        {
            // arr[0] must be the boxed int instanceID of the material panel being closed.
            UIHub.instance.GetBinder<UIBinderEquipLvUpMat>((int)arr[0]).OnBtnClose();
        }
    }
}
