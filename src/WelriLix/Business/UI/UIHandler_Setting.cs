/*
 * Maps the settings panel's eight numbered actions onto its binder. Buttons 3 to 6 pass only the
 * instance ID, in arr[0]. Toggles 1 and 2 and sliders 7 and 8 pass the new control value in arr[0]
 * and the instance ID in arr[1]. Their casts to bool or float must therefore match the type of
 * value the control sends.
 */
using UnityEngine;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.Setting

		[UIBinderAtt(UIPanelType.Setting)]
		public UIBinder GetUIData4Setting(int instanceID)
		{
			return new UIBinderSetting(1102, instanceID);
		}

		#region ActionRegion Setting

		[UIActionAtt(6, UIPanelType.Setting)]
		public void clickCloseSetting(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[0]);
			get_handler.OnBtnClose();

		}

		/// <summary>
		/// button-注销账号
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(5, UIPanelType.Setting)]
		public void ClickSignOut(params object[] arr)
		{
			// Button actions take the instance ID from arr[0], unlike the toggles and sliders
			// below.
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[0]);
			get_handler.OnSignOutClick();
		}

		/// <summary>
		/// button-绑定微信
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(4, UIPanelType.Setting)]
		public void ClickBindWeixin(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[0]);
			get_handler.OnBindWeixinClick();
		}

		/// <summary>
		/// button-绑定qq号
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(3, UIPanelType.Setting)]
		public void clickBindQQ(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[0]);
			get_handler.OnBindQQClick();
		}

		/// <summary>
		/// 背景音乐
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(7, UIPanelType.Setting)]
		public void Slide_music(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[1]);
			// The slider value must be a boxed float; a boxed double or int makes the unboxing
			// cast throw even when the number would fit. For example, {0.5f, 12} passes 0.5 to
			// binder 12.
			get_handler.slideMusicVolumeChanged((float)arr[0]);
			
		}
		
		/// <summary>
		/// 音效
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(8, UIPanelType.Setting)]
		public void Slide_musicEffect(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[1]);
			// Same layout as the music slider: value first, instance ID second.
			get_handler.slideSFXVolumeChanged((float)arr[0]);
		}
		
		/// <summary>
		/// 背包已满
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.Setting)]
		public void Tog_fullbagNotify(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[1]);
			// Toggle actions unbox arr[0] as bool, so the caller must pass the toggle state, not a
			// number.
			get_handler.togFullBagNotifyChanged((bool)arr[0]);
		}
		
		/// <summary>
		/// 敌人过境红点提示
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.Setting)]
		public void Tog_beenPlounderNotify(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSetting>((int)arr[1]);
			get_handler.togBennPlounderChanged((bool)arr[0]);
		}

		#endregion ActionRegion Setting

		#endregion

    }
}
