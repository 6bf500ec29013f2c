
/// <summary>
/// A lazily created singleton with no other members; its instance is made on first access.
/// </summary>
public class GameToServerHandler
{
    static GameToServerHandler _instance;
    public static GameToServerHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameToServerHandler();
            }
            return _instance;
        }
    }
}
