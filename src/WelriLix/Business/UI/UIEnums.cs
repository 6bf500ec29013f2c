namespace WelriLix.Business.UI
{
    /// <summary>
    /// activity_config.type_enum: the layout an activity is shown with.
    /// </summary>
    public enum ActivityUIType
    {
        ActivityUIType0 = 0,
        ActivityUIType1 = 1,
        ActivityUIType2 = 2,
        ActivityUIType3 = 3,
        ActivityUIType4 = 4,
        ActivityUIType5 = 5,
        ActivityUIType6 = 6,
        ActivityUIType7 = 7,
    }

    /// <summary>
    /// guild_member_info.place: the rank in the guild, higher ranks have higher values (1 = member, 5 = deputy as
    /// ENUM_GUILD_PLACE_DEPUTY, 10 = leader, as UIFeatureGuild.GetPosition names them).
    /// </summary>
    public enum GuildPlaceType
    {
        Normal = 1,
        ViceLeader = 5,
        Leader = 10,
    }

    // The system_unlock_config ids below are not named anywhere in this code; their ids are left
    // apart from the numbered ones the code uses, so an unknown one finds no entry (no lock shown).

    public static class UI_UNLOCK
    {
        public const int EQUIP_JEWEL = 9001;
        public const int PORPERTY_SPLIT = 9002;
        public const int STARARRAY = 9003;
        public const int STRENGTHEN1 = 9004;
        public const int TEQ_ABILITY = 9005;
        public const int TEQ_RE_BIRTH = 9006;
    }

    public static class Unlock
    {
        public const int Add = 9011;
        public const int Attribute = 9012;
        public const int Guild = 9013;
        public const int GuildInstance = 9014;
        public const int GuildPraying = 9015;
        public const int Pet = 9016;
        public const int ProductionCenter = 9017;
    }

    public enum SwitchType
    {
        Switch_Setting = 9021,
        Switch_Gift = 9022,
        Switch_Activit = 9023,
    }

    /// <summary>
    /// The tips_type ids read back to the server (Protocol_character.TipsRead) for these red dots;
    /// not named in this code, so kept apart from the numbered ones it uses.
    /// </summary>
    public enum TipsReadType
    {
        EmailSys = 9101,
        Email = 9102,
        UnionShopEnergy = 9103,
        UnionFundProgress = 9104,
        Union = 9105,
        PlayerHead = 9106,
    }

    /// <summary>
    /// The chapter cloud states: 1..n the chapters in order, Replay the replayed one.
    /// </summary>
    public enum UIStoryStateType
    {
        Replay = 0,
    }

    /// <summary>
    /// Condition ids (ENUM_CONDITION values) the guild and pet screens read by these names.
    /// </summary>
    public enum ConditionType
    {
        ENUM_CONDITION_TYPE_GUILD_RAID_COUNT = ENUM_CONDITION.ENUM_CONDITION_DAILY_GUILD_STAGE,
        ENUM_CONDITION_TYPE_GUILD_RAID_FARM_COUNT = ENUM_CONDITION.ENUM_CONDITION_DAILY_FARM_BOSS,
    }

    public static class ConditionKind
    {
        public const int adventure_count_today = (int)ENUM_CONDITION.ENUM_CONDITION_DAILY_PET_ADVENTURE;
    }

    public enum EnumConditionIndex
    {
        GUILD_ATTACK_ENTER = ENUM_CONDITION.ENUM_CONDITION_DAILY_GUILD_STAGE,
    }

    /// <summary>
    /// task_config.type of the pet (newbie help) tasks.
    /// </summary>
    public enum TaskTypeDefine
    {
        TaskType_PET = 10,
    }

    /// <summary>
    /// TipsManager tips types read back by the jewel slot ("32_part_slot": a slot can be made).
    /// </summary>
    public enum TipsTypeEnum
    {
        SLOT_CRUST_STONE = 32,
    }

    /// <summary>
    /// The red dot widgets UIFeatureNew marks on the guild member list.
    /// </summary>
    public enum NewFeatureType
    {
        GuildMemberRefresh = UIHandler.Objs_GuildInfo_MemberMain.Img_new,
    }
}
