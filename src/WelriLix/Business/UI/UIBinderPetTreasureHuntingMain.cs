/*
 * Drives the pet adventure screen. OnStart reads the daily and concurrent limits from the
 * adventure settings, picks the starting tab from pending tips and registers the tip badge.
 * UpdateAdVenture then splits the stored adventure list into unstarted and started entries and
 * sends the current tab's list to the view. CheckMenu switches tabs and refreshes, AddMission
 * offers extra adventures through a cost dialog, and OnEnd removes the badge registrations made in
 * OnStart. tabIndex and MaxCanDoMissionCountAtTheSameTime are set in OnStart before
 * UpdateAdVenture reads them.
 */
using UnityEngine;
using WelriLix.Util;
using System.Collections.Generic;
using System;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;

namespace WelriLix.Business.UI
{
	public class UIBinderPetTreasureHuntingMain : UIBinder
	{
		private int _LeftCanDoMission;
		private int tabIndex;
		/// <summary>
		/// Concurrent adventure cap shown as %num2% in the second tab name; it is set in OnStart
		/// and stays zero until then.
		/// </summary>
		private int MaxCanDoMissionCountAtTheSameTime;
		private static Action<UIEnum_CheckDlgBtnType> bpm;
		/// <summary>
		/// Rebuilt on each UpdateAdVenture call: unstarted entries, with the diamond-refreshed ones
		/// placed first.
		/// </summary>
		private List<pet_adventure_info> CanDoadventurelist = new List<pet_adventure_info>();
		private List<pet_adventure_info> Doingadventurelist = new List<pet_adventure_info>();
		/// <summary>
		/// Set to "15" in OnStart; OnEnd needs the same key to remove the badge registrations.
		/// </summary>
		private string _HuntingMissionNewKey = string.Empty;

		public UIBinderPetTreasureHuntingMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		/// <summary>
		/// Write-only: fills %num% in message 4009 with the value and shows the result in text slot
		/// 3.
		/// </summary>
		private int _LeftPet
		{
			set
			{
				string s = DataParserHelper.getMessage(4009);
				s = s.Replace("%num%", value.ToString());
				onUpdateTxt(3, s);
			}
		}


		int LeftCanDoMission
		{
			set
			{
				_LeftCanDoMission = value;
				string s = DataParserHelper.getMessage(4010);
				s = s.Replace("%num%", value.ToString());
				onUpdateTxt(4, s);
			}
			get
			{
				return _LeftCanDoMission;
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			onUpdateState(2, UIStateType.Hide);
			onUpdateState(6, UIStateType.Hide);
			onUpdateTxt(14, DataParserHelper.getMessage(10026));
			onUpdateTxt(16, DataParserHelper.getMessage(10025));
			// The daily cap starts from the normal setting and is replaced by the VIP one. Once
			// today's count reaches the cap, text 14 switches to message 10053.
			int maxAdventureCount = PrototypeStorage.Instance.s_pet_adventure_setting.daily_max_adventure_count;

			//Vip玩家
			if (DataStorage.Instance.my_character_info.is_vip > 0)
			{
				maxAdventureCount = PrototypeStorage.Instance.s_pet_adventure_setting.vip_daily_max_adventure_count;
			}

			int adventureCount = DataGetHelper.GetConditionValue(ConditionKind.adventure_count_today);
			if (adventureCount >= maxAdventureCount)
			{
				onUpdateTxt(14, DataParserHelper.getMessage(10053));
			}
			_HuntingMissionNewKey = "15";
			UIFeatureNew.instance.Add(_HuntingMissionNewKey, insID, 8, false);
			UIFeatureNew.instance.Add(_HuntingMissionNewKey, insID, 9, true);//当指向这个对象时说明是Tip
			UIFeatureCommon.ReSizeNumberBg(insID, 8, UIFeatureTips.getTipsValue(_HuntingMissionNewKey));
			string s = DataParserHelper.getMessage(4979);
			// Shows the extra concurrent adventures VIP allows: with a VIP cap of 5 and a normal
			// cap of 3, %num% becomes 2.
			s = s.Replace("%num%", (PrototypeStorage.Instance.s_pet_adventure_setting.vip_adventure_count_one_time - PrototypeStorage.Instance.s_pet_adventure_setting.adventure_count_one_time).ToString());
			onUpdateTxt(12, s);
			// A pending tip count opens tab 1 (started adventures); otherwise tab 0 opens.
			if (UIFeatureTips.getTipsValue(_HuntingMissionNewKey) > 0)
			{
				tabIndex = 1;
			}
			else
			{
				tabIndex = 0;
			}
			onUpdateGroupIdx(1, tabIndex);
			if (UIFeatureChara.IsVip(PlayerManager.Instance.PlayerUID))
			{
				
				MaxCanDoMissionCountAtTheSameTime = PrototypeStorage.Instance.s_pet_adventure_setting.vip_adventure_count_one_time;
			}
			else
			{
				MaxCanDoMissionCountAtTheSameTime = PrototypeStorage.Instance.s_pet_adventure_setting.adventure_count_one_time;
			}
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}

		public void AdventureRefresh()
		{
			UpdateAdVenture();
		}

		public void UpdateAdVenture()
		{
			// Reads the stored list without changing it. Both output lists are cleared first so
			// that repeated refreshes don't add duplicates.
			List<pet_adventure_info> list = DataStorage.Instance.my_pet_adventure_info_arr;
			List<pet_adventure_info> list1 = new List<pet_adventure_info>();
			CanDoadventurelist.Clear();
			Doingadventurelist.Clear();
			int canNotDoMissonNum = 0;
			// The first pass walks backwards and puts unstarted diamond-refreshed entries at the
			// front in reverse order. The second pass appends unstarted normal entries in order
			// and collects the started ones. Example: [A normal, B diamond, C started, D diamond]
			// gives [D, B, A] to do and [C] started.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				if (list[i].started == 0 && list[i].is_diamond_refresh == 1)
				{
					canNotDoMissonNum++;
					CanDoadventurelist.Add(list[i]);
				}
			}

			foreach (var info in list)
			{
				if (info.started == 0)
				{
					if (info.is_diamond_refresh == 0)
					{
						CanDoadventurelist.Add(info);
					}
				}

				else
				{
					list1.Add(info);
				}
			}
			// The setter also shows this count in text slot 4.
			LeftCanDoMission = CanDoadventurelist.Count;
			string checkPass = DataParserHelper.getMessage(4012);
			// The second tab label shows the started count against the concurrent cap: 2 running
			// with a cap of 3 fills 2 and 3.
			checkPass = checkPass.Replace("%num1%", list1.Count.ToString());
			checkPass = checkPass.Replace("%num2%", MaxCanDoMissionCountAtTheSameTime.ToString());
			onUpdateGroupNames(1, new List<string>() { DataParserHelper.getMessage(4011), checkPass });
			onUpdateTxt(10, DataParserHelper.getMessage(4011));
			onUpdateTxt(11, checkPass);
			Doingadventurelist = UIFeaturePet.SortAdventureInfoListByCompleteTime(list1);
			// Only the list for the current tab is sent to the view; the empty-state markers below
			// are updated for both tabs.
			switch (tabIndex)
			{
				case 0:
					_LeftPet = UIFeaturePet.GetFreePetCountInAdvanter();
					onUpdateLst(5, CanDoadventurelist);
					break;
				case 1:
					onUpdateLst(7, Doingadventurelist);
					break;

			}

			onUpdateState_ShowOrHide(15, Doingadventurelist.Count == 0);
			onUpdateState_ShowOrHide(13, CanDoadventurelist.Count == 0);
		}

