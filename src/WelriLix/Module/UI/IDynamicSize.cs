namespace WelriLix.Module.UI
{
    /// <summary>
    /// Marks a widget whose size follows its content.
    /// </summary>
    public interface IDynamicSize
    {
    }
}
