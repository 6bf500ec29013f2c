/*
 * Fills a reward cell from an id_and_num start info. It finds the item config whose key equals the
 * id, then shows the name, the icon, an optional overlay and a prefixed amount. Slots 2 to 4 are
 * hidden when no config matches.
 */
using UnityEngine;
using WelriLix.Module.UI;

using System.Linq;

namespace WelriLix.Business.UI
{
    public class UIBinderItemComnItemReward : UIBinder{
		id_and_num data;
		public UIBinderItemComnItemReward(int uiPanelType, int instanceID) : base(uiPanelType, instanceID){}

		string quality{
			set{
				onUpdateImg(1, value);
			}
		}
		string icon{
			set{
				onUpdateImg(2, value);
			}
		}

		/// <summary>
		/// A null or empty value hides slot 5 instead of loading an image.
		/// </summary>
		string iconOverlay{
			set{
				if(value != null && value != string.Empty){
					onUpdateImg(5, value);
					onUpdateState_ShowOrHide(5, true);
				}else{
					onUpdateState_ShowOrHide(5, false);
				}
			}
		}
		string name{
			set{
				onUpdateTxt(3, value);
			}
		}
		string cost{
			set{
				onUpdateTxt(4, DataParserHelper.getMessage(4357) + value);
			}
		}
		public override void OnStart(object info){
			base.OnStart(info);
			data = info as id_and_num;
			// Scans every entry for a matching key, and FirstOrDefault gives null when none
			// matches.
			var id = (from i in PrototypeStorage.Instance.dict_item_config where i.Key == data.id select i.Value).FirstOrDefault();

			onUpdateState_ShowOrHide(2, id != null);
			onUpdateState_ShowOrHide(3, id != null);
			onUpdateState_ShowOrHide(4, id != null);

			if(id != null){
				name = id.name;
				icon = id.icon;
				iconOverlay = id.icon_overlay;
				cost = data.num.ToString();
			}
		}
	}
}
