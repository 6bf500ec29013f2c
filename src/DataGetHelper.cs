/*
 * Computes numeric values for condition ids from the player data held in DataStorage, and uses
 * them to evaluate parsed condition strings. CheckConditionString parses a string into conditions
 * and gets each left-hand value from GetConditionValue, unless the condition carries its own
 * left_str expression. It then compares that value with the condition's value and folds the
 * results left to right. GetConditionValue sends ids in one range to GetMoreConditionValue, other
 * small ids to EnumConditionHelper, and item ids to a sum over the item list.
 * getConditionNotifyStringList uses the same parser but only collects display names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataGetHelper
{
    /// <summary>
    /// Any id outside the handled ranges returns 0, including 100000 itself and ids from 1199999
    /// upward. The profiling sample is closed before the single return.
    /// </summary>
    public static int GetConditionValue(int id) {
        GameDebug.BeginSample("GetConditionValue");
        int value = 0;
		if (id < 100000)
        {
            // Both bounds are exclusive, so only 2001 to 3998 go to GetMoreConditionValue. The ids
            // 2000 and 3999 go to the enum helper.
            if (id > 2000 && id < 3999)
            {
                value = GetMoreConditionValue(id);
            }
            else
            { 
			    value = EnumConditionHelper.getValueFromEnum(id);
            }
		}
        else if (id > 100000 && id < 1199999)
        {
            // Sums the amount of every matching record that has part 0, so an item split across
            // several records counts in full.
            foreach (item_info ii in DataStorage.Instance.my_item_info_arr)
            {
                if (ii.item_id == id && ii.part == 0)
                {
                    value += ii.amount;
                }
            }
        }

        GameDebug.EndSample();
		return value;
	}

	public static List<string> getConditionNotifyStringList(string condition)
	{
		// Keeps names in order of first appearance. It skips empty names and duplicates, so two
		// conditions that share a name add it once.
		List<string> notify_list = new List<string>();
        List<condition> cdnlist = new List<condition>(DataParserHelper.getConditionsFromString(condition));

        foreach (condition cdn in cdnlist)
        {
			string str = SpecialNotify.getConditionNotifyName(cdn.id);
			if (str != string.Empty) {
				if (!notify_list.Contains(str)) {
					notify_list.Add(str);
				}
			}
		}
		return notify_list;
	}
	//检查条件是否满足
	public static bool CheckConditionString(string condition)
	{
        List<condition> cdnlist = new List<condition>(DataParserHelper.getConditionsFromString(condition));
        // Starts true, so a string with no conditions counts as satisfied.
        bool success = true;

        foreach (condition cdn in cdnlist)
        {
			float value = GetConditionValue(cdn.id);
			// A non-empty left_str replaces the looked-up value, though GetConditionValue has
			// already run.
			if ( cdn.left_str != string.Empty) {
				value = AutomationCommandHelper.getFloat(cdn.left_str);
			}
			
			// An operator that matches none of the six strings leaves the result true. The
			// comparisons are made on floats.
			bool bresult =  true;
			if(cdn.compare == "!=")
				bresult = ( value != cdn.value);
			if(cdn.compare == ">=")
				bresult = ( value >= cdn.value);
			if(cdn.compare == "<=")
				bresult = ( value <= cdn.value);
			if(cdn.compare == "=")
				bresult = ( value == cdn.value);
			if(cdn.compare == ">")
				bresult = ( value > cdn.value);
			if(cdn.compare == "<")
				bresult = ( value < cdn.value);

			// There is no precedence: each result joins the running total in list order. For
			// conditions A, then B marked "|", the result is (true && A) || B.
			if (cdn.left_operation == "|") {
				success = (success || bresult);
			}else{
				success =(success && bresult);
			}
		}
		return success;

	}
	
	public static int GetMoreConditionValue(int module)
	{
		// Counts Packing records whose item_id modulo 100 equals module minus 2100. For module
		// 2103, item ids ending in 03 match. Each record counts once, whatever its amount.
		if (module >= 2101 && module <= 2110)
		{
            
			//Packing
			int amount = 0;
            foreach (item_info ii in DataStorage.Instance.my_item_info_arr)
            {
				if (ii.bag == (int)EvtenexService.StorageType.Packing
				    && ii.item_id % 100 == (1 + module - 2101)) {
					amount += 1;
				}
			}
			
			return amount;
		}
		switch (module) {
		
		case 2001:
			// 9999 marks that no slot qualified, and that case returns 0 rather than the marker.
			int min = 9999;
            foreach (equipslot_info eii in DataStorage.Instance.my_equipslot_info_arr)
            {
				if (eii.equip_type < 8)
                {
					if (eii.level < min) {
						min = eii.level;
					}
				}
			}
			if (min == 9999) {
				return 0;
			}
			return min;

		case 2002:
			int max_level = 0;
            foreach (pet_info pi in DataStorage.Instance.my_pet_info_arr)
            {
				if (pi.level > max_level && pi.friend_id == 0)
                {
					max_level = pi.level;
				}
			}
			return max_level;
			
		case 2003:
		case 2004:
		case 2005:
			int rare_max_level = 0;
            foreach (pet_info pi in DataStorage.Instance.my_pet_info_arr)
            {
				// The rarity bound rises with the module: 2003 needs rare above 3, and 2005 needs
				// rare above 5.
				if (pi.level > rare_max_level && pi.friend_id == 0 && pi.rare > (module - 2003 + 3))
                {
					rare_max_level = pi.level;
				}
			}
			return rare_max_level;
			
		case 2009:
			int awaken_total = 0;
            foreach (pet_info pi in DataStorage.Instance.my_pet_info_arr)
            {
				if (pi.awaken > 0 && pi.friend_id == 0)
                {
					awaken_total++;
				}
			}
			return awaken_total;
			
		case 2010:
			int pet_total = 0;
            foreach (pet_info pi in DataStorage.Instance.my_pet_info_arr)
            {
				if (pi.friend_id == 0)
                {
					pet_total++;
				}
			}
			return pet_total;

		case 2011:
			int pet_max_star = 0;
            foreach (pet_info pi in DataStorage.Instance.my_pet_info_arr)
            {
				if (pi.star > pet_max_star && pi.friend_id == 0)
                {
					pet_max_star = pi.star;
				}
			}
			return pet_max_star;
			
		case 2201:
			if (DataStorage.Instance.my_character_info != null)
				return DataStorage.Instance.my_character_info.profession % 100;
			// With no character info, the break leads to the final -1.
			break;
		case 2202:
			return DataStorage.Instance.my_rune_info_arr.Count;
		case 2203:
			int friends_total = 0;
            foreach (friends_info ri in DataStorage.Instance.my_friends_info_arr)
            {
				if (ri.relationship == 2)
                {
					friends_total++;
				}
			}
			return friends_total;

		// Returns -1 both when character info is missing and when the current stage has no config
		// entry.
		case 3103:
			if (DataStorage.Instance.my_character_info == null)
				return -1;
			int stage=DataStorage.Instance.my_character_info.stage;
			stage_config sc;
			if(PrototypeStorage.Instance.dict_stage_config.ContainsKey(stage))
			{
				sc=PrototypeStorage.Instance.dict_stage_config[stage];
				return sc.gold;
			}else
			{
				return -1;
			}
			
		case 3106:
			if (DataStorage.Instance.my_character_info == null)
				return -1;
			int expstage=DataStorage.Instance.my_character_info.stage;
			stage_config sc2;
			if(PrototypeStorage.Instance.dict_stage_config.ContainsKey(expstage))
			{
				sc2=PrototypeStorage.Instance.dict_stage_config[expstage];
				return sc2.exp;
			}else
			{
				return -1;
			}
		case 2301:
			int skill_total = 0;
			foreach(skill_info si in DataStorage.Instance.my_skill_info_arr)
			{
				if(si.slot_id > 0 ) 
				{
					skill_total ++;
				}
			}
			return skill_total;
        case 2012:
            if (DataStorage.Instance.my_character_statistic_info != null)
            {
                string lastTime = DataStorage.Instance.my_character_statistic_info.last_newbie_task_time;
                double duration = TimeManager.GetDurationFromNow(lastTime);
                // Negates the duration and truncates it to int. A null statistics record falls
                // through to -1.
                return (int)(-1*duration);
            }
            break;
        case 2401:
        case 2402:
        case 2403:
        case 2404:
        case 2405:

           // Chapter number is module minus 2400, so 2401 maps to chapter 1.
           int targetchapter = (module - 2401 + 1);
           long enterticks = 0;
           // If several records match, the last one sets enterticks. A failed TryParse leaves the
           // default DateTime with 0 ticks, which later yields 0.
           foreach (guild_member_info gmi in DataStorage.Instance.my_guild_member_info_arr)
                {
                    if (gmi.character_id == DataManager.my_character_id)
                    {
                        DateTime dt = new DateTime();
                        DateTime.TryParse(gmi.enter_time, out dt);
                        enterticks = dt.Ticks;
                    }
                }
          if(enterticks > 0)
                {
                    // The first entry for the chapter with a non-empty clear_time decides the
                    // result. It gives 1 only if that clear time is strictly later than the enter
                    // time.
                    foreach (guild_chapter_info gci in DataStorage.Instance.my_guild_chapter_info_arr)
                    {
                        if (targetchapter == gci.chapter)
                        {
                            if (gci.clear_time != string.Empty)
                            {
                                DateTime dt = new DateTime();
                                DateTime.TryParse(gci.clear_time, out dt);
                                long nums = dt.Ticks;
                                if(enterticks < nums)
                                {
                                    return 1;
                                }else{
                                    return 0;
                                }
                            }

                        }
                    }
                
                }
          return 0;
        default:
			break;
		}
		// Reached by the default case and by the cases that break, so unknown modules give -1.
		return -1;
	}

}
