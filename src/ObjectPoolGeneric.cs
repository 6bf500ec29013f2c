using System;
using System.Collections.Generic;

/// <summary>
/// Pool of plain objects. An object made by the pool comes back to it when it raises Disposing
/// (from its Recycle); GetObjectFromPool hands out a returned one before making a new one, and
/// runs SetupObject with the given arguments either way.
/// </summary>
public class ObjectPool<T> where T : IObjectPoolMethods, new()
{
    private static ObjectPool<T> _instance;

    private Stack<T> _pool = new Stack<T>();

    public static ObjectPool<T> Instance {
        get {
            if (_instance == null) {
                _instance = new ObjectPool<T>();
            }
            return _instance;
        }
    }

    public static ObjectPool<T> GetInstance() {
        return Instance;
    }

    public T GetObjectFromPool(params object[] setupParameters) {
        T obj;
        if (_pool.Count > 0) {
            obj = _pool.Pop();
        } else {
            obj = new T();
            // Subscribed once, when made; the subscription stays through every reuse.
            obj.Disposing += OnDisposing;
        }
        obj.SetupObject(setupParameters);
        return obj;
    }

    private void OnDisposing(object sender, EventArgs e) {
        T obj = (T)sender;
        // A second Recycle of an idle object must not put it in the pool twice.
        if (!_pool.Contains(obj)) {
            _pool.Push(obj);
        }
    }
}
