/*
 * Supplies the binder for each level-up material item and routes a click, action 1, to that item's
 * Check method.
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
        [UIBinderAtt(UIPanelType.ItemLevelupMeterial)]
        public UIBinder GetUIData4ItemLevelupMeterial(int instanceID)
        {
            // One binder per material item instance.
            return new UIBinderItemLvUpMat(556, instanceID);
        }

        /// <summary>
        /// 单击装备材料展示框查看材料详情 (item是动态的)
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.ItemLevelupMeterial)]
        public void CheckItemLevelupMeterial(params object[] arr)
        {
            // The clicked item's own binder, found by the instanceID in arr[0], handles the check.
            UIHub.instance.GetBinder<UIBinderItemLvUpMat>((int)arr[0]).Check();
        }
    }
}
