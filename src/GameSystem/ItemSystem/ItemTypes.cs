/*
 * Enumerates item quality tiers and item kinds; Invalid shares zero with None, so the two compare
 * equal.
 */
namespace GameSystem.ItemSystem
{
	public enum ItemQualityType
	{
		None,
		White,
		Green,
		Blue,
		Purple,
		Orange,
		Red,
		Invalid = None
	}

	public enum ItemType
	{
		None,
		Equipment,
		Jewel,
		Avatar,
		Currency,
		PetPiece,
		PetCard,
		Recipe,
		Dress
	}
}
