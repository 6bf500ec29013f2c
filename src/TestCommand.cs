/*
 * Each frame, times a foreach loop against an indexed for loop over a list of 1000 Characters,
 * with each loop wrapped in GameDebug sample markers. It also shows a text box whose contents go
 * to the CUDLR console, where the two static methods are registered as commands.
 */
using UnityEngine;
using System.Collections.Generic;
using CUDLR;
using GameSystem;
using Utility.JobSystem;
using GameSystem.SkillSystem;

public class TestCommand : MonoBehaviour
{
    string inputCommand = string.Empty;

    List<Character> testList = new List<Character>();

    /// <summary>
    /// Both loops write to this field so that their bodies do some work.
    /// </summary>
    Character t = null;

    Vector3 pos0 = Vector3.zero, pos1 = Vector3.one; 

    // Use this for initialization
    void Start()
    {
        for(int i = 0; i < 1000; i++)
        {
            testList.Add(new Character());
        }
    }


    void Update()
    {
        GameDebug.BeginSample("foreach test");
        foreach(var test in testList)
        {
            t = test;
        }
        GameDebug.EndSample();

        GameDebug.BeginSample("for i++ test");
        for(int i = 0; i < testList.Count; ++i)
        {
            t = testList[i];
        }
        GameDebug.EndSample();
    }

    /// <summary>
    /// The attribute registers this method under the name "test" with the given help text.
    /// </summary>
    [Command("test", "This is a test")]
    public static void Command()
    {
        // This method will be exposed to the Unity DLR console. 
        Debug.Log("test ");
    }

    [Command("test1", "This is a test 1")]
    public static void Command1(string[] args)
    {
        Debug.Log("test ");
        foreach(var str in args)
        {
            Debug.Log(str);
        }
    }

    void OnGUI()
    {
        GUILayout.BeginHorizontal();
        inputCommand = GUI.TextField(new Rect(0, 0, 600, 30), inputCommand);
        if(GUI.Button(new Rect(600, 0, 40, 30), "Enter"))
        {
            // Runs the typed text as a console command; the text box is not cleared afterwards.
            CUDLR.Console.Run(inputCommand);
        }
        GUILayout.EndHorizontal();
    }
}
