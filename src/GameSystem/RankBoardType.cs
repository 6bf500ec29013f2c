namespace GameSystem
{
    /// <summary>
    /// The leaderboard_type of GetTopLeaderBoard/GetMyLeaderBoard: 1 is the characters' board.
    /// </summary>
    public enum RankBoardType
    {
        Character = 1,
    }
}
