using UnityEngine;

public class testFloatNumber : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Pressing this button currently has no effect.
    /// </summary>
    void OnGUI() {
        if (GUI.Button(new Rect(100, 100, 200, 200), "Damage physical 1000")) {

        }
    }


}
