namespace WelriLix.Module.UI
{
    /// <summary>
    /// A widget showing a caption (UIBinder.onUpdateName).
    /// </summary>
    public interface IName
    {
        void SetName(string name);
    }
}
