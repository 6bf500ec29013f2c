/*
 * A mutable pair of values; both public fields may be changed after construction.
 */
namespace WelriLix.Util
{
    public class Pair<T, U>
    {
        public T first;
        public U second;

        public Pair(T first, U second)
        {
            this.first = first;
            this.second = second;
        }
    }
}
