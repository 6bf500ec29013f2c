/*
 * Event data that reports whether asset-manager initialization ended with a loaded manifest;
 * Success is fixed at construction.
 */
using UnityEngine;

public class AssetManagerInitCompleteEventArgs : System.EventArgs {

    private bool _success;

    public AssetManagerInitCompleteEventArgs(bool success)
    {
        Success = success;
    }

    public bool Success {
        get {
            return _success;
        }
        private set {
            _success = value;
        }
    }
}
