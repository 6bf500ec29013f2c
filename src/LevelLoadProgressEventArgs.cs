/// <summary>
/// Progress (0..1) of the level LevelLoader is loading.
/// </summary>
public class LevelLoadProgressEventArgs : System.EventArgs
{
    public LevelLoadProgressEventArgs(string levelName, float progress)
    {
        LevelName = levelName;
        Progress = progress;
    }

    public string LevelName { get; private set; }

    public float Progress { get; private set; }
}
