/*
 * When the animator enters this state, bundle initialisation is requested from AssetManager, and
 * its completion callback decides what to download. Each bundle in the manifest is checked against
 * Unity's cache, and its size is looked up in the patch config. If any bundle is uncached, the
 * player confirms or declines a download in a dialog. Every path ends in
 * GameEntrance.DownloadAssetBundle: at once, on cancel, or from DownloadAssetBundleDone after a
 * download broadcasts completion.
 */
using Utility;
using UnityEngine;

using WelriLix.Module.UI;
using AssetBundles;

public class GEStateDownloadAssetBundle :AnimationBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);

        AssetManager.Instance.InitAssetBundle(null, Callback);
    }

    /// <summary>
    /// 下载资源包过程回调函数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void Callback(object sender, AssetManagerInitCompleteEventArgs args)
    {
        // Registered only after init completes, so completion and progress broadcasts under these
        // names reach DownloadAssetBundleDone and LogProgress.
        WelriLix.Util.Notify.NotifyMgr.AddListener<bool>("DownLoadAssetBundleFromServer_Complete", DownloadAssetBundleDone);
        WelriLix.Util.Notify.NotifyMgr.AddListener<float>("DownLoadAssetBundleFromServer_Progress", LogProgress);

		if(AssetBundles.AssetBundleManager.m_AssetBundleManifest != null)
		{
			// 获取全部的AB包的名称，通过服务器需要更新的HASH Code判断本地文件中的AssetBundles文件
			string[] bundlenames = AssetBundles.AssetBundleManager.GetAllBundleName();
			// 是否需要更新资源包
			bool needUpdateBundle = false;
			// Sums the size of every bundle with a matching config hash, cached or not; for
			// example, sizes 1.5 and 2.25 give 3.75.
			float totalBundleSize = 0;
			foreach(string bundleName in bundlenames)
			{
				Hash128 hash = AssetBundles.AssetBundleManager.m_AssetBundleManifest.GetAssetBundleHash(bundleName);
				Debug.LogFormat("{0}: [{1}]", bundleName, hash.ToString());

				// The cache key is the base URL plus the bundle name, checked against the manifest
				// hash, and a single miss flags the whole set for update.
				bool cached = Caching.IsVersionCached(AssetBundles.AssetBundleManager.BaseDownloadingURL + bundleName, hash);
				if(!cached)
				{
					needUpdateBundle = true;
				}

				// 累加需要下载的文件大小
				foreach(var configItem in PrototypeStorage.Instance.dict_patch_config)
				{
					// The first config entry whose hash string matches wins, and bundles with no
					// match add nothing.
					if(configItem.Value.hash_code == hash.ToString())
					{
						totalBundleSize += configItem.Value.pack_size;
						break;
					}
				}
			}

			if(needUpdateBundle)
			{
				string size = totalBundleSize.ToString("#.##");
				// Message 4962 is shown with its %num% token replaced by the formatted total size.
				string text = DataParserHelper.getMessage(4962);
				WelriLix.Module.UI.UIHub.instance.LoadCheckDialog_Notify(
					text.Replace("%num%", size.ToString()), new System.Collections.Generic.Dictionary<UIEnum_CheckDlgBtnType, string>() {
					{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
					{UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}
				}, btn => { 
					if(btn == UIEnum_CheckDlgBtnType.Confirm)
					{
						AssetManager.Instance.DownloadAssetBundle(bundlenames, true);
					}
					else
					{
						GameEntrance.Instance.DownloadAssetBundle();
					}
				});
			}
			else
			{
				// All bundles are cached here, so an empty manifest skips straight to GameEntrance
				// and anything else downloads with false.
				if(bundlenames.Length == 0)
				{
					GameEntrance.Instance.DownloadAssetBundle();
				}
				else
				{
					AssetManager.Instance.DownloadAssetBundle(bundlenames, false);
				}
			}
		}
		else
		{
			GameEntrance.Instance.DownloadAssetBundle();
		}
    }

    /// <summary>
    /// 资源包下载完毕
    /// </summary>
    /// <param name="ok"></param>
    private void DownloadAssetBundleDone(bool ok)
    {
        if (ok)
        {
            AssetManager.Instance.CreateDependencyRelationship();
            GameEntrance.Instance.DownloadAssetBundle();
        }
        else
        {
            GameEntrance.Instance.DownloadAssetBundle();
        }
    }

    /// <summary>
    /// 资源包下载进度
    /// </summary>
    /// <param name="progress"></param>
    private void LogProgress(float progress)
    {
        Debug.LogFormat("DownloadAssetBundle progress:[{0}]", progress.ToString());
    }
}
