/*
 * MonoBehaviour whose empty Start and Update add no behaviour.
 */
using UnityEngine;

public class SingleplayStage : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
	}

}
