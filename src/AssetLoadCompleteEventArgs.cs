/*
 * Event data that carries one loaded object, possibly null, to asset-load completion handlers.
 */
using UnityEngine;

public class AssetLoadCompleteEventArgs : System.EventArgs {

    private object _obj;

    public AssetLoadCompleteEventArgs(object obj)
    {
        Obj = obj;
    }

    public object Obj {
        get {
            return _obj;
        }
        set {
            _obj = value;
        }
    }

}
