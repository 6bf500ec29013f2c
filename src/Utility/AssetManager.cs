/*
 * Loads assets from AssetBundles or from Resources and keeps the bundle bookkeeping.
 * InitAssetBundle sets the bundle server URL and runs a job that loads the manifest and reports
 * progress and success through events. Downloaded bundles are registered with AssetBundleManager,
 * and CreateDependencyRelationship then maps each asset and scene short name to its bundle.
 * LoadAsset and LoadAssetAsync use that map to choose a bundle over Resources. A separate path
 * downloads raw bundle files to persistent storage and loads them back through a per-name cache.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using WelriLix.Util.Notify;
using Utility.JobSystem;

using AssetBundles;

namespace Utility
{
	public class AssetManager
	{
		private static AssetManager _instance;

		private Sprite _dummySprite;

		/// <summary>
		/// Maps an asset's short name (no folders, text before the first '.') to the name of the
		/// bundle that contains it; filled by CreateDependencyRelationship.
		/// </summary>
		public Dictionary<string, string> m_assetname_bundlename = new Dictionary<string, string>();

		//当AssetBundle文件下载完成后，将每个文件中包含的资源与类型，整理后，放入此字典
		public Dictionary<string, string> m_levelname_bundlename = new Dictionary<string, string>();

		/// <summary>
		/// Computed once, when the type is initialized, from the protocol base URL and the current
		/// version.
		/// </summary>
		public static string assetURL = ProtocolManager.baseUrl + "AssetBundle/" + SystemStatistic.version.ToString() + "/";

		/// <summary>
		/// Folder in persistent storage where raw bundle files from the server are saved and read
		/// back by GetLocalAssetBundle.
		/// </summary>
		public static string assetbundleSavePath = Application.persistentDataPath + "/DL/AB";

		//key 是assetbundle文件名，value 是从本地加载的assetbundle
		public Dictionary<string, AssetBundle> m_loaded_assetBundle;

		/// <summary>
		/// Created on first access, together with the empty local-bundle cache that
		/// GetLocalAssetBundle needs.
		/// </summary>
		public static AssetManager Instance {
			get {
				if (_instance == null) {
					_instance = new AssetManager ();
					_instance.m_loaded_assetBundle = new Dictionary<string, AssetBundle> ();
				}
				return _instance;
			}
		}

		public event EventHandler<AssetLoadCompleteEventArgs> OnLoadAssetComplete;

		public event EventHandler<AssetManagerInitProgressEventArgs> OnInitProgress;
		public event EventHandler<AssetManagerInitCompleteEventArgs> OnInitComplete;

		public Sprite DummyIcon {
			get { 
				// Loaded from Resources again whenever the cached sprite is null.
				if (_dummySprite == null) {
					_dummySprite = Resources.Load<Sprite> ("Icon_Dummy");
				}
				return _dummySprite;
			}
		}

		public void InitPrototype()
		{
			DataManager.initPrototype(true);
		}

		/// <summary>
		/// 初始化资源管理，此函数将使资源管理器到可以使用的状态
		/// </summary>
		public void InitAssetBundle (EventHandler<AssetManagerInitProgressEventArgs> progressCallback,EventHandler<AssetManagerInitCompleteEventArgs> callback)
		{
			// Handlers are added on every call and never removed, so calling this more than once
			// makes earlier handlers fire again on later inits.
			if (progressCallback != null) {
				OnInitProgress += progressCallback;
			}
			if (callback != null) {
				OnInitComplete += callback;
			}

			// The URL must be set before the job calls AssetBundleManager.Initialize.
			AssetBundleManager.SetSourceAssetBundleURL (assetURL);

			Job.Make (AssetManagerInitJob ());
		}

		private IEnumerator AssetManagerInitJob ()
		{
			AssetBundleLoadManifestOperation mop = AssetBundleManager.Initialize ();
			// A null manifest operation is logged and reported as a failed init.
			if (mop == null) {
				Debug.LogError ("Init Asset Manager fail!");
				if (OnInitComplete != null) {
					OnInitComplete (this, new AssetManagerInitCompleteEventArgs (false));
				}
				yield break;
			}
			// Raises OnInitProgress once per frame until the manifest operation finishes; no extra
			// progress event is raised at completion.
			while (!mop.IsDone()) {
				if (OnInitProgress != null) {
					OnInitProgress (this, new AssetManagerInitProgressEventArgs (mop.progress));
				}
				yield return null;
			}

			// Success is reported only if the manifest was loaded.
			if (OnInitComplete != null) {
				OnInitComplete (this, new AssetManagerInitCompleteEventArgs (AssetBundleManager.m_AssetBundleManifest != null));
			}
		}

        /// <summary>
        /// 异步加载Asset实例，如果asset bundle中存在，优先加载asset bundle中的，没有的话，加载resource中的。
        /// AssetLoadOp用于访问progress和isdone属性
        /// </summary>
		public AssetLoadOp LoadAssetAsync (string assetPath,System.Type assetType,EventHandler<AssetLoadProgressEventArgs> progressCallback,EventHandler<AssetLoadCompleteEventArgs> completeCallback)
		{
			// The fields of op stay at their defaults until a load job or the early-exit branch
			// sets them.
			AssetLoadOp op = new AssetLoadOp();

			bool fromBundle = false;

			// Example: "UI/Icons/Sword.big.png" becomes "Sword.big.png", then "Sword", then
			// "sword" as the key for the bundle map.
			string fileName = assetPath;
			string[] levels = fileName.Split('/');
			fileName = levels[levels.Length-1];
			fileName = fileName.Split('.')[0];
			fileName = fileName.ToLower();
			string bundleName = string.Empty;
			if (m_assetname_bundlename.ContainsKey(fileName))
            {
				bundleName = m_assetname_bundlename[fileName];
				fromBundle = true;
			}

            if (fromBundle)
            {
                if (bundleName != string.Empty)
                {
                    string error;
                    // The bundle must already be loaded by AssetBundleManager; it is not loaded
                    // here.
                    LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out error);
                    if (bundle == null)
                    {
                        // If the bundle is not loaded, the complete callback receives null and the
                        // returned op is marked done.
                        op.IsDone = true;
                        if (completeCallback != null)
                        {
                            // Runs synchronously, before op is returned to the caller.
                            completeCallback(this, new AssetLoadCompleteEventArgs(null));
                        }
                        return op;
                    }

                    // The bundle is queried with the lowercased short name, not with the full
                    // assetPath.
                    AssetBundleRequest bundleRequest = bundle.m_AssetBundle.LoadAssetAsync(fileName, assetType);
                    Job.Make(LoadAssetBundleAssetJob(op, bundleRequest, progressCallback, completeCallback));
                }
            }
            else
			{
				// Resources receives the original, unshortened path.
				ResourceRequest req = Resources.LoadAsync(assetPath, assetType);
				Job.Make(LoadAssetJob(op,req, progressCallback, completeCallback));
			}
			return op;
        }

		/// <summary>
		/// Synchronous load. Looks in the mapped bundle first; when the asset is not found there
		/// and tryResource is true, it falls back to Resources.
		/// </summary>
		public UnityEngine.Object LoadAsset(string assetName, System.Type assetType,bool tryResource)
        {
            UnityEngine.Object test = null;

            //AssetBundle加载方式
			string[] levels = assetName.Split ('/');
			assetName = levels [levels.Length - 1];
			assetName = assetName.Split ('.') [0];
			assetName = assetName.ToLower ();

			string bundleName = string.Empty;

			// Same normalization as LoadAssetAsync: "Folder/Hero.prefab" looks up "hero".
			if (m_assetname_bundlename.ContainsKey (assetName))
            {
				bundleName = m_assetname_bundlename [assetName];
			}

			if (bundleName != string.Empty)
            {
				string error;
				LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out error);
                // A mapped bundle that is not loaded returns null here without trying Resources.
                if (bundle == null)
                {
                    Debug.LogError(error);
                    return null;
                }
				test = bundle.m_AssetBundle.LoadAsset(assetName, assetType);
			}

            //resource加载方式
            if (test == null)
            {
                if (tryResource)
                {
                    string path = string.Empty;
                    // The fallback uses the shortened, lowercased name, so a Resources asset in a
                    // subfolder is not found this way.
                    test = Resources.Load(path + assetName, assetType);
                    if (test != null)
                    {
                        return test;
                    }
                }
            }

            return test;
        }

        /// <summary>
        /// Polls a bundle load operation once per frame, mirroring its progress into retOp and the
        /// progress callback, then publishes the asset.
        /// </summary>
        private IEnumerator LoadAssetBundleAssetJob(AssetLoadOp retOp,AssetBundleLoadAssetOperation op, EventHandler<AssetLoadProgressEventArgs> progressCallback, EventHandler<AssetLoadCompleteEventArgs> completeCallback)
        {
            while (!op.IsDone())
            {
                if (progressCallback != null)
                {
                    // Progress args carry a null object, because the asset exists only after
                    // completion.
                    progressCallback(this, new AssetLoadProgressEventArgs(null, op.progress));
                }
				retOp.Progress = op.progress;
                yield return null;
            }

			// IsDone is set before Asset is assigned and before the completion callback runs.
			retOp.IsDone = true;
			retOp.Asset = op.asset;

            if (completeCallback != null)
            {
                completeCallback(this, new AssetLoadCompleteEventArgs(retOp.Asset));
            }
        }

        /// <summary>
        /// Same polling loop for a native AssetBundleRequest; this is the overload LoadAssetAsync
        /// uses.
        /// </summary>
        private IEnumerator LoadAssetBundleAssetJob(AssetLoadOp retOp, AssetBundleRequest op, EventHandler<AssetLoadProgressEventArgs> progressCallback, EventHandler<AssetLoadCompleteEventArgs> completeCallback)
        {
            while (!op.isDone)
            {
                if (progressCallback != null)
                {
                    progressCallback(this, new AssetLoadProgressEventArgs(null, op.progress));
                }
				retOp.Progress = op.progress;
                yield return null;
            }

			retOp.IsDone = true;
            retOp.Asset = op.asset;

            if (completeCallback != null)
            {
                completeCallback(this, new AssetLoadCompleteEventArgs(retOp.Asset));
            }
        }

        /// <summary>
        /// Polls a Resources request each frame. Unlike the bundle jobs, it reuses one progress
        /// args instance, so handlers must not keep a reference to it across frames.
        /// </summary>
        private IEnumerator LoadAssetJob(AssetLoadOp retOp, ResourceRequest op, EventHandler<AssetLoadProgressEventArgs> progressCallback, EventHandler<AssetLoadCompleteEventArgs> completeCallback)
        {
            AssetLoadProgressEventArgs arg = new AssetLoadProgressEventArgs (null,0);
            while (!op.isDone)
            {
                if (progressCallback != null)
                {
					arg.Progress = op.progress;
					progressCallback (this, arg);
                }
				retOp.Progress = op.progress;
                yield return null;
            }

			retOp.IsDone = true;
			retOp.Asset = op.asset;

            if (completeCallback != null)
            {
                completeCallback(this, new AssetLoadCompleteEventArgs(retOp.Asset));
            }
        }

        //从assetbundle下载，完全异步
        public void DownLoadAssetBundleFromServer(string assetBundleName)
        {
            Job.Make(_DownLoadAssetBundleFromServer(assetBundleName));
        }

        private IEnumerator _DownLoadAssetBundleFromServer(string assetBundleName)
        {
            // Download URL layout: assetURL + platform name + "/" + bundle name.
            WWW bundle = new WWW(assetURL + AssetBundles.Utility.GetPlatformName() + "/" + assetBundleName);

            // Listeners get 0 first; after that, the progress broadcast comes one frame after each
            // isDone check.
            NotifyMgr.Broadcast<float>("DownLoadAssetBundleFromServer_Progress", 0f);
            yield return null;
            while (!bundle.isDone)
            {
                yield return null;
                NotifyMgr.Broadcast<float>("DownLoadAssetBundleFromServer_Progress", bundle.progress);
            }

            // On error, a false complete is broadcast here and nothing is saved.
            if (!string.IsNullOrEmpty(bundle.error))
            {
                Debug.Log(DataParserHelper.getMessage(4964)+ assetBundleName);
                NotifyMgr.Broadcast<bool>("DownLoadAssetBundleFromServer_Complete", false);
                yield break;
            }

            // Reading assetBundle creates a bundle from the download; it is unloaded with its
            // objects, and only the raw bytes are written to disk.
            if (bundle.assetBundle != null)
            {
                bundle.assetBundle.Unload(true);
            }

            // The completion broadcast carries the save result, so a failed write reports false.
            NotifyMgr.Broadcast<bool>("DownLoadAssetBundleFromServer_Complete", SaveAsset2LocalFile(assetbundleSavePath, assetBundleName, bundle.bytes, bundle.bytes.Length));
        }

        //将下载的数据写入本地文件，目录不存在时先创建
        public bool SaveAsset2LocalFile(string path, string name, byte[] info, int length)
        {
            try
            {
                // The name can contain subfolders. Example: path "/p/DL/AB" and name "ios/ui"
                // write "/p/DL/AB/ios/ui" after creating "/p/DL/AB/ios/".
                FileInfo file = new FileInfo(path + "/" + name);
                string fullPath = path + "/" + name;
                path = fullPath.Substring(0, fullPath.LastIndexOf("/") + 1);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                if (!Directory.Exists(path))
                {
                    return false;
                }

                // Any existing file is deleted and recreated, so a shorter download leaves no old
                // bytes behind.
                if (file.Exists)
                {
                    file.Delete();
                }

                using (Stream stream = file.Create())
                {
                    // Writes only the first length bytes of info; a length greater than info's
                    // size throws and is reported as false.
                    stream.Write(info, 0, length);
                    stream.Flush();
                }

                Debug.Log(name + DataParserHelper.getMessage(4965));
                return true;
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 从本地目录获取assetbundle
        /// </summary>
        public UnityEngine.Object LoadAssetFromLocalAssetBundle(string assetBundleName, string assetName, bool reloadAssetBundle = false)
        {
            AssetBundle bundle = GetLocalAssetBundle(assetBundleName, reloadAssetBundle);
            if (bundle == null)
            {
                return null;
            }

            // Loads by name without a type filter, so the first asset with that name is returned,
            // whatever its type.
            UnityEngine.Object test = bundle.LoadAsset(assetName);

            return test;
        }

		//讲AssetBunde的场景加载展开
        public void LoadlevelFromLocalAssetBundle(string assetBundleName, string levelName, bool isAdditive, bool reloadAssetBundle = false)
        {
            AssetBundle bundle = GetLocalAssetBundle(assetBundleName, reloadAssetBundle);
            if (bundle == null)
            {
                return;
            }

            string[] test = bundle.GetAllAssetNames();
        }

        /// <summary>
        /// The cached bundle of that name, loaded from the local directory the first time. Reload
        /// unloads the old bundle, keeping its loaded assets, and drops the cache entry.
        /// LoadFromFile returns null for a missing file; that null is not cached and null is returned.
        /// </summary>
        private AssetBundle GetLocalAssetBundle(string assetBundleName, bool reloadAssetBundle)
        {
            if (reloadAssetBundle && m_loaded_assetBundle.ContainsKey(assetBundleName))
            {
                m_loaded_assetBundle[assetBundleName].Unload(false);
                m_loaded_assetBundle.Remove(assetBundleName);
            }

            if (!m_loaded_assetBundle.ContainsKey(assetBundleName))
            {
                AssetBundle loadedBundle = AssetBundle.LoadFromFile(assetbundleSavePath + "/" + assetBundleName);
                if (loadedBundle == null)
                {
                    return null;
                }
                m_loaded_assetBundle.Add(assetBundleName, loadedBundle);
            }

            return m_loaded_assetBundle[assetBundleName];
        }

        public void DownloadAssetBundle(string[] assetBundleNames,bool notify = false)
        {
            Job.Make(_DownloadAssetBundle(assetBundleNames,notify));
        }

        protected IEnumerator _DownloadAssetBundle(string[] assetBundleNames,bool notify)
        {
            // Requires a successful init, because each download is versioned with the manifest
            // hash of that bundle name.
            int total = assetBundleNames.Length;
            int complete = 0;
            foreach (string name in assetBundleNames)
            {
                // LoadFromCacheOrDownload returns a cached copy when the hash matches; otherwise
                // it downloads the bundle.
                WWW bundle = WWW.LoadFromCacheOrDownload(AssetBundleManager.BaseDownloadingURL + name, AssetBundleManager.m_AssetBundleManifest.GetAssetBundleHash(name), 0);
                yield return null;
                while (!bundle.isDone)
                {
                    yield return null;
                    if (notify)
                    {
                        // Overall progress is the count of finished bundles plus the current
                        // fraction, over the total: 4 bundles, 1 done, current at 0.5 gives (1 +
                        // 0.5) / 4 = 0.375.
                        NotifyMgr.Broadcast<float>("DownLoadAssetBundleFromServer_Progress", (complete + bundle.progress) / total);
                    }
                }

                if (!string.IsNullOrEmpty(bundle.error))
                {
                    Debug.Log(DataParserHelper.getMessage(4964) + name);
                    // The job stops at the first failure and reports it, as it reports success
                    // whether or not progress is notified; no success is broadcast.
                    NotifyMgr.Broadcast<bool>("DownLoadAssetBundleFromServer_Complete", false);
                    yield break;
                }

                complete++;

                // A name that is already registered keeps its existing LoadedAssetBundle, and the
                // newly downloaded bundle is not stored.
                if (!AssetBundleManager.m_LoadedAssetBundles.ContainsKey(name))
                {
                    AssetBundleManager.m_LoadedAssetBundles.Add(name, new LoadedAssetBundle(bundle.assetBundle));
                }
            }
            // An empty name array skips the loop and broadcasts true immediately, with no progress
            // events.
            NotifyMgr.Broadcast<bool>("DownLoadAssetBundleFromServer_Complete", true);
        }

		//讲文件中包含的资源与类型存储到一个字典中，如果字典中有相同的文件存在，那说明他们在一个bundle中
		public void CreateDependencyRelationship()
		{
			foreach (KeyValuePair<string, LoadedAssetBundle> loadedAssetBundle in AssetBundleManager.m_LoadedAssetBundles) {

				string[] assetNames = loadedAssetBundle.Value.m_AssetBundle.GetAllAssetNames();
				string[] levelNames = loadedAssetBundle.Value.m_AssetBundle.GetAllScenePaths();
				
				if (assetNames.Length > 0)
				{
					foreach (string assetName in assetNames) {

						string[] levels = assetName.Split('/');
						string fileName = levels [levels.Length - 1];
						// Keeps the text before the first '.', so "a/b/hero.skin.prefab" maps as
						// "hero".
						fileName = fileName.Split ('.') [0];
						
						// When two bundles contain the same short name, the first bundle
						// enumerated wins and later ones are ignored.
						if (!m_assetname_bundlename.ContainsKey (fileName)) {
							m_assetname_bundlename.Add (fileName, loadedAssetBundle.Key);
						}
					}
				}

				if (levelNames.Length > 0) {
					foreach (string levelName in levelNames)
                    {
						string[] rets = levelName.Split ('/');
						string level = rets[rets.Length - 1];
						// Scene keys are the file name with ".unity" removed, for example
						// "scenes/town.unity" becomes "town".
						level = level.Replace (".unity", string.Empty);

						if (!m_levelname_bundlename.ContainsKey (level)) {
							m_levelname_bundlename.Add (level, loadedAssetBundle.Key);
						}
					}
				}
			}
		}
	}

}
