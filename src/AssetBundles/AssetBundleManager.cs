/*
 * Downloads asset bundles over WWW from BaseDownloadingURL and keeps the loaded ones by name in
 * static dictionaries. Initialize creates a manager object that persists across scenes and starts
 * the download of the platform's manifest bundle first. Other bundles are fetched by the
 * manifest's hashes, so the manifest must be set before LoadAssetAsync or LoadLevelAsync. Each
 * frame, Update moves finished downloads into the loaded map or the error map, then calls every
 * pending operation and drops those whose Update returns false; operations read their bundle
 * through GetLoadedAssetBundle.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssetBundles
{
	/// <summary>
	/// Downloads asset bundles from BaseDownloadingURL and keeps the loaded ones; its Update drives
	/// the downloads and the load operations handed out.
	/// </summary>
	public class AssetBundleManager : MonoBehaviour
	{
		public static string BaseDownloadingURL = string.Empty;
		/// <summary>
		/// LoadAssetBundle reads bundle hashes from this, so it must be set before any bundle other
		/// than the manifest is requested.
		/// </summary>
		public static AssetBundleManifest m_AssetBundleManifest = null;
		public static Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();

		static Dictionary<string, WWW> m_DownloadingWWWs = new Dictionary<string, WWW>();
		static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();
		static List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();

		public static AssetBundleManifest AssetBundleManifestObject
		{
			set { m_AssetBundleManifest = value; }
		}

		public static void SetSourceAssetBundleURL(string absolutePath)
		{
			// No separator is inserted before the platform name, so absolutePath must end with
			// one; on Android, ".../bundles/" becomes ".../bundles/Android/".
			BaseDownloadingURL = absolutePath + Utility.GetPlatformName() + "/";
		}

		public static void SetSourceAssetBundleDirectory(string relativePath)
		{
			// relativePath likewise needs its own trailing slash.
			BaseDownloadingURL = "file://" + Application.persistentDataPath + "/" + relativePath + Utility.GetPlatformName() + "/";
		}

		/// <summary>
		/// Starts the download of the manifest bundle; the operation is done when the manifest is
		/// in or the download failed.
		/// </summary>
		public static AssetBundleLoadManifestOperation Initialize()
		{
			GameObject go = new GameObject("AssetBundleManager", typeof(AssetBundleManager));
			// The manager's Update drives every download and operation, so its object must survive
			// scene loads.
			DontDestroyOnLoad(go);

			// The manifest bundle has the same name as the platform folder.
			string manifestBundleName = Utility.GetPlatformName();
			LoadAssetBundle(manifestBundleName, true);
			AssetBundleLoadManifestOperation operation = new AssetBundleLoadManifestOperation(manifestBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
			m_InProgressOperations.Add(operation);
			return operation;
		}

		public static string[] GetAllBundleName()
		{
			return m_AssetBundleManifest.GetAllAssetBundles();
		}

		/// <summary>
		/// Null while the bundle is not loaded; error holds the download error if there was one.
		/// </summary>
		public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
		{
			// A recorded error takes priority, even when a loaded bundle exists under the same
			// name.
			if (m_DownloadingErrors.TryGetValue(assetBundleName, out error))
			{
				return null;
			}
			LoadedAssetBundle bundle = null;
			m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
			return bundle;
		}

		public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type)
		{
			LoadAssetBundle(assetBundleName, false);
			AssetBundleLoadAssetOperation operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
			m_InProgressOperations.Add(operation);
			return operation;
		}

		public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
		{
			LoadAssetBundle(assetBundleName, false);
			AssetBundleLoadOperation operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
			m_InProgressOperations.Add(operation);
			return operation;
		}

		static void LoadAssetBundle(string assetBundleName, bool isLoadingAssetBundleManifest)
		{
			LoadedAssetBundle bundle = null;
			if (m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle))
			{
				// For a bundle that is already loaded, only the reference count goes up.
				bundle.m_ReferencedCount++;
				return;
			}
			// A request for a bundle that is still downloading starts no second download and adds
			// no reference.
			if (m_DownloadingWWWs.ContainsKey(assetBundleName))
			{
				return;
			}
			string url = BaseDownloadingURL + assetBundleName;
			WWW download = null;
			if (isLoadingAssetBundleManifest)
			{
				// The manifest is fetched without caching, because no hash is available for it
				// yet.
				download = new WWW(url);
			}
			else
			{
				// The download is cached by the manifest hash with version 0, so a bundle with an
				// unchanged hash is taken from the cache.
				download = WWW.LoadFromCacheOrDownload(url, m_AssetBundleManifest.GetAssetBundleHash(assetBundleName), 0);
			}
			m_DownloadingWWWs.Add(assetBundleName, download);
		}

		void Update()
		{
			// Keys are collected here and removed after the loop, because the dictionary cannot
			// change while it is being enumerated.
			List<string> keysToRemove = new List<string>();
			foreach (KeyValuePair<string, WWW> keyValue in m_DownloadingWWWs)
			{
				WWW download = keyValue.Value;
				if (!string.IsNullOrEmpty(download.error))
				{
					m_DownloadingErrors[keyValue.Key] = string.Format("Failed downloading bundle {0} from {1}: {2}", keyValue.Key, download.url, download.error);
					keysToRemove.Add(keyValue.Key);
					continue;
				}
				if (download.isDone)
				{
					AssetBundle bundle = download.assetBundle;
					// A download that finishes without producing a bundle is recorded as an error.
					if (bundle == null)
					{
						m_DownloadingErrors[keyValue.Key] = string.Format("{0} is not a valid asset bundle.", keyValue.Key);
					}
					else
					{
						m_LoadedAssetBundles[keyValue.Key] = new LoadedAssetBundle(bundle);
					}
					keysToRemove.Add(keyValue.Key);
				}
			}
			foreach (string key in keysToRemove)
			{
				// Failed and finished downloads are both disposed and dropped, since their outcome
				// now lives in the error map or the loaded map.
				m_DownloadingWWWs[key].Dispose();
				m_DownloadingWWWs.Remove(key);
			}

			// The index advances only when an operation stays, so RemoveAt does not skip the
			// operation after the removed one.
			for (int i = 0; i < m_InProgressOperations.Count; )
			{
				if (!m_InProgressOperations[i].Update())
				{
					m_InProgressOperations.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
		}
	}
}
