/*
 * Answers star array (formation) queries by joining the formation and unlock-step tables with the
 * player's formation_info list and the condition value EnumConditionHelper returns for key 120
 * plus the formation id. A formation counts as cleared when that value is at least 1, and it can
 * be doubled once the value reaches 5. unlock_progress counts activated steps, with 4 treated as
 * the top, and is_double equal to 1 marks a doubled formation. Each lookup scans its list
 * linearly.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using GameSystem;
using GameSystem.ItemSystem;

using WelriLix.Util;
using WelriLix.Module.UI;


namespace WelriLix.Business.UI
{
	public static class UIFeatureStarArray
	{
		/// <summary>
		/// Condition key example: formation id 3 is checked under key 123.
		/// </summary>
		public static List<formation_config> GetunLockedStarArrayList()
		{
			List<formation_config> result = new List<formation_config>();
			foreach (formation_config formationconfig in PrototypeStorage.Instance.dict_formation_config.Values)
			{
				int value=EnumConditionHelper.getValueFromEnum(120+formationconfig.id);
				if(value>=1)//是否通关
				{
					result.Add(formationconfig);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a new empty formation_config rather than null when the id is missing, unlike
		/// GetFormationConfigByID.
		/// </summary>
		public static formation_config GetStarFormationByStarId(int StarId)
		{
			formation_config formationconfig= new formation_config();
			foreach (formation_config _formationconfig in PrototypeStorage.Instance.dict_formation_config.Values)
			{
				if(_formationconfig.id==StarId)
				{
					formationconfig=_formationconfig;
					break;
				}
			}
			return formationconfig;
		}

		public static List<formation_unlock_config> GetformationUnlockListInOneStarByStarId(int StarId)
		{
			List<formation_unlock_config> result = new List<formation_unlock_config>();
			foreach (formation_unlock_config formationunlockconfig in PrototypeStorage.Instance.dict_formation_unlock_config.Values)
			{
				if(formationunlockconfig.formation==StarId)
				{
					result.Add(formationunlockconfig);
				}
			}
			return result;
		}

		/// <summary>
		/// Reads slot types 1 through 7 in that order. A player missing any of them makes the
		/// indexer throw KeyNotFoundException.
		/// </summary>
		public static List<EquipmentSlot> GetEquipSlotList()
		{
			Dictionary<EquipmentSlotType,EquipmentSlot> equipment_dict = GameSystem.PlayerManager.Instance.player.equipmentSlots.Slots;
			List<EquipmentSlotType> equipmenttype_list = new List<EquipmentSlotType>(equipment_dict.Keys);
			List<EquipmentSlot> equipment_list = new List<EquipmentSlot>();
			for (int i = 0; i < 7; i++) {
				equipment_list.Add (equipment_dict [(EquipmentSlotType)(i+1)]);
			}
			return equipment_list;
		}

		//得到FormationEffectArr index
		public static int GetEffectIndex(int formationId)
		{
			// Gives 1 when the player has no record. Below progress 4 the result is progress plus
			// 1, so progress 2 gives 3. At 4 or more is_double is added as well, so progress 4
			// gives 5, or 6 when doubled.
			int result=1;
			for(int i=0;i<DataStorage.Instance.my_formation_info_arr.Count;i++)
			{
				if(DataStorage.Instance.my_formation_info_arr[i].formation_id==formationId)
				{
					if(DataStorage.Instance.my_formation_info_arr[i].unlock_progress<4)
					{
						result=DataStorage.Instance.my_formation_info_arr[i].unlock_progress+1;
					}
					else
					{
						result=DataStorage.Instance.my_formation_info_arr[i].unlock_progress+1+DataStorage.Instance.my_formation_info_arr[i].is_double;
					}
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns false when the formation is not cleared or this step's index is already within
		/// unlock_progress. Otherwise it returns true once at least equip_num of the seven slots
		/// have Level at or above equip_level: with equip_level 10 and equip_num 5, five slots at
		/// level 10 or higher are needed. With no record, any step goes straight to the equipment
		/// check.
		/// </summary>
		public static bool CheckFormationUnLockCanActive(formation_unlock_config formationunlockconfig)//检查解锁是否可激活
		{
			bool result = false;
			formation_info _formationinfo =new formation_info();
			bool index=false;
			int value=EnumConditionHelper.getValueFromEnum(120+formationunlockconfig.formation);
			if(value>=1)//是否通关
			{
				for(int i=0;i<DataStorage.Instance.my_formation_info_arr.Count;i++)//判断是否激活
				{
					if(DataStorage.Instance.my_formation_info_arr[i].formation_id==formationunlockconfig.formation)
					{
						_formationinfo=DataStorage.Instance.my_formation_info_arr[i];
						index=true;
						break;
					}
				}
				if(index&&formationunlockconfig.index<=_formationinfo.unlock_progress)
				{
					return result;
				}
				else//未激活
				{
					List<EquipmentSlot> _EquipList =GetEquipSlotList();//得到装备数组
					int indexa=0;//统计装备符合要求数量
					for(int i=0;i<_EquipList.Count;i++)
					{
						if(_EquipList[i].Level>=formationunlockconfig.equip_level)
						{
							indexa++;
						}
					}
					if(indexa>=formationunlockconfig.equip_num)
					{
						result=true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// An already doubled formation returns false at once. Otherwise only the condition value
		/// decides, with 5 as the threshold, so a formation with no record can still qualify.
		/// </summary>
		public static bool CheckFormationCanDouble(formation_config formationconfig)
		{
			bool result = false;
			formation_info _formationinfo =GetForMationInfoById(formationconfig.id);
			if(_formationinfo!=null)//已经激活星阵
			{
				if(_formationinfo.is_double == 1)//已经双倍
				{
					return result;
				}
			}
			int value=EnumConditionHelper.getValueFromEnum(120+formationconfig.id);
			if(value>=5)
			{
				result=true;
			}
			return result;
		}

		/// <summary>
		/// The button is hidden only when a record exists with unlock_progress 4 or more; with no
		/// record it shows.
		/// </summary>
		public static bool CheckShowActiveButton(formation_config formationconfig)
		{
			bool result = true;
			bool index=false;
			formation_info _formationinfo=new formation_info();
			for(int i=0;i<DataStorage.Instance.my_formation_info_arr.Count;i++)//判断是否激活
			{
				if(DataStorage.Instance.my_formation_info_arr[i].formation_id==formationconfig.id)
				{
					_formationinfo=DataStorage.Instance.my_formation_info_arr[i];
					index=true;
					break;
				}
			}
			if(index&&_formationinfo.unlock_progress>=4)
			{
				result=false;
			}
			return result;
		}

		/// <summary>
		/// The button is hidden only when a record exists with is_double equal to 1.
		/// </summary>
		public static bool CheckShowDoubleButton(formation_config formationconfig)
		{
			bool result = true;
			bool index=false;
			formation_info _formationinfo=new formation_info();
			for(int i=0;i<DataStorage.Instance.my_formation_info_arr.Count;i++)//判断是否激活
			{
				if(DataStorage.Instance.my_formation_info_arr[i].formation_id==formationconfig.id)
				{
					_formationinfo=DataStorage.Instance.my_formation_info_arr[i];
					index=true;
					break;
				}
			}
			if(index&&_formationinfo.is_double==1)
			{
				result=false;
			}
			return result;
		}

		public static formation_config GetFormationConfigByID(int Id)
		{
			foreach(formation_config _formationconfig in PrototypeStorage.Instance.dict_formation_config.Values)
			{
				if(_formationconfig.id==Id)
				{
					return _formationconfig;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the stored record, or null if the player has none.
		/// </summary>
		public static formation_info GetForMationInfoById(int Id)
		{
			for(int i=0;i<DataStorage.Instance.my_formation_info_arr.Count;i++)
			{
				if(DataStorage.Instance.my_formation_info_arr[i].formation_id==Id)
				{
					return DataStorage.Instance.my_formation_info_arr[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Starts from the formation's own pic and swaps in the unlock step whose index equals
		/// unlock_progress. With no record, or no such step, the base pic stays.
		/// </summary>
		public static string GetFormationIconByFormationConfig(formation_config formationconfig)
		{
			string icon=formationconfig.pic;
			List<formation_unlock_config> formationunlockconfiglist = GetformationUnlockListInOneStarByStarId(formationconfig.id);
			formation_info _formationinfo =GetForMationInfoById(formationconfig.id);
			if(_formationinfo!=null)
			{
				for(int i=0;i<formationunlockconfiglist.Count;i++)
				{
					if(formationunlockconfiglist[i].index==_formationinfo.unlock_progress)
					{
						icon=formationunlockconfiglist[i].pic;
						break;
					}
				}
			}
			return icon;
		}

		/// <summary>
		/// Picks the next step by list position, not by the step's index field, so the table's
		/// enumeration order decides the result: progress 2 returns the third entry. No record
		/// returns the first entry, and progress 4 or more returns null. An empty unlock list with
		/// no record throws.
		/// </summary>
		public static formation_unlock_config GetCurrentformationunlockconfig(formation_config formationconfig)
		{
			List<formation_unlock_config> formationunlockconfiglist = GetformationUnlockListInOneStarByStarId(formationconfig.id);
			formation_info _formationinfo =GetForMationInfoById(formationconfig.id);
			if(_formationinfo==null)
			{
				return formationunlockconfiglist[0];
			}
			else
			{
				if(_formationinfo.unlock_progress>=4)
				{
					return null;
				}
				else
				{
					if(formationunlockconfiglist.Count>_formationinfo.unlock_progress)
					{
					return formationunlockconfiglist[_formationinfo.unlock_progress];
					}
				}
			}
			return null;
		}

	}
}
