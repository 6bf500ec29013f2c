/*
 * Parses command strings and resolves %name% placeholders for the automation handlers.
 * parseCommandBody and parseCommandArgs split text of the form Name(a,b) or Name a,b, and both
 * pass it through replaceString. replaceString looks up each placeholder with getString, which
 * tries system keys, random ranges and condition values before the static local_parameters table.
 * That table keeps its values across commands until reset clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameSystem;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using UnityEngine;

public class AutomationCommandHelper
{
    /// <summary>
    /// Shared by every command; setString writes it and getString reads it, keyed without the %
    /// signs.
    /// </summary>
    static Dictionary<String, String> local_parameters = new Dictionary<string, string>();

    //重置param
    public static void reset()
    {
        local_parameters.Clear();
    }

    //处理%foo%字符串
    public static string replaceString(string input)
    {
        string output = string.Empty;
        string param = string.Empty;
        bool checked_flag = false;

        foreach (var s in input)
        {
            if (checked_flag == false)
            {
                if (s == '%')
                {
                    checked_flag = true;
                    param = string.Empty;
                }
                else
                {
                    output += s;
                }
            }
            else
            {
                if (s == '%')
                {
                    checked_flag = false;
                    // Example: "id=%my_character_id%" becomes "id=" followed by the character id.
                    // An unmatched % drops everything after it, because param is only emitted at a
                    // closing %.
                    output += getString(param);
                }
                else
                {
                    param += s;
                }
            }
        }

        return output;
    }

    //添加一条local parameter，修改或添加
    public static void setString(string key, string value)
    {
        if (local_parameters.ContainsKey(key))
        {
            local_parameters[key] = value;
        }
        else
        {
            local_parameters.Add(key, value);
        }
    }

    //读取local parameter
    public static string getString(string key)
    {
        // A system key of the same name takes precedence over a stored parameter, and an unknown
        // key yields an empty string.
        key = key.Replace("%", string.Empty);
        
        string system_key = getSystemKey(key);

        if (system_key != string.Empty)
        {
            return system_key;
        }
        
        if (local_parameters.ContainsKey(key))
        {
            return local_parameters[key];
        }

        return string.Empty;
    }

    //读取一个int类型的local parameter
    public static int getInt(string key)
    {
        int result = 0;
        key = key.Replace("%", string.Empty);
        // TryParse leaves 0 when the looked-up text is empty or not a number, so a missing key
        // reads as 0.
        int.TryParse(getString(key), out result);
        return result;
    }

    //读取一个float类型的local parameter
    public static float getFloat(string key)
    {
        float result = 0;
        key = key.Replace("%", string.Empty);
        float.TryParse(getString(key), out result);
        return result;
    }

    //获取system key，包括player data，服务器协议返回数据
    public static string getSystemKey(string key)
    {
        key = key.Replace("%", string.Empty);

        if (key == "my_character_id")
        {
            return DataManager.my_character_id.ToString();
        }

        if (key == "my_guild_id")
        {
            return DataManager.my_guild_id.ToString();
        }

        if (key.StartsWith("rand_float["))
        {
            var temp = key.Replace("rand_float[", string.Empty);
            temp = temp.Replace("[", string.Empty);
            temp = temp.Replace("]", string.Empty);
            // Dash, comma and tilde all separate the bounds, so "rand_float[1-5]" becomes "1~5".
            // The text must split into exactly two parts, or the key falls through to the
            // condition lookup. An unparseable bound becomes 0, and Unity's float Range includes
            // both ends.
            temp = temp.Replace("-", "~");
            temp = temp.Replace(",", "~");
            var s = temp.Split(new char[] { '~' });
            if (s.Length == 2)
            {
                float s1 = 0;
                float s2 = 0;
                float.TryParse(s[0], out s1);
                float.TryParse(s[1], out s2);
                return (UnityEngine.Random.Range(s1, s2)).ToString();
            }
        }
        else if (key.StartsWith("rand["))
        {
            var temp = key.Replace("rand[", string.Empty);
            temp = temp.Replace("[", string.Empty);
            temp = temp.Replace("]", string.Empty);
            temp = temp.Replace("-", "~");
            temp = temp.Replace(",", "~");
            var s = temp.Split(new char[] { '~' });
            if (s.Length == 2)
            {
                int s1 = 0;
                int s2 = 0;
                int.TryParse(s[0], out s1);
                int.TryParse(s[1], out s2);
                // Unity's int Range excludes the upper bound, so "rand[1,6]" yields 1 to 5.
                return UnityEngine.Random.Range(s1, s2).ToString();
            }
        }

        // Any other key is tried as a condition: a positive result from getEnumFromShort selects
        // the value that DataGetHelper.GetConditionValue returns.
        if (key.getEnumFromShort() > 0)
        {
            return DataGetHelper.GetConditionValue(key.getEnumFromShort()).ToString();
        }

        return string.Empty;
    }

    //查找命令中是否有输出命令，有输出命令则储存到本地
    //"To %output_parameter%"
    public static bool setCommandOutput(string input)
    {
        string output_retult = string.Empty;

        // "To " must have text before it, since index 0 does not count. For "Set 5 To %hp%" the
        // text after it is "%hp%", which sets to_parameter to "hp". Without such a clause
        // to_parameter stays unchanged and the method returns false.
        if (input.LastIndexOf("To ") > 0)
        {
            output_retult = input.Substring(input.LastIndexOf("To ") + 3, input.Length - input.LastIndexOf("To ") - 3);
        }

        output_retult = output_retult.Replace("%", string.Empty);

        if (output_retult != string.Empty)
        {
            AutomationManager.Instance.to_parameter = output_retult;
        }

        return output_retult != string.Empty;
    }

    //处理基本的加减乘除运算，如果输入错误则返回输入
    public static string parseBasicMath(string input)
    {
        input = input.Replace(" ", string.Empty);
        int action = 0;

        if (input.Contains("+"))
        {
            action = 1;
        }

        // The checks run in the order + - * /, so the last operator present wins. For example,
        // "10/4" gives action 4 and, once the operators become commas, "10,4".
        if (input.Contains("-"))
        {
            action = 2;
        }

        if (input.Contains("*"))
        {
            action = 3;
        }

        if (input.Contains("/"))
        {
            action = 4;
        }

        input = input.Replace("+", ",");
        input = input.Replace("-", ",");
        input = input.Replace("*", ",");
        input = input.Replace("/", ",");

        var nums = input.getFloatListFromString();

        if (nums.Count == 2)
        {
            if (action == 1)
            {
                return (nums[0] + nums[1]).ToString();
            }

            if (action == 2)
            {
                return (nums[0] - nums[1]).ToString();
            }

            if (action == 3)
            {
                return (nums[0] * nums[1]).ToString();
            }

            if (action == 4)
            {
                if (nums[1] != 0)
                {
                    return (nums[0] / nums[1]).ToString();
                }
            }
        }

        // With no operator, a count other than two numbers, or a zero divisor, the result is the
        // input with spaces removed and operators turned into commas, not the original text.
        return input;
    }

    //解析出命令函数名称 CommandName(arg1,arg2)
    public static string parseCommandBody(string input)
    {
        var command_body = input;

        input = input.Trim();

        // Because the test is IndexOf > 0, a bracket or space at position 0 is not a separator.
        // "Click(Main,Ok)" gives "Click" and "Wait 2" gives "Wait".
        if (input.IndexOf('(') > 0)
        {
            command_body = input.Substring(0, input.IndexOf('('));
        }
        else if (input.IndexOf(' ') > 0)
        {
            command_body = input.Substring(0, input.IndexOf(' '));
        }

        command_body = command_body.Replace(" ", string.Empty);
        // Placeholders are resolved after spaces are stripped, so a substituted value can bring
        // spaces back into the name; AutomationCommandUIClick parses such a name again.
        command_body = replaceString(command_body);

        return command_body;
    }

    //储存命令函数所有参数 CommandName(arg1,arg2)
    public static List<string> parseCommandArgs(string input)
    {
        string command_args = string.Empty;

        input = input.Trim();

        if (input.IndexOf('(') > 0 && input.IndexOf(')') > 0)
        {
            // The substring starts at "(" and stops before ")", so "Click(Main,Ok)" yields
            // "(Main,Ok". Anything after ")", including a To clause, is ignored.
            command_args = input.Substring(input.IndexOf('('), input.IndexOf(')') - input.IndexOf('('));
        }
        else if (input.IndexOf(' ') > 0)
        {
            if (input.LastIndexOf("To ") > 0)
            {
                // In the space form the arguments run from the first space up to the last "To ",
                // so "Set 1+2 To %n%" yields " 1+2 ".
                command_args = input.Substring(input.IndexOf(' '),
                    input.LastIndexOf("To ") - input.IndexOf(' '));
            }
            else
            {
                command_args = input.Substring(input.IndexOf(' '),
                    input.Length - input.IndexOf(' '));
            }
        }

        command_args = replaceString(command_args);
        command_args = command_args.Replace(" ", string.Empty);
        command_args = command_args.Replace("(", string.Empty);
        command_args = command_args.Replace(")", string.Empty);

        return command_args.getStringListFromString();
    }
}
