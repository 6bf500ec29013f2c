using System;
using System.Collections.Generic;
using UnityEngine;
using Utility;

/// <summary>
/// A database of assets keyed by Id, and the loading of a database asset. A database is named
/// as the editor stores it ("Resources/Databases/", "ItemDatabase.asset"); it loads from the
/// Resources path under that ("Databases/ItemDatabase"), or from an asset bundle that holds it.
/// </summary>
public abstract class AbstractDatabase<T> : ScriptableDatabase where T : IDatabaseAsset
{
    [SerializeField]
    private List<T> _objects = new List<T>();

    public List<T> Objects
    {
        get { return _objects; }
    }

    public int Count
    {
        get { return _objects.Count; }
    }

    public T GetAtIndex(int index)
    {
        return _objects[index];
    }

    /// <summary>
    /// The first asset with this id, or null.
    /// </summary>
    public T GetById(int id)
    {
        foreach (T asset in _objects)
        {
            if (asset != null && asset.Id == id)
            {
                return asset;
            }
        }
        return default(T);
    }

    public T GetByName(string name)
    {
        foreach (T asset in _objects)
        {
            if (asset != null && asset.Name == name)
            {
                return asset;
            }
        }
        return default(T);
    }

    public bool Contains(T asset)
    {
        return _objects.Contains(asset);
    }

    public void Add(T asset)
    {
        _objects.Add(asset);
    }

    public void Remove(T asset)
    {
        _objects.Remove(asset);
    }

    public void Clear()
    {
        _objects.Clear();
    }

    /// <summary>
    /// One above the highest id held, so 1 for an empty database.
    /// </summary>
    public int GetNextId()
    {
        int id = 0;
        foreach (T asset in _objects)
        {
            if (asset != null && asset.Id > id)
            {
                id = asset.Id;
            }
        }
        return id + 1;
    }

    public virtual void Sort()
    {
        _objects.Sort((a, b) => a.Id.CompareTo(b.Id));
    }

    /// <summary>
    /// "Resources/Databases/" + "ItemDatabase.asset" gives "Databases/ItemDatabase".
    /// </summary>
    static string GetResourcePath(string dbPath, string dbName)
    {
        string path = dbPath + dbName;
        int idx = path.LastIndexOf("Resources/");
        if (idx >= 0)
        {
            path = path.Substring(idx + "Resources/".Length);
        }
        int dot = path.LastIndexOf('.');
        if (dot > path.LastIndexOf('/'))
        {
            path = path.Substring(0, dot);
        }
        return path;
    }

    /// <summary>
    /// Loads the database at once; null when the asset is missing.
    /// </summary>
    public static TDb GetDatabase<TDb>(string dbPath, string dbName) where TDb : ScriptableDatabase
    {
        return Resources.Load(GetResourcePath(dbPath, dbName), typeof(TDb)) as TDb;
    }

    /// <summary>
    /// Loads the database in a job; the complete callback gets it, and the returned op holds it
    /// once IsDone.
    /// </summary>
    public static AssetLoadOp LoadDatabaseAsync<TDb>(string dbPath, string dbName, EventHandler<AssetLoadProgressEventArgs> progressCallback, EventHandler<AssetLoadCompleteEventArgs> completeCallback) where TDb : ScriptableDatabase
    {
        return AssetManager.Instance.LoadAssetAsync(GetResourcePath(dbPath, dbName), typeof(TDb), progressCallback, completeCallback);
    }
}
