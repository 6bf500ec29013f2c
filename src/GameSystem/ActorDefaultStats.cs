
/*
 * Stats collection that adds no configuration beyond its base class.
 */
namespace GameSystem
{
    public class ActorDefaultStats : ActorStatsCollection
    {
        public ActorDefaultStats() { }

        public override void ConfigurateStats()
        {
            base.ConfigurateStats();
        }
    }
}
