/*
 * Declares gameplay enums for damage links, character models, classes and states, boss checks,
 * comparisons, stage objectives, conversation and cutscene states, and game event triggers. Each
 * enum starts at None = 0.
 */
namespace GameSystem
{
    public enum DamageLinkType
    { 
        None = 0, 
        Stats = 1,
        Damage = 2,
    }

    public enum CharacterModelType
    {
        None = 0,
        Default = 1,
        Dress,
        Buff,
        Debug
    }

    public enum CharacterClassType
    {
        None = 0,
        Warrior = 1,
        Mage = 2,
        Assassin = 3,
        /// <summary>
        /// Invalid aliases None, so both names stand for 0 and cannot be told apart by value.
        /// </summary>
        Invalid = None
    }

    public enum CheckFightBoss
    {
        None = 0,
        Boss = 1,
        Normal = 2,
        /// <summary>
        /// Any holds 3, which equals Boss | Normal bitwise. The enum is not marked as flags,
        /// though.
        /// </summary>
        Any = 3
    }

    public enum CompareType
    {
        /// <summary>
        /// No values are explicit, so Equal is 1 through Max at 7. Inserting a member shifts every
        /// later value.
        /// </summary>
        None,
        Equal, // ==
        Greater, // >
        EqualOrGreater, // >=
        Less, // <
        EqualOrLess, // <=
        Min,
        Max
    }

    public enum CharacterStateType
    {
        None = 0,
        Stun = 1,
        Invincible = 2,
        Taunt = 3,
        Silence = 4,
        ImmuneControl = 5,
        MindContorl = 6,
    }

    public enum EStageObjectiveType
    {
        None = 0,
        KillMonster = 1
    }

    #region ConversationSystem
    public enum ConversationState
    {
        None = 0,
        Idle = 1,
        Performing = 2,
    }

    public enum CutSceneStateType
    {
        None = 0,
        Begin = 1,
        Conversation = 2,
        End = 3
    }


    /// <summary>
    /// Describe all possible game event trigger that affect game logic
    /// </summary>
    public enum GameEventTriggerType
    {
        /// <summary>
        /// Triggers carry explicit values from 1 to 16, so adding a trigger needs a new number
        /// rather than an insertion.
        /// </summary>
        None = 0,
        BattleStartTrigger = 1,
        CharacterAttackTrigger = 2,
        CharacterDamagedTrigger = 3,
        CharacterDieTrigger = 4,
        CharacterKillTrigger = 5,
        CharacterTalkTrigger = 6,
        EnemyTalkTrigger = 7,
        FriendTalkTrigger = 8,
        GameStartTrigger = 9,
        LevelCompleteTrigger = 10,
        BossFightStartTrigger = 11,
        BossFightChallengeTrigger = 12,
        CharacterCastSkillTrigger = 13,
        EnemyCastSkillTrigger = 14,
        FriendCastSkillTrigger = 15,
        FriendDieTrigger = 16,
    }
    #endregion
}
