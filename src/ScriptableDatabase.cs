using UnityEngine;

/// <summary>
/// A data table kept as a ScriptableObject asset under Resources/Databases; the common type of
/// every database, whatever it holds.
/// </summary>
public abstract class ScriptableDatabase : ScriptableObject
{
}
