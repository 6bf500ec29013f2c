/*
 * Builds a notification key string for a condition enum. The enum's table name comes from
 * EnumConditionHelper, and reflection checks it against the public fields my_<table> and
 * my_<table>_arr on DataStorage.Instance. For tables listed in m_speical_nofity_arr, the key
 * narrows down to a single field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一些特殊类型
/// 这些类型的通知会比较特别
/// </summary>
public class SpecialNotify
{
    public SpecialNotify()
    {
    }

    /// <summary>
    ///  只在token 变化的时候才发送消息
    /// </summary>
    public static List<string> m_speical_nofity_arr = new List<string>
    { "character_info", "character_info.gold", "character_info.diamond", "character_info.exp",
      "character_info.stage", "character_info.level", "character_info.other", "character_info.last_online"
  };

    /// <summary>
    /// 检验特殊类型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool checkSpeicialNofity(string str)
    {
        // The match is exact and case-sensitive, so "character_info.Gold" is not treated as
        // special.
        if (m_speical_nofity_arr.Contains(str))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取条件通知key，如果没有，返回空
    /// </summary>
    public static string getConditionNotifyName(int condition_enum)
    {
        string ret = string.Empty;
        // An enum missing from m_table_dict, or one whose table has neither field on DataStorage,
        // falls through and returns the empty ret.
        if (EnumConditionHelper.m_table_dict.ContainsKey(condition_enum))
        {
            string table_name = EnumConditionHelper.m_table_dict[condition_enum];
            //是对象
            System.Reflection.FieldInfo my_table_info = DataStorage.Instance.GetType().GetField("my_" + table_name);
            //是数组
            System.Reflection.FieldInfo my_table_arr_info = DataStorage.Instance.GetType().GetField("my_" + table_name + "_arr");
            // The single-object field is checked first, so when both my_X and my_X_arr exist the
            // key never ends in _arr.
            if (my_table_info != null)
            {
                if (EnumConditionHelper.m_field_dict.ContainsKey(condition_enum))
                {
                    string field_name = EnumConditionHelper.m_field_dict[condition_enum];
                    if (checkSpeicialNofity(table_name))
                    {
                        // Example: table character_info with field gold gives
                        // Storage_my_character_info_gold. A field not in the list, such as name,
                        // gives Storage_my_character_info_other.
                        if (checkSpeicialNofity(table_name + "." + field_name))
                        {
                            return "Storage_my_" + table_name + "_" + field_name;
                        }
                        return "Storage_my_" + table_name + "_" + "other";
                    }
                }
                return "Storage_my_" + table_name;
            }
            if (my_table_arr_info != null)
            {
                return "Storage_my_" + table_name + "_arr";
            }
        }
        return ret;
    }
}
