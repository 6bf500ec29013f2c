using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The UI canvas is laid out for a screen designWidth wide: these give the factors between
    /// screen pixels and canvas units.
    /// </summary>
    public class UIAdaptScreen : MonoBehaviour
    {
        public static UIAdaptScreen instance { get; private set; }

        [SerializeField]
        private float designWidth = 720f;

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            if (instance == this) instance = null;
        }

        /// <summary>
        /// Screen pixels per canvas unit.
        /// </summary>
        public float GetScaleRate()
        {
            return Screen.width > 0 ? Screen.width / designWidth : 1f;
        }

        /// <summary>
        /// Canvas units per screen pixel.
        /// </summary>
        public float GetScaleValue()
        {
            return 1f / GetScaleRate();
        }

        /// <summary>
        /// Factor from the UI camera's world units to canvas units.
        /// </summary>
        public float GetFixRate4TransformUICamera()
        {
            return GetScaleValue();
        }
    }
}
