/*
 * Fills one shop row from a Jewel. The icon name goes to image slot 1, a fixed colour to slot 2,
 * the name to text 3 and ItemValue as the cost to text 4.
 */
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;


namespace WelriLix.Business.UI
{
	public class UIBinderItemShop: UIBinder {
		public UIBinderItemShop (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) {
		}

		string _jewelIcon {
			set {
				onUpdateImg.Invoke(1, value);
			}
		}

		Color _jewelQuality {
			set {
				onUpdateColor.Invoke (2, value);
			}
		}

		string _name {
			set {
				onUpdateTxt.Invoke(3, value);
			}
		}

		string _cost {
			set {
				onUpdateTxt.Invoke(4, value);
			}
		}

		public override void OnStart(object item) {
			base.OnStart(item);
			// This is a direct cast, so an argument that isn't a Jewel throws
			// InvalidCastException.
			var jewel = (Jewel)item;
			_jewelIcon = jewel.Icon.name;
			_jewelQuality = new Color (128, 0, 0);
			_name = jewel.Name;
			_cost = jewel.ItemValue.ToString();
		}

		public void OnItemShopButton() {

		}

		public void onBuyItem() {
		}
	}
}
