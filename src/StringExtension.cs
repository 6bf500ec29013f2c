/*
 * Wraps DataParserHelper and EnumShort so strings parse by extension call; each method only
 * forwards its string and returns that helper's result.
 */
using System.Collections.Generic;

/// <summary>
/// The design-data parsers written as string methods ("1,3~5".getIntListFromString()).
/// </summary>
public static class StringExtension
{
	public static List<int> getIntListFromString (this string data)
	{
		return DataParserHelper.getIntListFromString (data);
	}

	public static List<string> getStringListFromString (this string data)
	{
		return DataParserHelper.getStringListFromString (data);
	}

	public static List<float> getFloatListFromString (this string data)
	{
		return DataParserHelper.getFloatListFromString (data);
	}

	/// <summary>
	/// The int comes from EnumShort.getEnumFromShort, which decides what each string maps to.
	/// </summary>
	public static int getEnumFromShort (this string str)
	{
		return EnumShort.getEnumFromShort (str);
	}
}
