namespace GameSystem
{
    /// <summary>
    /// Implicit numbering, unlike StageType, so the two cannot be cast into each other.
    /// </summary>
    public enum GameModeType
    {
        None = 0,
        Singleplay,
        PVPArena,
        DevilSpace,
        SkyTower,
        PVPRob,
        ChallengeBoss,
        GuildRaid,
        AnyGameMode
    }

    public enum GameModeJobType
    {
        None = 0,
        GameEndJob = 1,
        InitLevelJob = 2,
        LevelCompleteShowJob = 3,
        LevelStartJob = 4,
        FightBossShowJob = 5,
        EndBattleFinishJob = 6,
    }

    public enum CoolDownType
    {
        None = 0,
        Common = 1,
        NormalAttack = 2,
        Skill = 3,
        /// <summary>
        /// Gaps at 20 and 100 group buff and conversation cooldowns apart from combat ones.
        /// </summary>
        SkillSlot = 4,  //this is for ui usage
        SkillBehaviour = 5,

        Buff = 20,

        Conversation = 100,
        ConversationGroup = 101,

    }

    public enum CoolDownPerformType
    { 
        None = 0,
        CountDown, // default countdown for any cooldown type
        /// <summary>
        /// NextBattle does not expire on time, so a timer check alone never clears it.
        /// </summary>
        NextBattle, // specify that a cd should last until next battle occur
        Constant
    }

    /// <summary>
    /// These ids must match currency ids held elsewhere; do not renumber.
    /// </summary>
    public enum CurrencyType
    {
        None = 0,
        Gold = 1,
        Diamond = 2,
        Melting = 3, // 熔炼石
        SpreadPoint = 4, // 传单币
        FriendCoin = 5, // 友谊币
        ArenaCoin = 6, // 决斗币
        Relationship = 7, // 友情点
        GuildCoin = 8
    }
}
