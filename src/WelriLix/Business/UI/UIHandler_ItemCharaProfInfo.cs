/*
 * Supplies the binder for the ItemCharaProfInfo item. Its action 1 handler has an empty body.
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
        [UIBinderAtt(UIPanelType.ItemCharaProfInfo)]
        public UIBinder GetUIData4ItemCharaProfInfo(int instanceID)
        {
            // Builds the item binder with a fixed number and the instanceID it was opened with.
            return new UIBinderItemCharaProfInfo(532, instanceID);
        }

        /// <summary>
        /// 点击查看职业属性加成
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.ItemCharaProfInfo)]
        public void Check_ItemCareerInfo(params object[] arr)
        {
        }
    }
}
