using UnityEngine;

/// <summary>
/// One entry of an SODatabase, an asset of its own; its Name is the asset's name.
/// </summary>
public class SODatabaseAsset : ScriptableObject, IDatabaseAsset
{
    [SerializeField]
    private int _id;

    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
}
