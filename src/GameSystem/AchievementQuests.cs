namespace GameSystem
{
    /// <summary>
    /// 成就任务集
    /// </summary>
    public class AchievementQuests : QuestCollection
    {
    }
}
