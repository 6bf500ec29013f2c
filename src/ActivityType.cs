/// <summary>
/// Kind of an activity, as activity_config.type_enum holds it.
/// </summary>
public enum ActivityType
{
    Normal,
    UIPage,
    Web,
}
