/*
 * At startup, creates the stage named by mapName and makes it current. When a stage change is
 * reported later, it switches on the optional testController object.
 */
using UnityEngine;

using GameSystem;

public class LocalGameEntry : MonoBehaviour
{
    public GameObject testController;

    public string mapName = "map_jjc";

    // Use this for initialization
    void Start()
    {
        Stage stage = StageManager.CreateStage(mapName);
        StageManager.Instance.CurrentStage = stage;
        // The handler is attached after the assignment above, so only later stage changes reach
        // it.
        StageManager.Instance.OnStageChange += OnStageChangeCallback;
    }

    private void OnStageChangeCallback(object sender, StageChangeEventArgs e)
    {
        if (testController != null)
        {
            testController.SetActive(true);
        }
    }
	
    // Update is called once per frame
    void Update()
    {

    }
}
