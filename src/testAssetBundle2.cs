/*
 * Start clears the cache, starts asset manager initialization and subscribes to two notification
 * keys: one carries download progress as a float and one carries completion as a bool. When
 * initialization completes, a fixed list of bundle names goes to the asset manager for download.
 * Progress is written into the debug text, and completion starts an async scene load from a
 * bundle. A coroutine here also shows a download loop that broadcasts those same keys.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using WelriLix.Util.Notify;
using Utility;
using AssetBundles;

public class testAssetBundle2 :UnityEngine.MonoBehaviour
{
    public Text debug_info;
    public GameObject debug_cube;
    // Use this for initialization
	
    void Start()
    {
        // Clearing the cache makes every bundle be fetched again instead of being read from an
        // earlier session.
        Caching.CleanCache();
        AssetBundleManager.SetSourceAssetBundleDirectory("");
        Debug.Log(AssetBundleManager.BaseDownloadingURL);
        AssetManager.Instance.InitAssetBundle(null, onsuccess);
        NotifyMgr.AddListener<bool>("DownLoadAssetBundleFromServer_Complete", LoadAssetAndSetDebugCube);
        NotifyMgr.AddListener<float>("DownLoadAssetBundleFromServer_Progress", setprogress);
    }
	
	// Update is called once per frame
    void Update()
    {
		
    }

    private void onsuccess(object sender, AssetManagerInitCompleteEventArgs args)
    {
        string[] assetbundle = new[]{
            "scene-bundle",
            "variants/myassets.hd",
            "variants/variant-scene",
            "tanks-scene-bundle",
            "tanks-albedo.desert-hd",
                "tanks-albedo.normal-hd",
                "banner.english",
                "cube-bundle",
                "material-bundle"
                    };
        AssetManager.Instance.DownloadAssetBundle(assetbundle, false);
    }

    protected IEnumerator DownloadAssetBundle(string[] names)
   {
       
        var total = names.Length;
        var complete=0;
        foreach (var name in names)
        {
            WWW bundle = WWW.LoadFromCacheOrDownload(AssetBundles.AssetBundleManager.BaseDownloadingURL + name, AssetBundles.AssetBundleManager.m_AssetBundleManifest.GetAssetBundleHash(name),0);
            yield return null;
            while (!bundle.isDone)
            {
                yield return null;

                // Progress is the number of finished bundles plus the fraction of the current one,
                // divided by the total. With 4 bundles, 2 done and the third at 0.5, this gives
                // 2.5 / 4 = 0.625.
                NotifyMgr.Broadcast<float>("DownLoadAssetBundleFromServer_Progress", (complete + bundle.progress) / total);
            }
            // The first failed bundle ends the whole loop with a false completion, so later names
            // are never fetched.
            if (!string.IsNullOrEmpty(bundle.error))
            {
                Debug.Log(DataParserHelper.getMessage(4964) + name);
                NotifyMgr.Broadcast("DownLoadAssetBundleFromServer_Complete", false);
                yield break;
            }
            complete++;
            if (bundle.assetBundle != null)
            {
                bundle.assetBundle.Unload(true);
            }
            if (bundle.assetBundle)
                bundle.assetBundle.Unload(true);
        }

        NotifyMgr.Broadcast("DownLoadAssetBundleFromServer_Complete", true);
    }

    void setprogress(float progress)
    {
        debug_info.text = progress.ToString();
    }

    void LoadAssetAndSetDebugCube(bool ok)
    {
        // This runs for either completion result. A null operation means nothing was started, so
        // no coroutine is begun.
        AssetBundles.AssetBundleLoadOperation op =  AssetBundleManager.LoadLevelAsync("scene-bundle", "TestScene", true);
        if (op == null)
        {
            return;
        }
        StartCoroutine(op);
    }

    void _LoadAssetAndSetDebugCube(string assetBundleName, string assetName)
    {
        UnityEngine.Material material = Utility.AssetManager.Instance.LoadAssetFromLocalAssetBundle(assetBundleName, assetName, false) as UnityEngine.Material;
        MeshRenderer renderer = debug_cube.GetComponent<MeshRenderer>();
        renderer.material = material;
    }
}
