/*
 * Lists pets for an adventure chosen on another panel. OnStart reads the adventure id and fills
 * the list, Order switches between level order and the best-pet ordering and rebuilds the list,
 * and confirming broadcasts an update and closes the panel.
 */
using UnityEngine;
using WelriLix.Util;
using System.Collections.Generic;
using WelriLix.Module.Data;

using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public class UIBinderSelectMissionPet : UIBinder
	{
		private bool _IsOrderByLevel;
		private int adventureId;

		public UIBinderSelectMissionPet(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		/// <summary>
		/// The setter also updates toggle 1, so the flag and the toggle always match.
		/// </summary>
		bool IsOrderByLevel
		{
			set
			{
				_IsOrderByLevel = value;
				onUpdateToggle(1, _IsOrderByLevel);
			}
			get
			{
				return _IsOrderByLevel;
			}
		}

		private string _MakeSure
		{
			set
			{
				onUpdateTxt(2, value);
			}
		}



		private string _Order
		{
			set
			{
				onUpdateTxt(4, value);
			}
		}



		public override void OnStart()
		{
			base.OnStart();
			_MakeSure = DataParserHelper.getMessage(4015);
			_Order = DataParserHelper.getMessage(4113);
			onUpdateTxt(6, DataParserHelper.getMessage(10031));
			IsOrderByLevel = false;
			// Without the id, no list is built at start, and a later Order call queries with
			// adventureId 0.
			if (TD.val.ContainsKey("PetAdventureId_InPetMain"))
			{
				adventureId = (int)TD.val["PetAdventureId_InPetMain"];	
				UpdateList();
			}

		}


		/// <summary>
		/// Flips the ordering flag and rebuilds the list right away.
		/// </summary>
		public void Order()
		{
			if (IsOrderByLevel)
			{
				IsOrderByLevel = false;
			}
			else
			{				
				IsOrderByLevel = true;
			}
			UpdateList();
		}


		public void UpdateList()
		{
			if (IsOrderByLevel)
			{
				List<Pair<int, UIFeaturePet.PetAdventure_effect>> list3 = UIFeaturePet.GetPet_Adventure_effect_list_SortByLevel(adventureId);
				onUpdateLst(3, list3);
				onUpdateState_ShowOrHide(5, list3.Count == 0);

			}
			else
			{
				// The dictionary is copied into pairs in its enumeration order so that both
				// branches give the view the same list type; state 5 marks an empty result.
				Dictionary<int, UIFeaturePet.PetAdventure_effect> CanAdventurePet = UIFeaturePet.GetBestPetForAdventure(adventureId);
				List<Pair<int, UIFeaturePet.PetAdventure_effect>> list3 = new List<Pair<int, UIFeaturePet.PetAdventure_effect>>();
				foreach (var info in CanAdventurePet)
				{
					Pair<int, UIFeaturePet.PetAdventure_effect> pair = new Pair <int, UIFeaturePet.PetAdventure_effect>(info.Key, info.Value);
					list3.Add(pair);
				}
				onUpdateLst(3, list3);
				onUpdateState_ShowOrHide(5, list3.Count == 0);

			}
		}

		public void DoMakeSureToSelctPet()
		{
			UINotifyMgr.Broadcast("U2U_UpdatePetHuntingDetail");
			UIHub.instance.CloseUI(UIPanelType.SelectMissionPet);
		}
	}
}
