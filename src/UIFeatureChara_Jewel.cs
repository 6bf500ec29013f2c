/*
 * A MonoBehaviour whose Start and Update hooks are empty; it holds no state.
 */
using UnityEngine;

public class UIFeatureChara_Jewel : MonoBehaviour {

	void Start()
	{

	}
	void Update()
	{
	}
}
