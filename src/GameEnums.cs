/*
 * Declares global game enums used across systems: shop, inventory, quest, stage, friend, social
 * and language kinds, FMOD sound event ids, log category and level, stat and skill scaling modes,
 * and a delegate type for protocol callbacks. Most members have explicit integer values, so their
 * numbers stay fixed when members are added or reordered. In most of these enums the zero value is
 * None, so a default-initialized field reads as None. The FMOD and BGM type enums have no None
 * member.
 */
using System.Collections.Generic;
using System.Text;

public enum ObjectiveType
{
    None = 0
}
#region FMOD Enums

public enum UniversalFmodEventEnum
{
    UNIVERSAL_FMODEVENT_FOOT_STEP = 600101,
    UNIVERSAL_FMODEVENT_HIT = 600201,
    UNIVERSAL_FMODEVENT_MONSTER_DEAD = 600301,
    UNIVERSAL_FMODEVENT_GOLD_EFFECT = 600302,
    UNIVERSAL_FMODEVENT_DIAMOND_EFFECT = 600303
}

public enum MainTownAMBFmodEventEnum
{
    MAINTOWN_AMB_FMODEVENT_BIRD = 600401,
    MAINTOWN_AMB_FMODEVENT_SMITH = 600402,
    MAINTOWN_AMB_FMODEVENT_CAVE = 600403,
    MAINTOWN_AMB_FMODEVENT_CHURCHBELL = 600404,
    MAINTOWN_AMB_FMODEVENT_WATERFALL = 600405,
    MAINTOWN_AMB_FMODEVENT_WATERWHEEL = 600406,
    MAINTOWN_AMB_FMODEVENT_WIND = 600407,
    MAINTOWN_AMB_FMODEVENT_WINDDESERT = 600408
}

/// <summary>
/// Background music events, looked up in sound_config like the other FMOD enums.
/// </summary>
public enum BGMFmodEventEnum
{
    BGM_FMODEVENT_LAUNCH = 800101,
    BGM_FMODEVENT_BATTLE_DEFAULT = 800102,
    BGM_FMODEVENT_BOSS = 800103,
    BGM_FMODEVENT_WIN = 800104,
    BGM_FMODEVENT_PVP = 800105,
    BGM_FMODEVENT_GAMEOVER = 800106
}

/// <summary>
/// Which music bus AudioManager.SwitchBGMType fades in: battle or main town.
/// </summary>
public enum BGMTypeEnum
{
    /// <summary>
    /// No values are given, so BATTLE_BGM is 0 and MAINTOWN_BGM is 1. An uninitialized BGMTypeEnum
    /// field therefore reads as BATTLE_BGM.
    /// </summary>
    BATTLE_BGM,
    MAINTOWN_BGM
}

/// <summary>
/// Ids are set explicitly and do not run in ascending order: 900022 follows 910005. Code must not
/// assume the members are sorted by value.
/// </summary>
public enum UIFmodEventEnum
{
    UI_FMODEVENT_TOUCH = 700101,
    UI_FMODEVENT_DEF_FAIL = 700104,
    UI_FMODEVENT_REWARD = 700301,
    UI_FMODEVENT_ARENA_REWARD = 700302,
    UI_FMODEVENT_PET_STAR_UP = 700402,
    UI_FMODEVENT_FEED_PET = 900003,
    UI_FMODEVENT_TASK_REWARD = 900007,
    UI_FMODEVENT_SKILL_LEVEL_UP = 910004,
    UI_FMODEVENT_EQUIP_LEVEL_UP = 910005,
    UI_FMODEVENT_BUY_VIP = 900022,
    UI_FMODEVENT_SUIT_BUY = 910006,
    UI_FMODEVENT_EQUIP_BUY = 910007,
    UI_FMODEVENT_EQUIP_CHANGE = 910008,
    UI_FMODEVENT_BAG_BUY = 910009,
    UI_FMODEVENT_MARKET_BUY = 910010,
    UI_FMODEVENT_GUILD_SHOP_BUY = 910011,
    UI_FMODEVENT_GUILD_PRAY = 910012,

    UI_FMODEVENT_HELLO = 910013,
    UI_FMODEVENT_RECEIVE_GIFT = 910014,
    UI_FMODEVENT_EQUIP_JEWEL = 910015,
    UI_FMODEVENT_SEND_GIFT = 910016
}

public enum GameLogCatergoryType
{
    None = 0,
    Battle = 1,
    Conversation = 2
}

