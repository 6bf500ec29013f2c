/*
 * Gives modules a fixed parent under the UI hub for cutscene objects. The instance is added lazily
 * as a component on UIHub's object, and the cutscene layer is made on first use as its child
 * unless one was set in the inspector.
 */
using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Fixed layers of the UI canvas that modules put their objects under (the cutscene).
    /// </summary>
    public class UIAsset : MonoBehaviour
    {
        private static UIAsset _instance;
        public static UIAsset instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = UIHolder.GetOrAdd<UIAsset>(UIHub.instance.gameObject);
                }
                return _instance;
            }
        }

        [SerializeField]
        private Transform _root_Cutscene;

        public Transform root_Cutscene
        {
            get
            {
                if (_root_Cutscene == null)
                {
                    var go = new GameObject("root_Cutscene");
                    // Passing false keeps the new layer's local values, so it sits at the hub's
                    // origin.
                    go.transform.SetParent(transform, false);
                    _root_Cutscene = go.transform;
                }
                return _root_Cutscene;
            }
        }
    }
}
