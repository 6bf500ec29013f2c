/*
 * Static helpers turn table-style config strings into typed values: ranges, int, float and string
 * lists, id-and-amount pairs, comparison conditions and rolled rewards. They also build display
 * text from the PrototypeStorage tables. Each parser rewrites separators with string replaces
 * before splitting, and it parses with TryParse, so an unreadable piece becomes 0 instead of
 * throwing. An id may be written as a number or as a short name; when EnumShort.getEnumFromShort
 * returns something other than -1, that mapped value replaces the number. Condition lists are
 * cached in a shared static dictionary keyed by the raw string, and getAllConditionsDesctription
 * renders each cached condition through getConditionDescription.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class DataParserHelper
{
	public DataParserHelper ()
	{
	}
	
	/// <summary>
	/// An unknown index yields an empty string. Otherwise the stored text has each literal
	/// backslash-n pair turned into a real line break.
	/// </summary>
	public static string getMessage (int index)
	{
		if (PrototypeStorage.Instance.dict_message_config.ContainsKey (index)) {
			return PrototypeStorage.Instance.dict_message_config [index].chs.Replace ("\\n", "\n");
		}
		return string.Empty;	
	}

	/// <summary>
	/// Commas and hyphens both count as range separators, so "(1.5,3)" and "1.5-3" both give min
	/// 1.5 and max 3. A minus sign is also a separator, so "-2~5" splits into three parts, and ret
	/// comes back without being parsed.
	/// </summary>
	public static float_range getRangeFromString (string data)
	{
		float_range ret = new float_range ();
		data = data.Replace (",", "~");
		data = data.Replace ("-", "~");
		data = data.Replace ("(", string.Empty);
		data = data.Replace (")", string.Empty);
		string[] arr = data.Split ('~');
		if (arr.Length == 2) {
			// On a failed parse, TryParse writes 0 into the field.
			float.TryParse (arr [0], NumberStyles.Float, CultureInfo.InvariantCulture, out ret.min);
			float.TryParse (arr [1], NumberStyles.Float, CultureInfo.InvariantCulture, out ret.max);
		}
		return ret;
	}

	/// <summary>
	/// Example: "(1,3~5,8)" gives [1,3,4,5,8]. Empty pieces are skipped and an unreadable single
	/// piece adds 0. A range whose start is above its end adds nothing.
	/// </summary>
	public static List<int> getIntListFromString (string data)
	{
		data = data.Replace ("(", string.Empty);
		data = data.Replace (")", string.Empty);
		List<int> ret = new List<int> ();
		string[] datas = data.Split (',');
		foreach (string item_data in datas) {
			if (item_data == string.Empty) {
				continue;
			}
			if (item_data.Contains ("~")) {
				string[] arr = item_data.Split ('~');
				if (arr.Length == 2) {
					int base1 = 0;
					int base2 = 0;
					
					int.TryParse (arr [0], out base1);
					int.TryParse (arr [1], out base2);
					for (int i = base1; i <= base2; i++) {
						ret.Add (i);
					}
				}
			} else {
				int item = 0;
				int.TryParse (item_data, out item);
				ret.Add (item);
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Pieces are kept exactly as split, including empty ones and spaces, so an empty input returns
	/// a list holding one empty string.
	/// </summary>
	public static List<string> getStringListFromString (string data)
	{
		data = data.Replace ("(", string.Empty);
		data = data.Replace (")", string.Empty);
		List<string> ret = new List<string> ();
		string[] datas = data.Split (',');
		foreach (string item_data in datas) {
			ret.Add (item_data);
		}
		return ret;
	}
	
	/// <summary>
	/// Every piece yields a float, and empty or unreadable pieces yield 0, so an empty input gives
	/// [0].
	/// </summary>
	public static List<float> getFloatListFromString (string data)
	{
		data = data.Replace ("(", string.Empty);
		data = data.Replace (")", string.Empty);
		List<float> ret = new List<float> ();
		string[] datas = data.Split (',');
		foreach (string item_data in datas) {
			float item = 0;
			float.TryParse (item_data, NumberStyles.Float, CultureInfo.InvariantCulture, out item);
			ret.Add (item);
		}
		return ret;
	}
	
	/// <summary>
	/// "),(" must collapse to ")(" before the commas become "*"; otherwise the separator comma
	/// would be rewritten too. Example: "(101,10),(205,2)" becomes "(101*10)(205*2)", which splits
	/// into pairs (101,10) and (205,2). A piece without exactly two parts is dropped.
	/// </summary>
	public static List<id_and_num> getIdAndNumsFromString (string data)
	{
		List<id_and_num> ret = new List<id_and_num> ();
		data = data.Replace ("&", string.Empty);
		data = data.Replace ("),(", ")(");
		data = data.Replace (",", "*");		
		string[] datas = data.Split (new string[] { ")(" }, System.StringSplitOptions.RemoveEmptyEntries);

		
		foreach (string item_data in datas) {
			string item_data_t = item_data;
			item_data_t = item_data_t.Replace ("(", string.Empty);
			item_data_t = item_data_t.Replace (")", string.Empty);
			string[] arr = item_data_t.Split ('*');
			if (arr.Length == 2) {
				id_and_num item = new id_and_num ();
				string item_id = arr [0];
				int.TryParse (item_id, out item.id);
				if (EnumShort.getEnumFromShort (item_id) != -1) {
					item.id = EnumShort.getEnumFromShort (item_id);
				}
				int.TryParse (arr [1], out item.num);
				ret.Add (item);
			}
		}
		return ret;
	}

	/// <summary>
	/// Parses the same way as getIdAndNumsFromString, but the second part of each pair is a float.
	/// </summary>
	public static List<id_and_float> getIdAndFloatsFromString (string data)
	{
		List<id_and_float> ret = new List<id_and_float> ();
		data = data.Replace ("&", string.Empty);
		data = data.Replace ("),(", ")(");
		data = data.Replace (",", "*");
		string[] datas = data.Split (new string[] { ")(" }, System.StringSplitOptions.RemoveEmptyEntries);
		
		
		foreach (string item_data in datas) {
			string item_data_t = item_data;
			item_data_t = item_data_t.Replace ("(", string.Empty);
			item_data_t = item_data_t.Replace (")", string.Empty);
			string[] arr = item_data_t.Split ('*');
			if (arr.Length == 2) {
				id_and_float item = new id_and_float ();
				string item_id = arr [0];
				int.TryParse (item_id, out item.id);
				if (EnumShort.getEnumFromShort (item_id) != -1) {
					item.id = EnumShort.getEnumFromShort (item_id);
				}
				float.TryParse (arr [1], NumberStyles.Float, CultureInfo.InvariantCulture, out item.value);
				ret.Add (item);
			}
		}
		return ret;
	}
	
	public static List<id_and_range> getIdAndRangesFromString (string data)
	{
		List<id_and_range> ret = new List<id_and_range> ();
		return ret;
	}
	
	/// <summary>
	/// A cache hit returns the very same list instance, so any change a caller makes to a returned
	/// list also changes what later calls with that string receive.
	/// </summary>
	public static Dictionary<string,List<condition>> dict_condition_parse = new Dictionary<string, List<condition>> ();
	
	/// <summary>
	/// Example: "(101&gt;=5)|(102&lt;3)" is split on ')' into "(101&gt;=5", "|(102&lt;3" and "".
	/// This gives 101 "&gt;=" 5, then 102 "&lt;" 3 with left_operation "|". The trailing empty
	/// piece is dropped by the id and left_str check.
	/// </summary>
	public static List<condition> getConditionsFromString (string data)
	{
		if (dict_condition_parse.ContainsKey (data)) {
			return dict_condition_parse [data];
		}
		List<condition> ret = new List<condition> ();
		string prev_data = data;
		// Separator commas are rewritten before the commas inside a group become ">=", and the
		// leading "&" of each following piece is removed below.
		data = data.Replace ("),(", ")&(");
		data = data.Replace (")(", ")&(");
		string[] datas = data.Split (new char[]{')'});
		foreach (string item_data in datas) {
			condition item = new condition ();
			string item_data_t = item_data;
			item_data_t = item_data_t.Replace ("(", string.Empty);
			item_data_t = item_data_t.Replace (")", string.Empty);
			
			// These aliases are normalized first: "*" and a comma both mean ">=", so "(101,5)"
			// reads as 101 >= 5. Both "><" and "<>" mean "!=".
			item_data_t = item_data_t.Replace ("==", "=");
			item_data_t = item_data_t.Replace ("*", ">=");
			item_data_t = item_data_t.Replace (",", ">=");
			item_data_t = item_data_t.Replace ("><", "!=");
			item_data_t = item_data_t.Replace ("<>", "!=");
			
			
			// Two-character operators are tried before their one-character prefixes. Splitting
			// "101>=5" on "=" would give "101>" and "5".
			string[] operations = new string[]{ "!=", ">=", "<=", "=", ">", "<" };
			
			
			// Only a piece whose text begins with "|" is marked as an or-joined condition; "&(|…"
			// does not start with it.
			if (item_data_t.StartsWith ("|")) {
				item.left_operation = "|";
			}
			
			item_data_t = item_data_t.Replace ("&", string.Empty);
			item_data_t = item_data_t.Replace ("|", string.Empty);
			
			foreach (string operation in operations) {
				
				string[] arr = item_data_t.Split (new string[]{ operation }, System.StringSplitOptions.RemoveEmptyEntries);
				
				
				if (arr.Length == 2) {
					item.compare = operation;
					string item_id = arr [0];
					
					// A left side containing "%" is kept as raw text in left_str; the numeric id
					// from that text then parses as 0.
					if (item_id.Contains ("%")) {
						item.left_str = item_id;
					}
					
					int.TryParse (item_id, out item.id);
					if (EnumShort.getEnumFromShort (item_id) != -1) {
						item.id = EnumShort.getEnumFromShort (item_id);
					}
					
					float.TryParse (arr [1], NumberStyles.Float, CultureInfo.InvariantCulture, out item.value);
					break;
				}
				
				
			}
			// A condition is kept only when it has a positive id or a left_str that differs from
			// the empty string.
			if (item.id > 0 || item.left_str != string.Empty) {
				ret.Add (item);
			}
		}
		if (!dict_condition_parse.ContainsKey (prev_data)) {
			dict_condition_parse.Add (prev_data, ret);
		}
		
		return ret;
	}
	
	/// <summary>
	/// Example: one condition 101 "&gt;=" 5 gives "(101&gt;=5)". left_operation and left_str are
	/// not written, so every join becomes "&amp;". The value is formatted with the current culture.
	/// </summary>
	public static string getStringFromCondition (List<condition> conditions)
	{
		string ret = string.Empty;
		foreach (condition item in conditions) {
			if (ret != string.Empty) {
				ret += "&";
			}
			ret += ("(" + item.id.ToString () + item.compare + item.value.ToString () + ")");
		}
		return ret;
	}
	
	/// <summary>
	/// output_format 2 selects failed_desc, 3 selects reach_desc, and any other value uses
	/// base_desc.
	/// </summary>
	public static List<string> getAllConditionsDesctription (string conditions_str, int output_format = 1)
	{
		List<string> ret = new List<string> ();
		List<condition> conditions = getConditionsFromString (conditions_str);
		foreach (condition item in conditions) {
			ret.Add (getConditionDescription (item, output_format));
		}
		return ret;
	}
	
	/// <summary>
	/// The int value goes into the condition's value field. compare is not set here.
	/// </summary>
	public static string getConditionDescription (int con_id, int value, int output_format = 1)
	{
		condition cond = new condition ();
		cond.id = con_id;
		cond.value = value;
		return getConditionDescription (cond, output_format);
	}
	
	public static string getConditionDescription (condition condition_obj, int output_format = 1)
	{
		string ret = string.Empty;
		int con_id = condition_obj.id;
		// Ids of 100000 or more look up their description under the id rounded down to a multiple
		// of 100000. For example, 300215 uses entry 300000, and %enum% is filled with the name of
		// item 300215 from dict_item_config.
		int more_info_id = condition_obj.id / 100000;
		if (more_info_id > 0) {
			con_id = more_info_id * 100000;
		}
		if (PrototypeStorage.Instance.dict_condition_desc_config.ContainsKey (con_id)) {
			condition_desc_config cfg = PrototypeStorage.Instance.dict_condition_desc_config [con_id];
			
			ret = cfg.base_desc;
			if (output_format == 2) {
				ret = cfg.failed_desc;
			}
			if (output_format == 3) {
				ret = cfg.reach_desc;
			}
			
			if (more_info_id > 0) {
				if (PrototypeStorage.Instance.dict_item_config.ContainsKey (condition_obj.id)) {
					ret = ret.Replace ("%enum%", PrototypeStorage.Instance.dict_item_config [condition_obj.id].name);
				}
			} else {
				
				// Smaller ids use their own entry, and %enum% becomes that entry's enum_name.
				ret = ret.Replace ("%enum%", cfg.enum_name);
			}
			ret = ret.Replace ("%comp%", getCompStr (cfg, condition_obj.compare));
			ret = ret.Replace ("%comp_reverse%", getCompStr (cfg, condition_obj.compare, true));
			ret = ret.Replace ("%target%", condition_obj.value.ToString ());			
			
			
			
			// %target% is the threshold stored in the condition. %value% is the current value that
			// DataGetHelper reports for the full id.
			ret = ret.Replace ("%value%", DataGetHelper.GetConditionValue (condition_obj.id).ToString ());
			
			ret = getSpeicalReplace (ret);
		}
		return ret;
	}
	
	public static string getSpeicalReplace (string input)
	{
		string ret = input;
		if (ret.Contains ("%profession_")) {
			//公司职位的情况
			foreach (profession_config pro_cfg in PrototypeStorage.Instance.dict_profession_config.Values) {
				ret = ret.Replace ("%profession_" + pro_cfg.profession_id.ToString () + "%", pro_cfg.name);
			}
		}
		if (ret.Contains ("%career_")) {
			foreach (profession_config pro_cfg in PrototypeStorage.Instance.dict_profession_config.Values) {
				// The career key is (profession_id - 1) / 100 formatted as a float. For example,
				// id 201 gives "%career_2%" and id 251 gives "%career_2.5%". The decimal separator
				// follows the current culture.
				ret = ret.Replace ("%career_" + ((pro_cfg.profession_id - 1) / 100f).ToString () + "%", pro_cfg.name);
			}
		}
		return ret;
	}
	
	public static string getCompStr (condition_desc_config cfg, string comp, bool reverse = false)
	{
		// Any operator not listed below, including null, gives compare_less_equal in both modes.
		string ret = cfg.compare_less_equal;
		if (!reverse) {
			if (comp == ">=") {
				ret = cfg.compare_great_equal;
			}
			if (comp == "<=") {
				ret = cfg.compare_less_equal;
			}
			if (comp == ">") {
				ret = cfg.compare_great;
			}
			if (comp == "<") {
				ret = cfg.compare_less;
			}
			if (comp == "==" || comp == "=") {
				ret = cfg.compare_equal;
			}
			if (comp == "!=") {
				ret = cfg.compare_unequal;
			}
		} else {
			// Reverse mode returns the wording for the negated comparison, as used by
			// %comp_reverse%; for example, ">=" becomes compare_less.
			if (comp == ">=") {
				ret = cfg.compare_less;
			}
			if (comp == "<=") {
				ret = cfg.compare_great;
			}
			if (comp == ">") {
				ret = cfg.compare_less_equal;
			}
			if (comp == "<") {
				ret = cfg.compare_great_equal;
			}
			if (comp == "==" || comp == "=") {
				ret = cfg.compare_unequal;
			}
			if (comp == "!=") {
				ret = cfg.compare_equal;
			}
		}
		return ret;
	}
	
	
	
	
	
	
	
	//保底类型出的道具
	// result_type 0保底  1每个出1  2随机
	public static List<id_and_num> getIdAndNumsFromRollString (string data, int result_type = 0)
	{
		// Items are "(id*num@group#weight)" and "[group=chance,…]" lists chance per group. Example
		// "(101*2~4@1#3),(102*1@1#1),(103*5),[1=0.5]": type 0 gives only (103,5); type 1 gives
		// (101,2),(102,1),(103,5); type 2 gives (103,5) and, half the time, group 1's pick.
		List<id_and_num> ret = new List<id_and_num> ();
		// Spaces are removed, and the ")&(" and ")(" forms become "),(", so a single split on "),"
		// separates the entries.
		data = data.Replace (" ", string.Empty);
		data = data.Replace (")&(", "),(");
		data = data.Replace (")(", "),(");
		Dictionary<int,float> dict_group_pop = new Dictionary<int,float> ();
		
		Dictionary<int, List<roll_item>> dict_group_list = new Dictionary<int, List<roll_item>> ();
		
		Dictionary<int,float> dict_group_maxweight = new Dictionary<int, float> ();
		
		
		List<roll_item> roll_items = new List<roll_item> ();
		
		int prev_group = 10000;
		
		string[] all_items_str = data.Split (new string[]{ "),"}, System.StringSplitOptions.RemoveEmptyEntries);
		foreach (string item_strs in all_items_str) {
			string item_str = item_strs;
			if (item_str.StartsWith ("[")) {
				item_str = item_str.Replace ("[", string.Empty);
				item_str = item_str.Replace ("]", string.Empty);
				string[] group_pops = item_str.Split (',');
				foreach (string pops in group_pops) {
					string[] arr = pops.Split ('=');
					if (arr.Length == 2) {
						int group = 0;
						float pop = 1;
						int.TryParse (arr [0], out group);
						float.TryParse (arr [1], NumberStyles.Float, CultureInfo.InvariantCulture, out pop);
						// A group listed twice makes Dictionary.Add throw.
						dict_group_pop.Add (group, pop);
					}
				}
				continue;
			}
			
			
			
			item_str = item_str.Replace ("(", string.Empty);
			item_str = item_str.Replace (")", string.Empty);
			
			string last_operation = string.Empty;
			string item_id = string.Empty;
			string item_num = string.Empty;
			string item_group = string.Empty;
			string item_weight = string.Empty;
			// The most recent marker decides which field gets the following characters, so fields
			// can come in any order after the id.
			for (int i=0; i<item_str.Length; i++) {
				if (item_str [i].ToString () == "@" || item_str [i].ToString () == "*" || item_str [i].ToString () == "#") {
					last_operation = item_str [i].ToString ();
					continue;
				}
				if (last_operation == string.Empty) {
					item_id += item_str [i];
				}
				if (last_operation == "*") {
					item_num += item_str [i];
				}
				if (last_operation == "@") {
					item_group += item_str [i];
				}
				if (last_operation == "#") {
					item_weight += item_str [i];
				}
			}
			roll_item roll_item = new roll_item ();
			int.TryParse (item_id, out roll_item.id);
			if (EnumShort.getEnumFromShort (item_id) != -1) {
				roll_item.id = EnumShort.getEnumFromShort (item_id);
			}
			int.TryParse (item_group, out roll_item.group);
			if (item_group == string.Empty) {
				// Each item without a group gets a new number starting at 10001, so it forms a
				// group on its own.
				prev_group++;
				roll_item.group = prev_group;
			}
			if (item_weight != string.Empty) {
				float.TryParse (item_weight, NumberStyles.Float, CultureInfo.InvariantCulture, out roll_item.weight);
			}
			// "2~4" sets min 2 and max 4. A single number sets both, and a missing num leaves min
			// at its initial value.
			if (item_num.Contains ("~")) {
				string[] nums = item_num.Split ('~');
				if (nums.Length == 2) {
					int.TryParse (nums [0], out roll_item.min);
					int.TryParse (nums [1], out roll_item.max);
				}
			} else {
				if (item_num != string.Empty) {
					int.TryParse (item_num, out roll_item.min);
				}
				roll_item.max = roll_item.min;
			}
			
			
			//分组
			if (!dict_group_list.ContainsKey (roll_item.group)) {
				dict_group_list.Add (roll_item.group, new List<roll_item> ());
			}
			
			if (!dict_group_maxweight.ContainsKey (roll_item.group)) {
				dict_group_maxweight.Add (roll_item.group, 0);
			}
			
			dict_group_list [roll_item.group].Add (roll_item);
			dict_group_maxweight [roll_item.group] += roll_item.weight;
			roll_items.Add (roll_item);
		}
		
		
		//遍历每个组，从组中随机抽取一个结果
		foreach (int group in dict_group_list.Keys) {
			float pop = 1f;
			float cur = 0f;
			
			if (dict_group_pop.ContainsKey (group)) {
				pop = dict_group_pop [group];
			}
			
			// Type 0 skips any group with a chance below 1, and below also any group with more
			// than one item. Only certain single-item groups produce output.
			if (result_type == 0 && pop < 1f) {
				continue;
			}
			
			if (result_type == 2) {
				// With chance 0.5, the group rolls only when the draw is at most 0.5. A chance of
				// 1 always passes.
				cur = Random.Range (0f, 1f);
				if (cur > pop) {
					continue;
				}
			}
			List<roll_item> items = dict_group_list [group];
			
			if (result_type == 0 && items.Count > 1) {
				continue;
			}
			if (result_type == 2 && items.Count > 1) {
				// For a single-item group, cur keeps its chance roll, and that item is always
				// picked once the chance check has passed.
				cur = Random.Range (0f, dict_group_maxweight [group]);
			}
			
			float pos = 0f;
			
			foreach (roll_item item in items) {
				id_and_num retitem = new id_and_num ();
				// Weights accumulate. With weights 3 and 1, a draw in [0,3) picks the first item
				// and [3,4) picks the second.
				pos += item.weight;
				
				if (result_type == 2) {
					if (cur < pos || items.Count == 1) {
						retitem.id = item.id;
						// The int overload of Random.Range excludes its upper bound, so max + 1
						// makes max itself a possible amount.
						retitem.num = Random.Range (item.min, item.max + 1);
						ret.Add (retitem);
						break;
					}
				} else {
					// This branch adds every item in the group at its min amount; for type 0 that
					// is the single remaining item.
					retitem.id = item.id;
					retitem.num = item.min;
					ret.Add (retitem);
				}
				
			}
		}
		return ret;
	}
}
