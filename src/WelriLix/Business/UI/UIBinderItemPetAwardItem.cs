/*
 * Shows one adventure reward entry. OnStart reads an AdventureAward_result as info and writes the
 * item's rarity frame, icon, optional overlay, name and stack count into numbered slots. It then
 * toggles two pairs of slots by whether the reward was claimed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public class UIBinderItemPetAwardItem : UIBinder
	{
		private UIFeaturePet.AdventureAward_result item;

		public UIBinderItemPetAwardItem (int uiPanelType, int instanceID) : base (uiPanelType, instanceID)
		{

		}

		//品质框
		private string _Icon { set { onUpdateImg (2, value); } }

		//物品图标
		private string _IconOverlay { set { if (value != string.Empty && value != null) {
				// A null or empty overlay name hides image 9 instead of loading an image.
				onUpdateImg (9, value);
				onUpdateState_ShowOrHide (9, true);
			} else {
				onUpdateState_ShowOrHide (9, false);
			} } }

		//物品稀有度
		private string _Rare { set { onUpdateImg (1, value); } }

		//物品名称
		private string _Name { set { onUpdateTxt (3, value); } }


		override public void OnStart (object info)
		{
			base.OnStart (info);

			item = info as UIFeaturePet.AdventureAward_result;
			_Rare = UIFeatureCommon.GetQualityImg (item.item.Quality.QualityType);
			_Icon = item.item.IconName;
			_IconOverlay = item.item.IconOverlayName;
			_Name = item.item.Name;
			onUpdateTxt (4, DataParserHelper.getMessage (4357) + item.item.Stack.ToString ());

			//已领取标识
			if (item.@get) {
				// A claimed reward shows slots 5 and 6 and hides 7 and 8; an unclaimed reward
				// inverts all four.
				onUpdateState (6, UIStateType.Show);
				onUpdateState (5, UIStateType.Show);
				onUpdateState (8, UIStateType.Hide);
				onUpdateState (7, UIStateType.Hide);
			} else {
				onUpdateState (6, UIStateType.Hide);
				onUpdateState (5, UIStateType.Hide);
				onUpdateState (8, UIStateType.Show);
				onUpdateState (7, UIStateType.Show);
			}
		}
	}
}
