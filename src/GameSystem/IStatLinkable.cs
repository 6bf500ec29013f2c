/*
 * Contract for a stat exposing StatLinkerValue and adding, clearing and updating ActorStatLinker
 * objects.
 */
namespace GameSystem
{
    public interface IStatLinkable
    {
        float StatLinkerValue { get; }

        void AddLinker(ActorStatLinker linker);

        void ClearLinkers();

        void UpdateLinkers();

    }
}
