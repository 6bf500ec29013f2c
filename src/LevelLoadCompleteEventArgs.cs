/// <summary>
/// The level LevelLoader has finished loading.
/// </summary>
public class LevelLoadCompleteEventArgs : System.EventArgs
{
    public LevelLoadCompleteEventArgs(string levelName)
    {
        LevelName = levelName;
    }

    public string LevelName { get; private set; }
}
