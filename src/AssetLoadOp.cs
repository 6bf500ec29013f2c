/*
 * Handle returned by an asynchronous asset load. The load job writes Progress each frame, then
 * sets IsDone and Asset, so a caller can poll it instead of using callbacks.
 */
using UnityEngine;

//异步加载资源句柄
public class AssetLoadOp
{
	private object _asset;
	private float _progress;
	private bool _isDone;

	public AssetLoadOp()
	{}

	public AssetLoadOp(object asset,float progress,bool isDone)
	{
		Asset = asset;
		Progress = progress;
		IsDone = isDone;
	}

	public object Asset
	{
		get
		{
			return _asset;
		}
		
		set
		{
			_asset = value;
		}
	}

	public float Progress
	{
		get
		{
			return _progress;
		}
		
		set
		{
			_progress = value;
		}
	}

	public bool IsDone
	{
		get
		{
			return _isDone;
		}
		
		set
		{
			_isDone = value;
		}
	}
}
