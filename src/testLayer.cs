using UnityEngine;
using UnityEngine.SceneManagement;

public class testLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// These handlers have empty bodies and do nothing when called.
    /// </summary>
    public void openGiftLayer() {
        
    }

    public void openSettingLayer() {
        
    }

    public void openMailLayer() {
        
    }

    public void openShareLayer() {
        
    }
}
