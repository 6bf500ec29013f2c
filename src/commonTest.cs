/*
 * Each left mouse click takes a pooled object, sets one event on its studio event emitter and
 * plays it. A separate routine points the asset bundle manager at a download URL and hands a
 * coroutine to Job.Make. That coroutine waits for the manifest, then loads one text asset and
 * writes its status or its text into the Text component on this object.
 */
using AssetBundles;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Utility;
using Utility.JobSystem;

public class commonTest : MonoBehaviour
{
	Text t;

    void Start()
	{
		
	}

    private void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			testSound();
		}
	}

    private void testSound()
    {
        GameObject se = ObjectPool.GetPooledObject("SE_common");
        FMODUnity.StudioEventEmitter soundEmitter = se.GetComponent<FMODUnity.StudioEventEmitter>();
        soundEmitter.Event = "event:/BGM/Bgm_win 1";
        soundEmitter.Play();
    }

    void test1()
	{
		string recommendedWebsite = "http://203.0.113.34:280/assets/windows/";
		AssetBundles.AssetBundleManager.BaseDownloadingURL = recommendedWebsite;
		Utility.JobSystem.Job.Make(load());
		
		t = this.GetComponent<Text>();
		t.text = "loading";
	}
	
	IEnumerator load()
	{
        AssetBundleLoadManifestOperation mop = AssetBundles.AssetBundleManager.Initialize();
		if(mop == null)
		{
			t.text = "Initialize failed!";
		}
		else
		{
			while(!mop.IsDone())
			{
				yield return null;
			}
		}
		
		Debug.Log( "done init" );
		
		// assetbundle
        AssetBundleLoadAssetOperation op = AssetBundles.AssetBundleManager.LoadAssetAsync("database",  "warrior_stats", typeof(TextAsset));
		if(op == null)
		{
			t.text = "Load failed!";
		}
		else
		{
			// The asset operation is polled through its own Update each frame until done, while
			// the manifest operation above is only waited on.
			while(!op.IsDone())
			{
				op.Update();
				yield return null;
			}

			TextAsset ass = op.GetAsset<TextAsset>();
			if(ass == null)
			{
				t.text = "GetAsset Fail!";
			}
			else
			{
				t.text = ass.text;
			}
		}
	}
}
