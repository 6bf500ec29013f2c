/*
 * A serializable database entry holding an id and a name in private serialized fields behind
 * public properties. CopyFrom copies both values and is virtual, so a subclass can override it to
 * copy its own fields as well.
 */
using System;
using UnityEngine;

/// <summary>
/// One entry of a BaseDatabase.
/// </summary>
[Serializable]
public class BaseDatabaseAsset : IDatabaseAsset
{
    [SerializeField]
    private int _id;
    [SerializeField]
    private string _name;

    public BaseDatabaseAsset()
    {
    }

    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public virtual void CopyFrom(BaseDatabaseAsset asset)
    {
        Id = asset.Id;
        Name = asset.Name;
    }
}
