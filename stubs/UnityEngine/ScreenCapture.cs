// Stand-in for the Unity engine: screen capture. Nothing is rendered headless, so there is no picture to save.
namespace UnityEngine
{
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
        }
    }
}
