/*
 * Read-only queries over the sky tower table in PrototypeStorage. Each row is one stage, found by
 * id and placed on a floor by tower_level and on a layer by sub_level. Every method scans the
 * whole table, so any method that returns a single row depends on enumeration order when several
 * rows match. GetAwardListByFloor builds each stage's loot through GetAwardListByStageId and
 * merges the loot for a floor into one display list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using GameSystem;
using GameSystem.ItemSystem;

using WelriLix.Util;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public static class UIFeatureSkyTower
	{
		public static List<sky_tower_config> GetSkyConfigInEachFloor (int floor)
		{
			List<sky_tower_config> config_list = new List<sky_tower_config>();
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(skry_tower_config.tower_level == floor)
				{
					config_list.Add(skry_tower_config);
				}
			}
			return config_list;
		}

		/// <summary>
		/// Returns 0 for an empty table.
		/// </summary>
		public static int GetMaxFloor()
		{
			int maxfloor=0;
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(maxfloor<skry_tower_config.tower_level)
				{
					maxfloor=skry_tower_config.tower_level;
				}
			}
			return maxfloor;
		}

		/// <summary>
		/// Counts rows with this tower_level; an unknown floor gives 0.
		/// </summary>
		public static int GetFloorLayerCount(int floor)
		{
			int _FloorlayerCount = 0;
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(skry_tower_config.tower_level == floor)
				{
					_FloorlayerCount++;
				}
			}
			return _FloorlayerCount;
		}

		/// <summary>
		/// Returns null when the floor has no row with that sub_level.
		/// </summary>
		public static sky_tower_config GetSkyTownerConfigByFloorAndLayer(int floor, int layer)
		{
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(skry_tower_config.tower_level == floor && skry_tower_config.sub_level==layer)
				{
					return skry_tower_config;
				}
			}
			return null;
		}

		public static sky_tower_config GetSkyTownerConfigByStageId(int StageId)
		{
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(skry_tower_config.id == StageId)
				{
					return skry_tower_config;
				}
			}
			return null;
		}

		/// <summary>
		/// Takes unlock_stage from the first row found on the floor; a floor with no rows gives 0.
		/// </summary>
		public static int GetSkyTownerFloorUnLockStage(int floor)
		{
			int unlockstage=0;
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(skry_tower_config.tower_level==floor)
				{
					unlockstage=skry_tower_config.unlock_stage;
					break;
				}
			}
			return unlockstage;
		}

		/// <summary>
		/// Returns null when no boss row has the id.
		/// </summary>
		public static boss_config GetBossInfoByBossId(int BossId)
		{
			boss_config bossconfig=new boss_config();
			foreach (boss_config _bossconfig in PrototypeStorage.Instance.dict_boss_config.Values)
			{
				if(_bossconfig.id==BossId)
				{
					bossconfig=_bossconfig;
					return bossconfig;
				}
			}
			return null;
		}



		/// <summary>
		/// Merges the loot from every stage on the floor and keeps only the first item for each Id.
		/// Ids inside the listed ranges count as one group: once any of them is in the result, each
		/// later one is skipped.
		/// </summary>
		public static List<Item> GetAwardListByFloor(int floor)
		{
			List<sky_tower_config> config_list = new List<sky_tower_config>();
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(skry_tower_config.tower_level == floor)
				{
					config_list.Add(skry_tower_config);
				}
			}
			List<Item> _Awardlist = new List<Item>();
			for (int i=0; i< config_list.Count ;i++)
			{
				Stage stage=StageManager.CreateStage(config_list[i].id);
				if(stage!=null)
				{
					List<Item> list=GetAwardListByStageId(stage.Id);

					for(int j=0;j<list.Count;j++)
					{
						bool index=false;
						for(int n=0;n<_Awardlist.Count;n++)
						{
							//特殊规则
							if(
								(list[j].Id >=310072 && list[j].Id <= 310078)||
								(list[j].Id >=310082 && list[j].Id <= 310088)||
								(list[j].Id >=310092 && list[j].Id <= 310098)||
								(list[j].Id >=310102 && list[j].Id <= 310108)||
								(list[j].Id >=310112 && list[j].Id <= 310118)||
								(list[j].Id >=310122 && list[j].Id <= 310128)||
								(list[j].Id >=310132 && list[j].Id <= 310138)||
								(list[j].Id >=310142 && list[j].Id <= 310148)
							)
							{
								if(
									(_Awardlist[n].Id >=310072 && _Awardlist[n].Id <= 310078)||
									(_Awardlist[n].Id >=310082 && _Awardlist[n].Id <= 310088)||
									(_Awardlist[n].Id >=310092 && _Awardlist[n].Id <= 310098)||
									(_Awardlist[n].Id >=310102 && _Awardlist[n].Id <= 310108)||
									(_Awardlist[n].Id >=310112 && _Awardlist[n].Id <= 310118)||
									(_Awardlist[n].Id >=310122 && _Awardlist[n].Id <= 310128)||
									(_Awardlist[n].Id >=310132 && _Awardlist[n].Id <= 310138)||
									(_Awardlist[n].Id >=310142 && _Awardlist[n].Id <= 310148)
									)
								{
									index=true;
									break;
								}
							}
							else
							{
								if(_Awardlist[n].Id==list[j].Id)
								{
									index=true;
									break;
								}
							}

						}
						if(!index)
						{
							if(
								(list[j].Id >=310072 && list[j].Id <= 310078)||
								(list[j].Id >=310082 && list[j].Id <= 310088)||
								(list[j].Id >=310092 && list[j].Id <= 310098)||
								(list[j].Id >=310102 && list[j].Id <= 310108)||
								(list[j].Id >=310112 && list[j].Id <= 310118)||
								(list[j].Id >=310122 && list[j].Id <= 310128)||
								(list[j].Id >=310132 && list[j].Id <= 310138)||
								(list[j].Id >=310142 && list[j].Id <= 310148)
								)
							{
								// The kept group item is renamed to its text before the first '-'
								// plus message 10042. A name without '-' makes Substring throw.
								string originalname=list[j].Name.Substring(0,list[j].Name.IndexOf("-"));
								list[j].Name=originalname+DataParserHelper.getMessage(10042);
								_Awardlist.Add(list[j]);
							}
							else
							{
								_Awardlist.Add(list[j]);
							}
						}
					}
				}
			}
			return _Awardlist;
		}

		/// <summary>
		/// Items that CreateItem cannot build are skipped, and each kept item's Stack is set to the
		/// parsed count.
		/// </summary>
		public static List<Item> GetAwardListByStageId(int stageId)
		{
			sky_tower_config config=new sky_tower_config();
			foreach (sky_tower_config skry_tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
			{
				if(skry_tower_config.id == stageId)
				{
					config=skry_tower_config;
					break;
				}
			}
			List<id_and_num> id_nums =DataParserHelper.getIdAndNumsFromRollString(config.loot,1);
			List<Item> _list = new List<Item>();
			for(int i=0; i<id_nums.Count;i++)
			{
				Item item=ItemManager.Instance.CreateItem(id_nums[i].id);
				if(item!=null)
				{
					item.Stack=id_nums[i].num;
					_list.Add(item);
				}
			}
			return _list;
		}

		/// <summary>
		/// Compares formation_config.level against the stage id, not against tower_level, and
		/// returns string.Empty when no formation matches.
		/// </summary>
		public static string GetStarNameBySkyTowerConfig(sky_tower_config config)
		{

			foreach (formation_config formationconfig in PrototypeStorage.Instance.dict_formation_config.Values)
			{
				if(formationconfig.level == config.id)
				{
					return formationconfig.name;
				}
			}
			return string.Empty;
		}



	}
}
