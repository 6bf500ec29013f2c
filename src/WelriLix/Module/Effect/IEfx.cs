namespace WelriLix.Module.Effect
{
    /// <summary>
    /// An effect that can be played from outside.
    /// </summary>
    public interface IEfx
    {
        void Play();
    }
}
