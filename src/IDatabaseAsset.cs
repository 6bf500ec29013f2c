/// <summary>
/// Minimal contract for a record identified by an integer id and a name.
/// </summary>
public interface IDatabaseAsset
{
    int Id { get; set; }
    string Name { get; set; }
}
