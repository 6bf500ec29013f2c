namespace WelriLix.Module.UI
{
    /// <summary>
    /// A UI scene (login, lobby): entered and left as the game state changes.
    /// </summary>
    public interface IScene
    {
        void OnEnter();
        void OnExit();
    }
}
