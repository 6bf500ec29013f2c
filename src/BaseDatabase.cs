/// <summary>
/// A database of plain serialized assets (BaseDatabaseAsset), held inside the database asset.
/// </summary>
public class BaseDatabase<T> : AbstractDatabase<T> where T : BaseDatabaseAsset
{
}
