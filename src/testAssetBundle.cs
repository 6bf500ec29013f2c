/*
 * Calls the asset manager's bundle initialization on Start, with an empty progress handler and a
 * completion handler that then loads the buffDatabase asset as a SkillDatabase into a local.
 */
using UnityEngine;
using Utility;
using System;

public class testAssetBundle : MonoBehaviour
{

    void Start()
	{
        TestAssetBundle();
    }

    void Update()
    {

    }

    void TestAssetBundle()
    {
       
        AssetManager.Instance.InitAssetBundle(new EventHandler<AssetManagerInitProgressEventArgs>(ProgressCallback), new EventHandler<AssetManagerInitCompleteEventArgs>(Callback));
    }
    void ProgressCallback(object sender, AssetManagerInitProgressEventArgs args)
    {

    }

    void Callback(object sender, AssetManagerInitCompleteEventArgs args)
    {
		UnityEngine.Object obj = AssetManager.Instance.LoadAsset("buffDatabase", typeof(GameSystem.SkillSystem.SkillDatabase),false);
    }
}
