namespace GameSystem
{
    /// <summary>
    /// 进化任务集
    /// </summary>
    public class EvolveQuests : QuestCollection
    {
    }
}
