/*
 * Scroll directions for UIScrollFixed: U turns on horizontal scrolling, V vertical, None neither.
 */
namespace WelriLix.Module.UI
{
    public enum UIScrollViewDir
    {
        None = 0,
        U,
        V,
    }
}
