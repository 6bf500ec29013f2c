/*
 * Two kinds of cost, numbered in declaration order: Currency is 0 and Item is 1.
 */
namespace GameSystem
{
    public enum CostType
    {
        Currency,
        Item,
    }
}
