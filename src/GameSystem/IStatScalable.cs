/*
 * Contract for a stat with a settable StatLevelScaler and a ScaleStat call per level.
 */
namespace GameSystem
{
    public interface IStatScalable
    {
        StatLevelScaler LevelScaler { get; set; }

        void ScaleStat(int level);
    }
}
