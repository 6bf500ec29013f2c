using UnityEngine;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Saves the share poster on screen as a picture in the player's files.
    /// </summary>
    public class TakePhoto
    {
        private static TakePhoto _instance;
        public static TakePhoto instance
        {
            get
            {
                if (_instance == null) _instance = new TakePhoto();
                return _instance;
            }
        }

        public const string fileName = "SpreadShare.png";

        public void OnSave()
        {
            ScreenCapture.CaptureScreenshot(System.IO.Path.Combine(Application.persistentDataPath, fileName));
        }
    }
}
