namespace WelriLix.Util
{
    /// <summary>
    /// A module that can go back to its starting state (on leaving the lobby).
    /// </summary>
    public interface IRestart
    {
        void OnReset();
    }
}
