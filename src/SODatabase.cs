/// <summary>
/// A database whose entries are ScriptableObject assets of their own; AssetPath is the folder
/// the editor keeps them in.
/// </summary>
public class SODatabase<T> : AbstractDatabase<T> where T : SODatabaseAsset
{
    public virtual string AssetPath
    {
        get { return "Assets/Resources/"; }
    }
}
