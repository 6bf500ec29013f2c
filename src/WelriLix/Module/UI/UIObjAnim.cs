namespace WelriLix.Module.UI
{
    using UnityEngine;

    /// <summary>
    /// One object's part in a UI state animation: it is shown after delay and takes duration.
    /// Serializable so it is edited with the UIStateAnimator that holds it.
    /// </summary>
    [System.Serializable]
    public class UIObjAnim
    {
        public GameObject obj;
        public float delay = 0f;
        public float duration = 0.3f;
    }
}
