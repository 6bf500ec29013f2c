/*
 * Provides the awakening success panel's binder factory and two actions, numbered 1 and 2. Both
 * call OnBtnClose on the binder named by the instance ID in arr[0], so either button ends in the
 * same call.
 */
using UnityEngine;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.PetWakeUpSuccess

		[UIBinderAtt(UIPanelType.PetWakeUpSuccess)]
		public UIBinder GetUIData4PetWakeUpSuccess(int instanceID)
		{
			return new UIBinderPetWakeUpSuccess(615, instanceID);
		}

		#region ActionRegion PetWakeUpSuccess

		/// <summary>
		/// 关闭自己
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.PetWakeUpSuccess)]
		public void DisCharge_PetWakeUpSuccess(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetWakeUpSuccess>((int)arr[0]);
			get_handler.OnBtnClose ();
		}

		/// <summary>
		/// 宠物觉醒-升星
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.PetWakeUpSuccess)]
		public void UpStar_PetWakeUpSuccess(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetWakeUpSuccess>((int)arr[0]);
			get_handler.OnBtnClose ();
		}

		#endregion ActionRegion PetWakeUpSuccess

		#endregion

    }
}
