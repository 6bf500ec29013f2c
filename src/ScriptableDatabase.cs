using UnityEngine;

/// <summary>
/// A data table kept as a ScriptableObject asset under Resources/Databases; the common type of
/// every database, whatever it holds.
/// </summary>
public abstract class ScriptableDatabase : ScriptableObject
{
    /// <summary>
    /// Rebuilds the entries from the prototype tables; each database that has a table overrides it.
    /// </summary>
    public virtual void UpdateByPrototype()
    {
    }
}
