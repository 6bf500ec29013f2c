/*
 * Waits, across the Update calls that AssetBundleManager makes, until the named bundle is loaded,
 * then starts an asynchronous scene load in single or additive mode. Update returns true while the
 * manager must keep calling it. IsDone reports whether the scene load has finished, or returns
 * true at once and logs the error when the bundle download failed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
	/// <summary>
	/// Loads a scene of a bundle once the bundle is downloaded.
	/// </summary>
	public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
	{
		protected string m_AssetBundleName;
		protected string m_LevelName;
		protected bool m_IsAdditive;
		protected string m_DownloadingError;
		protected AsyncOperation m_Request;

		public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
		{
			m_AssetBundleName = assetbundleName;
			m_LevelName = levelName;
			m_IsAdditive = isAdditive;
		}

		public override float progress
		{
			get { return m_Request != null ? m_Request.progress : 0f; }
		}

		public override bool Update()
		{
			// Once the scene load has started, returning false lets the manager stop calling
			// Update.
			if (m_Request != null)
			{
				return false;
			}
			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
			if (bundle != null)
			{
				m_Request = SceneManager.LoadSceneAsync(m_LevelName, m_IsAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
				return false;
			}
			// Returning true keeps waiting for the download, while a recorded error ends the
			// calls.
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
