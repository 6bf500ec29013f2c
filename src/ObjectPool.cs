/*
 * Keeps pools of reusable GameObject instances keyed by prefab name, in a static dictionary shared
 * by every caller, with all instances parented under one PoolRoot object. Callers get an instance
 * through GetPooledObject. It first drops entries whose objects were destroyed, then creates a
 * pool on first use (from a prefab or from an asset loaded by path), reuses an inactive entry, or
 * instantiates a new one when AutoGrow is on. ReturnObjectToPool, immediately or after a delay,
 * deactivates the matching entry so it can be handed out again. ClearAll destroys everything and
 * empties the dictionary.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using Utility;
using Utility.JobSystem;

/// <summary>
/// 对象池管理器
/// </summary>
public class ObjectPool
{
    //对象池其实数量
    private static int defaultPoolSize = 1;
    /// <summary>
    /// When true and a pool has no inactive entry, the Get methods instantiate one more object and
    /// add it to the pool; when false they return null instead.
    /// </summary>
    public static bool AutoGrow = true;

    /// <summary>
    /// Maps a pool key to its entries; CreatePool(GameObject) uses prefab.name as key, while the
    /// string lookups use Path.GetFileName of the asset path, so "Effects/Fire" is looked up as
    /// "Fire".
    /// </summary>
    private static Dictionary<string, List<PooledObject>> _objectPools;
    private static GameObject _poolRoot;

    public ObjectPool() {

    }

    /// <summary>
    /// 池
    /// </summary>
    public static Dictionary<string, List<PooledObject>> ObjectPools {
        get {
            if (_objectPools == null) {
                _objectPools = new Dictionary<string, List<PooledObject>>();
            }
            return _objectPools;
        }
    }

    /// <summary>
    /// 池root对象
    /// </summary>
    public static GameObject PoolRoot {
        get {
            if (_poolRoot == null) {
                // An existing scene object tagged PoolRoot is reused before one is created;
                // Unity's null check treats a destroyed root as missing, so a new root is found or
                // made after it is destroyed.
                _poolRoot = GameObject.FindGameObjectWithTag("PoolRoot");
                if (_poolRoot == null) {
                    _poolRoot = new GameObject();
                    _poolRoot.name = "PoolRoot";
                    // Assigning the tag needs PoolRoot to exist in the project's tag list,
                    // otherwise Unity throws.
                    _poolRoot.tag = "PoolRoot";
                }
            }
            return _poolRoot;
        }
    }

    static public GameObject GetPooledObject(GameObject prefab) {
        // Uses defaultPoolSize (1) as the number of prefilled instances if a pool has to be
        // created.
        return GetPooledObject(prefab, defaultPoolSize);
    }


    static public GameObject GetPooledObject(string objectName) {
        return GetPooledObject(objectName, defaultPoolSize);
    }

    static public GameObject GetPooledObject(string objectName, int createPoolSize) {
        GameDebug.BeginSample("GetPooledObject " + objectName);
        GameObject go = null;

        // Purging destroyed entries first keeps the search below from handing out, or calling
        // Active on, a destroyed object.
        CleanObjects();

        // Pools are keyed by file name only, so assets with the same file name in different
        // folders share one pool.
        string n = Path.GetFileName(objectName);
        if (n != null && ObjectPools.ContainsKey(n)) {
            List<PooledObject> pools = ObjectPools[n];
            for (int i = 0; i < pools.Count; i++)
            {
                PooledObject p = pools[i];
                // The first inactive entry wins; Active(true) marks it as handed out and activates
                // its GameObject.
                if (!p.IsActive) {
                    p.Active (true);
                    go = p.Obj;
                    break;
                }
            }
            if (go == null && AutoGrow) {
                // Growth loads the asset again by its full path, and the new entry stores that
                // full path as Name, while entries made by CreatePool store the prefab name.
                GameObject prefab = LoadObject(objectName);
                GameObject obj = GameObject.Instantiate(prefab);
                obj.transform.SetParent(PoolRoot.transform);

                PooledObject p = new PooledObject();
                p.Name = objectName;
                p.Obj = obj;
                p.Active(true);

                pools.Add(p);
                go = obj;
            }
        } else if (CreatePool(objectName, createPoolSize) && n != null && ObjectPools.ContainsKey(n)) {
            // The recursive call finds the pool just made and takes its first inactive entry, or
            // grows it when createPoolSize was 0.
            go = GetPooledObject(objectName);
        }
        GameDebug.EndSample();
        return go;
    }

    static public GameObject GetPooledObject(GameObject prefab, int createPoolSize) {
        // A null prefab returns before BeginSample, so no EndSample is owed.
        if (prefab == null) {
            return null;
        }

        GameDebug.BeginSample("GetPooledObject " + prefab.name + " size: " + createPoolSize);

        GameObject go = null;
        string prefabName = prefab.name;

        CleanObjects();

        // On first use the pool is built from the prefab and then served through the string
        // overload, which finds it because Path.GetFileName leaves a plain name like "Fire"
        // unchanged.
        if (!ObjectPools.ContainsKey(prefabName) && CreatePool(prefab, createPoolSize)) {
            go = GetPooledObject(prefabName);
        }

        // Reached when the pool already existed or the string overload returned nothing; indexing
        // ObjectPools[prefabName] relies on CreatePool having added that key.
        if (go == null) {
            List<PooledObject> pools = ObjectPools[prefabName];
            for (int i = 0; i < pools.Count; i++)
            {
                PooledObject p = pools[i];
                if (!p.IsActive) {
                    p.Active(true);
                    go = p.Obj;
                    break;
                }
            }
            if (go == null && AutoGrow) {
                // Unlike the string overload, growth here instantiates the given prefab directly,
                // with no asset load.
                GameObject obj = GameObject.Instantiate(prefab);
                obj.transform.SetParent(PoolRoot.transform);

                PooledObject p = new PooledObject();
                p.Name = prefabName;
                p.Obj = obj;
                p.Active(true);

                pools.Add(p);
                go = obj;
            }
        }
        GameDebug.EndSample();
        return go;
    }

    //
    // return a gameObject to the correct pool
    //
    static public void ReturnObjectToPool(GameObject obj) {
        if (obj == null) {
            return;
        }
        GameDebug.BeginSample("ReturnObjectToPool");

        // Unity names instances "Name(Clone)", so "Fire(Clone)" maps back to the pool key "Fire".
        string objName = obj.name.Replace("(Clone)", string.Empty);

        PooledObject PoolableObject = null;

        // An object whose name matches a key but is not in that key's list is left untouched.
        if (ObjectPools.ContainsKey(objName)) {
            for (int i = 0; i < ObjectPools[objName].Count; i++)
            {
                if (ObjectPools[objName][i].Obj == obj) {
                    PoolableObject = ObjectPools[objName][i];
                    break;
                }
            }
            if (PoolableObject != null) {
                // Active(false) deactivates the object and raises OnReturnToPool before it is
                // moved back under PoolRoot.
                PoolableObject.Active(false);
                obj.transform.SetParent(PoolRoot.transform);
            }
        } else {
            // Object has been cloned, need to search more aggressively

            bool found = false;
            // Every entry of every pool is compared by reference; an object found nowhere stays
            // active and keeps its parent.
            foreach (List<PooledObject> p in ObjectPools.Values) {
                for (var i = 0; i < p.Count; i++)
                {
                    PoolableObject = p[i];
                    if (PoolableObject.Obj == obj) {
                        PoolableObject.Active(false);
                        obj.transform.SetParent(PoolRoot.transform);
                        found = true;
                        break;
                    }
                    if (found) {
                        break;
                    }
                }
            }
        }
        GameDebug.EndSample();
    }

    static public void ReturnObjectToPool(GameObject obj, float delay) {
        // Job.Make runs the coroutine below, so the object is returned after delay seconds of
        // scaled game time, as measured by WaitForSeconds.
        Job.Make(ReturnObjectToPoolJob(obj, delay));
    }

    // yield a delay and then return a gameObject to the correct pool
    static IEnumerator ReturnObjectToPoolJob(GameObject obj, float delay) {
        yield return new WaitForSeconds(delay);
        ReturnObjectToPool(obj);
    }

    // create a pool from a GameObject instance
    static public bool CreatePool(GameObject prefab, int count) {
        // Makes count inactive instances under PoolRoot; a count of 0 gives an empty pool that the
        // Get methods fill through AutoGrow.
        List<PooledObject> list = new List<PooledObject>();

        // prepopulate pool
        for (int i = 0; i < count; ++i) {
            GameObject obj = GameObject.Instantiate(prefab);
            obj.transform.SetParent(PoolRoot.transform);

            PooledObject p = new PooledObject();
            p.Name = prefab.name;
            p.Obj = obj;
            p.Active(false);
            list.Add(p);
            obj.SetActive(false);
        }
        string name = prefab.name;
        // If the name is already a key, the existing list is kept, the new instances join no pool,
        // and the method still returns true.
        if (!ObjectPools.ContainsKey(name)) {
            ObjectPools.Add(name, list);
        } else {
            Debug.LogError("ObjectPools contains prefab name " + name);
        }
        return true;
    }

    // create a pool from an asset, then create the GameObject
    static public bool CreatePool(string objectName, int count) {
        GameObject prefab = LoadObject(objectName);
        if (prefab == null) {
            Debug.LogError("Object load failed! " + objectName);
            // A failed load falls back to a Resources prefab named DummyObject; false is returned
            // only when that load fails too.
            prefab = Resources.Load("DummyObject") as GameObject;
        }

        if (prefab == null) {
            return false;
        }

        return CreatePool(prefab, count);
    }

    static private GameObject LoadObject(string objectName) {
        string keyName = string.Empty;
        keyName += objectName;

        // The result is cast with as, so an asset that is not a GameObject yields null.
        GameObject obj = Utility.AssetManager.Instance.LoadAsset(keyName, typeof(GameObject), true) as GameObject;

        return obj;
    }

    static private void CleanObjects() {
        foreach (List<PooledObject> list in ObjectPools.Values) {
            int i = 0;
            // i advances only when an entry is kept, because Remove shifts later entries down into
            // slot i; Unity's overloaded null check also catches destroyed objects.
            while (i < list.Count) {
                PooledObject p = list[i];
                GameObject go = p.Obj;
                if (go == null) {
                    list.Remove(p);
                } else {
                    i++;
                }
            }
        }
    }

    static public void ClearAll() {
        foreach (List<PooledObject> list in ObjectPools.Values) {
            int i = 0;
            // Entries are removed from index 0 until the list is empty, and live objects are
            // destroyed; Unity applies Destroy at the end of the frame.
            while (i < list.Count) {
                PooledObject p = list[i];
                GameObject go = p.Obj;
                list.Remove(p);
                if (go != null) {
                    GameObject.Destroy(go);
                }
            }
        }
        // PoolRoot itself is kept; only the dictionary is emptied, so the next Get or Preload
        // builds fresh pools.
        ObjectPools.Clear();
    }

    static public void Preload(GameObject prefab, int poolSize = 1) {
        string name = prefab.name;
        // Only a missing pool is created; an existing pool keeps its size even if poolSize is
        // larger.
        if (ObjectPools.ContainsKey(name)) {
            return;
        }
        ObjectPool.CreatePool(prefab, poolSize);
    }

    static public void Preload(string assetName, int poolSize = 1) {
        // Checks the file-name key, matching how GetPooledObject(string) looks pools up.
        string name = Path.GetFileName(assetName);
        if (ObjectPools.ContainsKey(name)) {
            return;
        }
        ObjectPool.CreatePool(assetName, poolSize);
    }
}

/// <summary>
/// 池子对象实例
/// </summary>
public class PooledObject {
    private string _name;
    private bool _isActive;
    private GameObject _obj;

    public PooledObject() {

    }
    public string Name {
        get { return _name; }
        set { _name = value; }
    }

    /// <summary>
    /// Set through Active so it stays in step with the GameObject's active state.
    /// </summary>
    public bool IsActive {
        get { return _isActive; }
        set { _isActive = value; }
    }

    public GameObject Obj {
        get { return _obj; }
        set { _obj = value; }
    }

    /// <summary>
    /// 启用/关闭一个池子里实例
    /// </summary>
    /// <param name="flag"></param>
    public void Active(bool flag) {
        GameDebug.BeginSample("PooledObject.Active " + flag.ToString());
        IsActive = flag;
        // Obj must be set before Active is called.
        Obj.SetActive(flag);
        // Only deactivation raises OnReturnToPool, with null event args; handing an object out
        // raises nothing.
        if (!flag && OnReturnToPool != null) {
            OnReturnToPool(this, null);
        }
        GameDebug.EndSample();
    }

    public event EventHandler OnReturnToPool;
}