		public void CheckMenu(int index)
		{
			// Both tab panels are hidden before the chosen one is shown, so an index other than 0
			// or 1 leaves both hidden. Tab 0 also sends a refresh request with argument 0 before
			// the local redraw.
			tabIndex = index;
			onUpdateState(2, UIStateType.Hide);
			onUpdateState(6, UIStateType.Hide);
			switch (index)
			{
				case 0:
					Protocol_character.PetAdventureRefresh(0);
					onUpdateState(2, UIStateType.Show);
					break;
				case 1:
					onUpdateState(6, UIStateType.Show);
					break;
			}
			AdventureRefresh();
		}

		public void AddMission()
		{
			string s = DataParserHelper.getMessage(4013);
			// VIP players go straight to the cost dialog; other players first have today's bought
			// count checked against their allowance.
			if (UIFeatureChara.IsVip(PlayerManager.Instance.PlayerUID))
			{

				int Cost = UIFeaturePet.GetBuyAdventureCount();
				s = s.Replace("%num%", Cost.ToString());
				// The confirm callback captures Cost and checks the diamond balance when the
				// button is clicked. It then either sends refresh request 1 or shows message 4017.
				UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon(2), Cost, s, new Dictionary <UIEnum_CheckDlgBtnType, string> () {
					{ UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) },
					{ UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) }
				}, delegate(UIEnum_CheckDlgBtnType btn) {
					if (btn == UIEnum_CheckDlgBtnType.Confirm)
					{
						if (PlayerManager.Instance.CurrencyMgr.GetCurrency(CurrencyType.Diamond).Stack >= Cost)
						{
							Protocol_character.PetAdventureRefresh(1);
						}
						else
						{
							UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4017), 400);
						}
					}
				});
			}
			else
			{
				// Once the daily purchase allowance is used up, a notice dialog is shown instead
				// of the cost dialog and nothing is bought.
				if (DataStorage.Instance.my_character_daily_buy_info.pet_adventure_count >= UIFeaturePet.GetNotVipCanBuyAdventureTimes())
				{
					UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4014), new Dictionary <UIEnum_CheckDlgBtnType, string> () {
						{ UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }
					}, delegate(UIEnum_CheckDlgBtnType btn) {
						if (btn == UIEnum_CheckDlgBtnType.Confirm)
						{
							
						}
					});
					return;
				}
				int Cost = UIFeaturePet.GetBuyAdventureCount();
				s = s.Replace("%num%", Cost.ToString());
				UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon(2), Cost, s, new Dictionary <UIEnum_CheckDlgBtnType, string> () {
					{ UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) },
					{ UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) }
				}, delegate(UIEnum_CheckDlgBtnType btn) {
					if (btn == UIEnum_CheckDlgBtnType.Confirm)
					{
						if (PlayerManager.Instance.CurrencyMgr.GetCurrency(CurrencyType.Diamond).Stack >= Cost)
						{
							Protocol_character.PetAdventureRefresh(1);
						}
						else
						{
							UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4017), 400);
						}
					}
				});
			}
		}

		public override void OnEnd()
		{
			base.OnEnd();
			// Uses the same arguments as the Add calls in OnStart so that the same two
			// registrations are removed.
			UIFeatureNew.instance.Remove(_HuntingMissionNewKey, insID, 8, false);
			UIFeatureNew.instance.Remove(_HuntingMissionNewKey, insID, 9, true);//当指向这个对象时说明是Tip
		}
	}
}
