/*
 * A mutable three-value holder: a class with public fields, so every reference sees reassigned
 * items.
 */
namespace WelriLix.Util
{
    public class Tuple<T, U, W>
    {
        public T item1;
        public U item2;
        public W item3;

        public Tuple(T item1, U item2, W item3)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
        }
    }
}
