/*
 * Read-only progress value that is reported each frame while the asset manager initializes.
 */
using UnityEngine;

//初始化进度
public class AssetManagerInitProgressEventArgs : System.EventArgs {

    private float _progress;

    public AssetManagerInitProgressEventArgs(float progress)
    {
        _progress = progress;
    }

    public float Progress {
        get { 
            return _progress; 
        }
    }
}
