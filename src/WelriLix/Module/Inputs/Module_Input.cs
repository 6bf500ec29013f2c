/*
 * Turns platform back input into one notification. In a Windows player, pressing Escape broadcasts
 * "Module_Input_Key-Escape". With isTest on, an on-screen OnGUI button broadcasts the same
 * notification, so back handling can be tried on any platform.
 */
using WelriLix.Util.Notify;
using WelriLix.Util.Timers;
using UnityEngine;

namespace WelriLix.Module.Inputs
{
    /// <summary>
    /// 关于平台特定输入功能，参考：http://docs.unity3d.com/ScriptReference/Application-platform.html
    /// </summary>
    [ExecuteInEditMode]
    public sealed class Module_Input : MonoBehaviour
    {
        [SerializeField]
        private bool isTest;

        private int btnWidth = 240;
        private int btnHeight = 160;
        private int btnTop = 200;
        private int btnGap = 100;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Only the Windows standalone player reads Escape here; other platforms broadcast
            // nothing from Update.
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if(Input.GetKeyDown(KeyCode.Escape))
                {
                    NotifyMgr.Broadcast("Module_Input_Key-Escape");
                }
            }
        }

        void OnGUI()
        {
            if (isTest)
            {
                // Integer math puts the button just right of centre: a width of 1920 gives (1920 -
                // 100) / 2 + 100 = 1010.
                if (GUI.Button(new Rect(((Screen.width - btnGap) / 2 + btnGap), btnTop, btnWidth, btnHeight),
                    "simulate common back button"))
                {
                    NotifyMgr.Broadcast("Module_Input_Key-Escape");
                }
            }
        }
    }
}
