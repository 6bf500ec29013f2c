/// <summary>
/// Empty base class shared by every console command class in these files.
/// </summary>
public class GameCommand
{
    public GameCommand()
    {

    }
}
