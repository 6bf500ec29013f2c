/*
 * Works out shop prices and purchase limits from the price and refresh tables in PrototypeStorage
 * and the player's daily and statistics records in DataStorage. GetCost takes the remaining count
 * from GetLimitTime and the price steps from getlist_shop, then sums their cost strings through
 * getint_shop. Both table lookups keep only rows whose is_vip equals the player's vip level, so a
 * level with no rows gives a limit of 0 and an empty price list.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using WelriLix.Util;

namespace WelriLix.Business.UI
{
	public static class UIFeatureShop
	{
		static UIFeatureShop()
		{
		}

		/// <summary>
		/// Returns (remaining limit, total cost). Cost is summed only when the limit is used up or
		/// more than one item is bought; otherwise it stays 0. Purchase i is priced at step
		/// bought+i, and steps past the end reuse the last step: with 4 steps, bought 2 and count
		/// 3, the steps charged are 2, 3 and 3.
		/// </summary>
		public static Pair<int,int> GetCost(ENUM_DAILY_LIMIT dailylimit, ENUM_DAILY_BUY dailybuy, int count)
		{
			int limit=GetLimitTime(dailylimit);//得到限制次数
			int used=DataStorage.Instance.my_character_daily_info.daily_gold_exchange;//已经使用的次数
			limit=limit-used;//还剩下的可买次数
			int cost=0;//该次购买的花费
			if(limit<=0||count>1)
			{
				int fixedcount=0;//不会动态刷新的次数
				int bought=DataStorage.Instance.my_character_daily_buy_info.daily_gold_exchange;//已经购买的次数
				List<dailycost_config> list=getlist_shop(dailybuy);//得到对应类型的商品
				for(int i=0;i<count;i++)
				{
					if(list.Count>bought+i-fixedcount)//防止数组越界
					{
						if(list[bought+i-fixedcount].times>0)//有上限制
						{
							cost+=getint_shop(list[bought+i].cost);//该次花费
						}
						// A step with times -1 raises fixedcount, which holds the index in place,
						// so each later purchase in this call is charged at that same step. A step
						// with times 0 adds no cost.
						if(list[bought+i-fixedcount].times==-1)//没有上限制，不会动态刷新
						{
							cost+=getint_shop(list[bought+i-fixedcount].cost);//该次花费
							fixedcount++;
						}
					}
					else//超出循环范围
					{
						cost+=getint_shop(list[list.Count-1].cost);//该次花费
					}
				}
			}
			Pair<int,int> shopinfo=new Pair<int,int>(limit,cost);
			return shopinfo;
		}


		//得到限制购买次数
		public static int GetLimitTime (ENUM_DAILY_LIMIT dailylimit)
		{
			// Scans every refresh row. When several rows match both module and vip level, the one
			// enumerated last wins, and no match gives 0.
			int itemcount = 0;
			int integer=DataStorage.Instance.my_character_info.is_vip;//vip level
			foreach(dailyrefresh_config dailyrefreshconfig in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
			{
				if(dailylimit==(ENUM_DAILY_LIMIT)dailyrefreshconfig.module&& dailyrefreshconfig.is_vip == integer)
				{
					itemcount =dailyrefreshconfig.num;
				}
			}
			return itemcount;
		}
		//截取物品数量
		public static int getint_shop(string str)
		{
			// Drops the first two characters and parses the rest, so a string of length 2 or less,
			// or one with a non-numeric tail, throws.
			int xx=0;
			xx=int.Parse(str.Substring(2,str.Length-2));
			return xx;
		}
		//截取物品类型
		public static string getstring_shop(string str)
		{
			string xx=str.Substring(2,str.Length-2);
			return xx;
		}
		//根据类型返回商店列表
		public static List<dailycost_config> getlist_shop(ENUM_DAILY_BUY type)
		{
			// The list keeps dictionary enumeration order, and GetCost indexes it by purchase
			// count, so that order decides which price step applies.
			int integer = DataStorage.Instance.my_character_info.is_vip;//vip level
			List<dailycost_config> itemlist=new List<dailycost_config>();

			foreach(dailycost_config dailycostconfig in PrototypeStorage.Instance.dict_dailycost_config.Values)
			{
				if(type==(ENUM_DAILY_BUY)dailycostconfig.module&&dailycostconfig.is_vip==integer)//加筛选判断
				{
					itemlist.Add(dailycostconfig);
				}
			}
			return itemlist;
		}
		//判断首次购买
		public static bool isfirst(int id)
		{
			// Ids 1 to 9 map to the nine diamond pack counters, and the result is true only while
			// that counter is 0; any other id gives false.
			bool result = false;
			switch(id)
			{
			case 1:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_1_count == 0)
				{
					result = true;
				}
				break;
			case 2:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_2_count == 0)
				{
					result = true;
				}
				break;
			case 3:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_3_count == 0)
				{
					result = true;
				}
				break;
			case 4:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_4_count == 0)
				{
					result = true;
				}
				break;
			case 5:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_5_count == 0)
				{
					result = true;
				}
				break;
			case 6:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_6_count == 0)
				{
					result = true;
				}
				break;
			case 7:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_7_count == 0)
				{
					result = true;
				}
				break;
			case 8:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_8_count == 0)
				{
					result = true;
				}
				break;
			case 9:
				if (DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_9_count == 0)
				{
					result = true;
				}
				break;

			}
			return result;
		}

		//得到钻石icon
		public static string GetDiamondIcon(int idx)
		{
			 // Icon numbers run backwards from idx: 0 gives Box09 and 8 gives Box01, and any other
			 // idx returns string.Empty.
			 string str = string.Empty;
			switch (idx)
			{
			case 0:
				str = "Icon_Curreny_Diam_Box09";
				break;
			case 1:
				str = "Icon_Curreny_Diam_Box08";
				break;
			case 2:
				str = "Icon_Curreny_Diam_Box07";
				break;
			case 3:
				str = "Icon_Curreny_Diam_Box06";
				break;
			case 4:
				str = "Icon_Curreny_Diam_Box05";
				break;
			case 5:
				str = "Icon_Curreny_Diam_Box04";
				break;
			case 6:
				str = "Icon_Curreny_Diam_Box03";
				break;
			case 7:
				str = "Icon_Curreny_Diam_Box02";
				break;
			case 8:
				str = "Icon_Curreny_Diam_Box01";
				break;
			}
			return str;
		}
	}
}
