using System.Collections.Generic;

/// <summary>
/// Extension-call forms of the DataParserHelper and EnumShort parsers used by the automation commands.
/// </summary>
public static class DataParserExtension
{
    public static List<int> getIntListFromString(this string data)
    {
        return DataParserHelper.getIntListFromString(data);
    }

    public static List<string> getStringListFromString(this string data)
    {
        return DataParserHelper.getStringListFromString(data);
    }

    public static List<float> getFloatListFromString(this string data)
    {
        return DataParserHelper.getFloatListFromString(data);
    }

    public static int getEnumFromShort(this string str)
    {
        return EnumShort.getEnumFromShort(str);
    }
}
