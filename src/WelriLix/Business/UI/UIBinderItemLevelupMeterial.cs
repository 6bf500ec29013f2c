/*
 * Fills one levelup material cell from the Item passed to OnStart: quality background, icon, an
 * optional corner overlay and an owned-over-Stack count. Check stores the item in TD.obj and opens
 * the EquipLevelupMeterial panel.
 */
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public class UIBinderItemLevelupMeterial : UIBinder
	{
		Item item;

		private string _icon { set { onUpdateImg (UIBindeElement.icon, value); } }
		private string _iconOverlay { set {
				// A null or empty overlay name hides the overlay element instead of loading an
				// image.
				if (value != null && value != string.Empty) {
					onUpdateImg (UIBindeElement.iconOverlay, value);
					onUpdateState_ShowOrHide (UIBindeElement.iconOverlay, true);
				} else
					onUpdateState_ShowOrHide (UIBindeElement.iconOverlay, false);
			}}

		private ItemQualityType _Quality;
		private ItemQualityType Quality { get { return _Quality; } set {
				_Quality = value;
				onUpdateImg (UIBindeElement.iconBg, UIFeatureCommon.GetQualityImg (_Quality));
			}}
		private string _count { set { onUpdateTxt (UIBindeElement.count, value); } }
		private UIStateType _countVisibleState { set { onUpdateState (UIBindeElement.count, value); } }


		public UIBinderItemLevelupMeterial (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) { }

		public override void OnStart (object info)
		{
			base.OnStart (info);

			// info must be an Item, since any other type fails at this cast.
			item = (Item)info;
			// ---品质
			Quality = item.Quality.QualityType;
			_icon = item.IconName;

			// 角标图片
			_iconOverlay = item.IconOverlayName;

			//数量
			_count = UIFeatureBag.GetPropItemAmount (item.Id) + "/" + item.Stack;
		}

		public void Check ()
		{
			// Stored before LoadUI, so the key already holds this item when the panel is loaded.
			TD.obj ["Chara_Equip_LvUp_Mat"] = item;
			UIHub.instance.LoadUI (UIPanelType.EquipLevelupMeterial);
		}
	}
}
