/// <summary>
/// This is not game mode, but animator state.
/// As Animator state use string as input, 
/// this class is customized to carry those string arguments.
/// </summary>
public class GameModeEventArgs : System.EventArgs
{
	/// <summary>
	/// constructor
	/// </summary>
	/// <param name="name">The string state name going to enter.</param>
	public GameModeEventArgs(string name)
	{
		// Name is set only here; the private setter keeps it fixed for the event's lifetime.
		Name = name;
	}

	private string _name;

	/// <summary>
	/// Gets or sets the name of the animator state going to execute.
	/// </summary>
	/// <value>The name.</value>
	public string Name {
		get { return _name; }
		private set { _name = value; }
	}
}
