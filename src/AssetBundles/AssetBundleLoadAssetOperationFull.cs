/*
 * Update is polled repeatedly: it asks the bundle manager for the loaded bundle on each call, and
 * once one appears starts a single asynchronous load whose request then drives progress, asset and
 * IsDone.
 */
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Loads one asset from a bundle once the bundle is downloaded; done at once when the download
	/// failed.
	/// </summary>
	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
	{
		protected string m_AssetBundleName;
		protected string m_AssetName;
		protected string m_DownloadingError;
		protected System.Type m_Type;
		/// <summary>
		/// Stays null until the bundle is found; once set, Update returns false without polling
		/// again.
		/// </summary>
		protected AssetBundleRequest m_Request = null;

		public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type)
		{
			m_AssetBundleName = bundleName;
			m_AssetName = assetName;
			m_Type = type;
		}

		public override float progress
		{
			get { return m_Request != null ? m_Request.progress : 0f; }
		}

		public override Object asset
		{
			get { return m_Request != null && m_Request.isDone ? m_Request.asset : null; }
		}

		public override T GetAsset<T>()
		{
			return asset as T;
		}

		/// <summary>
		/// True while the bundle is still downloading.
		/// </summary>
		public override bool Update()
		{
			if (m_Request != null)
			{
				return false;
			}
			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
			if (bundle != null)
			{
				m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
				return false;
			}
			// True keeps the caller polling while the bundle has neither loaded nor reported an
			// error; an error returns false, and IsDone then logs it.
			return m_DownloadingError == null;
		}

		public override bool IsDone()
		{
			if (m_Request == null && m_DownloadingError != null)
			{
				Debug.LogError(m_DownloadingError);
				return true;
			}
			return m_Request != null && m_Request.isDone;
		}
	}
}
