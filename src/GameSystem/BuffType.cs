namespace GameSystem
{
    /// <summary>
    /// Ids of the system buffs the interface looks for on the player: the quick battle buff
    /// (battle_setting.quick_battle_buff).
    /// </summary>
    public static class BuffType
    {
        public const int BUFF_FAST_TOAL = 22;
    }
}
