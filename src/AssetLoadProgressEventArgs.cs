/*
 * Per-frame progress data for an asset load. Progress can be changed after construction, so one
 * instance can be reused and updated each frame.
 */
using UnityEngine;

//资源加载进度
public class AssetLoadProgressEventArgs : System.EventArgs {

    private object _obj;
    private float _progress;

    public AssetLoadProgressEventArgs(object obj, float progress)
    {
        _obj = obj;
        _progress = progress;
    }

    public object Obj {
        get {
            return _obj;
        }
    }

    public float Progress{
        get {
            return _progress;
        }
        set {
            _progress = value;
        }
    }

}
