/// <summary>
/// Outcome of a battle; sent to the server as its number.
/// </summary>
public enum BattleResultType
{
    None = 0,
    Win = 1,
    Lose = 2,
    Draw = 3,
}
