/// <summary>
/// EventArgs subclass carrying no data; raising it conveys only the event itself.
/// </summary>
public class GameOverEventArgs : System.EventArgs
{
    public GameOverEventArgs() { 
    }

}
