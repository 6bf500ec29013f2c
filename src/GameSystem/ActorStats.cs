
namespace GameSystem
{
    /// <summary>
    /// Members after None count up implicitly, so inserting one renumbers every later stat in
    /// stored data.
    /// </summary>
    public enum ActorStatType
    {
        None = 0,

        /// <summary>
        /// Main Attribute, 体魄, 血量
        /// </summary>
        Health,

        /// <summary>
        /// Main Attribute, 神力, 魔法值
        /// </summary>
        Mana,

        /// <summary>
        /// Main Attribute, 加成攻击
        /// </summary>
        Strength,

        /// <summary>
        /// Main Attribute, 加成暴击率与max(暴击伤害, 破格攻击伤害)
        /// </summary>
        Agility,

        /// <summary>
        /// Main Attribute, 加成防御与忍耐力
        /// </summary>
        Endurance,

        /// <summary>
        /// Main Attribute, 智慧, 加成命中与意志力
        /// </summary>
        Intellegence,

        /// <summary>
        /// Secondary Attribute, 表现为攻击, 由strength得来
        /// </summary>
        AttackPower,

        /// <summary>
        /// Secondary Attribute, 表现为技力, 由intellegence得来，只影响治疗
        /// </summary>
        SpellPower,

        /// <summary>
        ///  Secondary Attribute, 表现为防御力, 由endurance得来, 只为显示
        /// </summary>
        ArmorClass,

        /// <summary>
        /// Secondary Attribute, 表现为魔法防御力, 由endurance得来，只为显示
        /// </summary>
        MagicalDefense,

        /// <summary>
        /// Secondary Attribute, 表现为暴击率, 由agility得来
        /// </summary>
        CriticalRate,

        /// <summary>
        /// Secondary Attribute, 表现为命中率, 由intellegence得来
        /// </summary>
        HitRate,

        /// <summary>
        /// Secondary Attribute, 表现为闪避几率
        /// </summary>
        DodgeRate,

        /// <summary>
        /// Secondary Attribute, 表现为格挡几率
        /// </summary>
        BlockRate,

        /// <summary>
        /// Secondary Attribute, 表现为格挡值（伤害减免）
        /// </summary>
        BlockValue,

        /// <summary>
        /// Secondary Attribute, 表现为破格几率
        /// </summary>
        ParryRate,

        /// <summary>
        /// Secondary Attribute, 表现为移动速度, 与人物的移动速度等绑定
        /// </summary>
        MoveSpeed,

        /// <summary>
        /// Secondary Attribute, 表现为视野范围
        /// </summary>
        SightRange,

        /// <summary>
        /// Secondary Attribute, 表现为战士伤害减免
        /// </summary>
        DamageReduce,

        /// <summary>
        /// Secondary Attribute, 表现为暴击伤害
        /// </summary>
        CriticalHitPower,

        /// <summary>
        /// Secondary Attribute, 表现为命中力
        /// </summary>
        HitPower,

        /// <summary>
        /// Secondary Attribute, 表现为闪避力
        /// </summary>
        DodgePower,

        /// <summary>
        /// Secondary Attribute, 表现为破格攻击伤害
        /// </summary>
        ParryPower,

        /// <summary>
        /// Secondary Attribute,表现为攻击速度
        /// </summary>
        AttackSpeed,

        /// <summary>
        /// Secondary Attribute, 表现为DPS
        /// </summary>
        DamagePerSecond,

        /// <summary>
        /// Secondary Attribute, 表现为沉着镇定
        /// </summary>
        ToughnessPower,

        /// <summary>
        /// Secondary Attribute, 表现为法师伤害减免
        /// </summary>
        MagicalDamageReduce,

        /// <summary>
        /// Secondary Attribute
        /// </summary>
        LevelParam,

        /// <summary>
        /// Secondary Attribute, 表现为抗爆击几率, 由toughness得来, toughness只影响抗暴
        /// </summary>
        AntiCriticalRate,

        /// <summary>
        /// Secondary Attribute
        /// </summary>
        Shield,

        /// <summary>
        /// Secondary Attribute, 表现为重生等级
        /// </summary>
        RebirthLevel,

        /// <summary>
        /// Tertiary Attribute, 表现为技能击中力
        /// </summary>
        SkillHitPower,

        /// <summary>
        /// Tertiary Attribute, 表现为技能命中
        /// </summary>
        SkillHitRate,

        /// <summary>
        /// Tertiary Attribute, 表现为抵抗力, 由endurance得来
        /// </summary>
        ResistencePower,

        /// <summary>
        /// Tertiary Attribute, 表现为抵抗几率
        /// </summary>
        ResistenceRate,

        /// <summary>
        /// Tertiary Attribute
        /// </summary>
        AttackSpeedPower,

        /// <summary>
        /// Tertiary Attribute, 表现为暴击伤害加成
        /// </summary>
        CriticalDamage,

        /// <summary>
        /// Max is the count sentinel used to size per-stat arrays; keep it last.
        /// </summary>
        Max,

        DummyStatType = None,
    }

    /// <summary>
    /// Ratio follows the max and current values and has no explicit number, so order matters.
    /// </summary>
    public enum ActorStatValueType
    {
        None,

        /// <summary>
        /// 最大值
        /// </summary>
        MaxValue,

        /// <summary>
        /// 当前值
        /// </summary>
        CurrentValue,

        /// <summary>
        /// 比率
        /// </summary>
        Ratio,
    }

    /// <summary>
    /// Implicit numbering, so Player is 1 and Monster is 2.
    /// </summary>
    public enum Alignment
    {
        None = 0,
        Player,
        Monster,
    }

    public enum BattleActionType
    {
        None = 0,
        /// <summary>
        /// Values are implicit, so adding a member before SkillResult changes its number.
        /// </summary>
        CastSkill, // cast skill

        AddBuff,
        RemoveBuff,

        SkillResult

    }
    public enum CharacterType
    {
        None = 0,
        Player,
        Monster,
        Pet,
        Friend
    }
}
