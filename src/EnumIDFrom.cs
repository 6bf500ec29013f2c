/// <summary>
/// Where a range of prototype ids starts: a pet's pieces are the item 390000 + pet id (the
/// generic pieces of a rarity sit at 391000 + rarity).
/// </summary>
public enum EnumIDFrom
{
    EnumIDFrom_Condition = 390000,
}
