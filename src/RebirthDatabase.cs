using UnityEngine;

/// <summary>
/// Empty component. Rebirth reads its stage data from reborn_config.
/// </summary>
public class RebirthDatabase : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
