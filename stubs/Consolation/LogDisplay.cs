// Stand-in for the Consolation plug-in: the on-screen log, reduced to its visibility flag.
namespace Consolation
{
    public static class LogDisplay
    {
        public static bool visible;
    }
}
