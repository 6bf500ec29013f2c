/*
 * Enumerates jewel kinds, with None as the zero default and four gems numbered one to four.
 */
namespace GameSystem.ItemSystem
{
	public enum JewelType
	{
		None,
		Ruby,
		Topaz,
		Emerald,
		Sapphire
	}
}
