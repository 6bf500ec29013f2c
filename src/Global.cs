/// <summary>
/// Serializable data records: error codes with descriptions, a message key with Chinese, English
/// and Japanese strings, id/number pairs, float ranges, comparison conditions and roll item and
/// group settings; field initializers give defaults to each new instance.
/// </summary>
[System.Serializable]
public class error_code
{
    public int code;
    public string desc = string.Empty;
}

[System.Serializable]
public class message_str
{
    public int id;
    public string str_key = string.Empty;
    public string str_ch = string.Empty;
    public string str_en = string.Empty;
    public string str_jp = string.Empty;
}

[System.Serializable]
public class id_and_num
{
    public int id;
    public int num;
}

[System.Serializable]
public class id_and_float
{
    public int id;
    public float value;
}

[System.Serializable]
public class float_range
{
    public float min;
    /// <summary>
    /// A new range therefore spans 0 to 9999 until min or max is set.
    /// </summary>
    public float max = 9999;
}

[System.Serializable]
public class id_and_range
{
    public int id;
    public float_range range = new float_range();
}

[System.Serializable]
public class condition
{
    public int id;
    public float value;
    public string left_str = string.Empty;
    /// <summary>
    /// New conditions compare with "&gt;=", join with "&amp;" and have priority 1 until set
    /// otherwise.
    /// </summary>
    public string compare = ">=";
    public string left_operation = "&";
    public int operation_priority = 1;
}

[System.Serializable]
public class roll_item
{
    public int id;
    public int min = 1;
    public int max = 1;
    /// <summary>
    /// New roll items give a count of 1 to 1, group 10000 and weight 1.
    /// </summary>
    public int group = 10000;
    public float weight = 1;
}

[System.Serializable]
public class roll_group
{
    public int group = 1;
    public float rate = 1;
}
