/*
 * Supplies the binder factory for the used seek skill detail panel and one action, number 1, which
 * calls OnBtnClose on the binder named by the boxed int instance ID in arr[0].
 */
using UnityEngine;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.UsedSeekSkillDetail

		[UIBinderAtt(UIPanelType.UsedSeekSkillDetail)]
		public UIBinder GetUIData4UsedSeekSkillDetail(int instanceID)
		{
			return new UIBinderUsedSeekSkillDetail(629, instanceID);
		}

		#region ActionRegion UsedSeekSkillDetail

		/// <summary>
		/// 关闭自己unity-action
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.UsedSeekSkillDetail)]
		public void Close_UsedSeekSkillDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderUsedSeekSkillDetail>((int)arr[0]);
			get_handler.OnBtnClose ();
		}
		
		#endregion ActionRegion UsedSeekSkillDetail

		#endregion

	}
}
