/*
 * Declares an empty shop collection class with no members or behaviour.
 */
namespace GameSystem
{
    public class ShopCollection
    {
    }
}
