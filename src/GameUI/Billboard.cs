using UnityEngine;

namespace GameUI
{
    /// <summary>
    /// Turns a head-top bar to face the camera.
    /// </summary>
    public class Billboard : MonoBehaviour
    {
        public void SetRotation()
        {
            if (Camera.main != null)
            {
                transform.rotation = Camera.main.transform.rotation;
            }
        }
    }
}
