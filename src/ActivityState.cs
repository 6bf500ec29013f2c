/// <summary>
/// State of an activity; nothing sets one yet.
/// </summary>
public enum ActivityState
{
}