/// <summary>
/// Values rise with severity, so a numeric test such as level &gt;= Warning matches both Warning
/// and Error.
/// </summary>
public enum GameLogLevel
{
    None = 0,
    Normal = 1,
    Warning = 2,
    Error = 3
}

#endregion
public enum ShopType
{
    None = 0,
    Market = 1,
    Diamond = 2,
    Gold = 3,
    Treasure = 4,
    VIP = 5,
    Fashion = 6,
    Melting = 7,
    JiFeng = 8,
    /// <summary>
    /// INVALID shares the value 0 with None. When two members share a value, ToString may return
    /// either name, so compare values rather than names.
    /// </summary>
    INVALID = None
}

public enum SlotBaseType
{
    None = 0,
    Equipment = 1,
    Jewel = 2,
    Skin = 3,
    Pet = 4,
    Skill = 5,
    Character = 6
}

public enum SkillCollectionType
{
    None = 0,
    SkillBag = 1,
    SkillRuneBag = 2,
    PVESkillBag = 3,
    PVPSkillBag = 4
}

public enum SkillLevelScalerType
{
    None = 0,
    /// <summary>
    /// Only None has an explicit value, so Ratio is 1 and Data is 2.
    /// </summary>
    Ratio,
    /// <summary>
    /// Get Direct Data from DB
    /// </summary>
    Data
}

/// <summary>
/// one attribute's value is value_type mutiple by scale
/// </summary>
public enum StatLevelScalerType
{
    None = 0,

    // attr multiple
    Multiple = 1,

    // value = database_value * (1 + scale) ^ level
    Power = 2,

    // value = data_base
    Database = 3,
}

public enum MailType
{
    None = 0,
    Normal = 1,
    System = 2
}

public enum InventoryType
{
    None = 0,
    CommonBag = 1,
    EquipmentBag = 2,
    JewelBag = 3,
    AvatarBag = 4,
    TempBag = 5,
    DressBag = 6
}

public enum OperatorType
{
    None = 0,
    Equal = 1,
    Greater = 2,
    GreaterEqual = 3,
    Less = 4,
    LessEqual = 5
}

public enum PVPModeType
{
    None = 0,
    Solo = 1,
    Team = 2,
}

public enum PVPResultType
{
    None = 0,
    P1Win = 1,
    P2Win = 2,
    Draw = 3,

}


public enum QuestStateType
{
    None = 0,
    Locked = 1,
    Open = 2,
    Completed = 3
}

public enum QuestType
{
    None = 0,
    Daily = 1,
    Achievement = 2,
    Skill = 3,
    Rune = 4,
    Shop = 5,
    Evolve = 6,
    Other = 7
}

public enum StatisticType
{
    None = 0,
    MonsterKilled = 1,
    GoldGain = 2,
    StageProgress = 3,
    /// <summary>
    /// QuickBattle jumps from 3 to an explicit 302, so the values are not contiguous. The enum
    /// cannot serve directly as an array index.
    /// </summary>
    QuickBattle = 302
}

public enum StageType
{
    None = 0,
    Template = 1,
    SingleplayStage = 2,
    ArenaStage = 3,
    DevilSpace = 4,
    SkyTower = 5,
    RobStage = 6,
    GuildRaidStage = 7,
    GuildWarStage = 8,
}

public enum FriendType
{
    None = 0,
    GameFriend = 1,
    BlockFriend = 2,
    BattleFriend = 3,
    SpreadFriend = 4
}

public enum HelpPointType
{
    None = 0,
    Top = 1,
    Bottom = 2,
    Weapon = 3,
    Bone = 4,
    Center = 5,
    /// <summary>
    /// Max holds 6, one past Center. It is declared like any other member.
    /// </summary>
    Max = 6
}

public enum LanguageType
{
    None = 0,
    CHS = 1,
    ENG = 2,
    JPN = 3
}
/// <summary>
/// Every parameter has a default, so the delegate can be invoked with no arguments. That passes
/// empty strings, error code 0 and a null parameters dictionary, so a handler must allow for null.
/// The meaning of the bool result is left to each handler.
/// </summary>
public delegate bool ProtocolCallbackDelegate(string data = "", int error_code = 0, string protocol_name = "",
                                              Dictionary<string, string> parameters = null);

public enum SocialType
{
    None = 0,
    Guest = 1,
    Wechat = 2,
    QQ = 3,
    Weibo = 4,
    Facebook = 5
}
