/*
 * Defines load operations that a coroutine can poll or yield. MoveNext returns the negation of
 * IsDone, so an iterator loop keeps stepping until the operation finishes, and Current is always
 * null. Update returns true while work remains. The simulation variant wraps an object that is
 * already available and is complete from the start. The manifest variant stores its loaded
 * AssetBundleManifest in AssetBundleManager once its request is done.
 */
using UnityEngine;
using System.Collections;

namespace AssetBundles
{
	public abstract class AssetBundleLoadOperation : IEnumerator
	{
		public abstract bool Update ();

		public abstract bool IsDone ();

		public abstract float progress{ get; } 

		public object Current {
			get {
				return null;
			}
		}

		public bool MoveNext ()
		{
			return !IsDone ();
		}

		public void Reset ()
		{
		}
	}

	public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
	{
		public abstract T GetAsset<T>() where T : UnityEngine.Object;
		public abstract  UnityEngine.Object asset{ get; } 
	}

	public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
	{
		Object m_SimulatedObject;

		public AssetBundleLoadAssetOperationSimulation (Object simulatedObject)
		{
			m_SimulatedObject = simulatedObject;
		}

		public override float progress{ 
			get { 
				return 1f;
			}
		}

		public override UnityEngine.Object asset{ 
			get { 
				return m_SimulatedObject;
			}
		}

		public override T GetAsset<T>()
		{
			// Yields null rather than throwing when the wrapped object is not a T.
			return m_SimulatedObject as T;
		}

		public override bool Update ()
		{
			return false;
		}

		public override bool IsDone ()
		{
			return true;
		}
	}

	public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
	{
		public AssetBundleLoadManifestOperation (string bundleName, string assetName, System.Type type)
			: base (bundleName, assetName, type)
		{
		}

		public override bool Update ()
		{
			base.Update ();

			// The inherited request is checked after base.Update has run; false then tells the
			// caller no further updates are needed.
			if (m_Request != null && m_Request.isDone) {
				AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest> ();
				return false;
			} else {
				return true;
			}
		}
	}
}
