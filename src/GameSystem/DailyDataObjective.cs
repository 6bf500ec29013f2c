/*
 * Declares DailyDataObjective as a CommonObjective subclass that adds no members of its own.
 */
namespace GameSystem
{
    public class DailyDataObjective : CommonObjective
    {
    }
}
