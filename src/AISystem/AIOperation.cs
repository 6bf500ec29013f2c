namespace AISystem
{
    public enum AIDecisionType
    {
        None = 0,
        SeeEnemy, // can see target
        TargetInCastRange, // target in skill cast range
    }

    public enum AIActionType
    {
        None = 0,
        ActiveController,
        CastSkill,
        Goto,
        Wait,
        LookAt,
    }

    public enum AIMemoryType
    {
        None = 0,
        Enemies,
        Friends,
        Target,
        WayPoint,
        SampledPoint
    }

    /// <summary>
    /// Action timings start at 10 and custom ones at 10000, so state timings can grow without
    /// colliding.
    /// </summary>
    public enum AITiming
    {
        None = 0,
        EnterState,
        ExitState,
        UpdateState,

        ActionBegin = 10,
        ActionUpdate = 11,
        ActionEnd = 12,

        // custom
        Custom = 10000
    }

    /// <summary>
    /// 为保证视觉的全面，同时要方便读取可视化格式，这里的所有条件判定都是加法处理，所以不会去给出Any或None的选项
    /// 得分机制则是从小到大，从默认->可信->肯定，提供了fixed score， sum score，以及section score三种类型
    ///
    /// Ps： Action真正的执行是所有的子action只执行得分最高的
    /// </summary>
    public enum UAIQualifierType
    {
        None = 0,
        /// <summary>
        /// 【默认行动】
        /// </summary>
        DefaultAction,
        /// <summary>
        /// 【肯定】
        /// 如果 -> 是 AllOrNothing或者DefaultAction 可以看做“AND” : 必须所有的Scorer和Selector的项都满足才能进
        /// </summary>
        AllOrNothing,
        
        /// <summary>
        /// 【肯定】
        /// 定级 : 如果Scorer和Selector都满足，那这个动作会被赋予预设的得分，肯定可以进去
        /// </summary>
        FixedScore,

        /// <summary>
        /// 【安全】
        /// 累加 : 数值积累管理，部分满足条件，但还是进入被执行动作队列
        /// </summary>
        SumOfChildren,
        /// <summary>
        /// 【安全】
        /// 累加上阙值
        /// </summary>
        SumWhileAboveThreshold,

    }

    public enum UAISelectorType
    {
        /// <summary>
        /// Selectors pick the child to run, either by first score, highest score or activity.
        /// </summary>
        None = 0,
        FirstScore, // 比较第一个数值
        HighScore, // 比较最高分数
        /// <summary>
        /// 比较活跃性
        /// </summary>
        ActiveAI,
    }

    public enum UAIScorerType
    {
        None = 0,
        HasEnemies,
        HasEnemiesInRange,
        HasTarget,
        HealthBelowThreshold
    }

    public enum UAIActionType
    { 
        None = 0,

        LookForEnemies,
        SelectTargetToCast,
        CastSkillToTarget,
        MoveToBestPosition,
        MoveToTarget,
    }
}
