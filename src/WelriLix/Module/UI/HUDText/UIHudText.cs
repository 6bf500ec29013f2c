using UnityEngine;

namespace WelriLix.Module.UI.HUDText
{
    /// <summary>
    /// The layer of texts that follow things of the 3D world (skill tips, speech bubbles, the town's
    /// titles), with the conversion of world positions to its coordinates.
    /// </summary>
    public class UIHudText : MonoBehaviour
    {
        private static UIHudText _instance;
        public static UIHudText instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("UIHudText");
                    go.transform.SetParent(UIHub.instance.transform, false);
                    _instance = go.AddComponent<UIHudText>();
                }
                return _instance;
            }
        }

        [SerializeField]
        private GameObject _root_MainTownTitle;

        public GameObject root_MainTownTitle
        {
            get
            {
                if (_root_MainTownTitle == null)
                {
                    _root_MainTownTitle = new GameObject("root_MainTownTitle");
                    _root_MainTownTitle.transform.SetParent(transform, false);
                }
                return _root_MainTownTitle;
            }
        }

        void Awake()
        {
            if (_instance == null) _instance = this;
        }

        /// <summary>
        /// The world position on the HUD layer (screen pixels scaled to canvas units).
        /// </summary>
        public Vector2 GetScreenPos(Vector3 worldPos)
        {
            Camera cam = Camera.main;
            Vector3 p = cam != null ? cam.WorldToScreenPoint(worldPos) : worldPos;
            float scale = UIAdaptScreen.instance != null ? UIAdaptScreen.instance.GetScaleValue() : 1f;
            return new Vector2(p.x, p.y) * scale;
        }

        /// <summary>
        /// A skill tip (its prefab, or a blank one) at pos showing the skill's name.
        /// </summary>
        public GameObject SetSkillTip(Vector2 pos, bool isEnemy, string prefab, string name)
        {
            var go = Make(prefab);
            var rt = go.GetComponent<RectTransform>();
            if (rt != null) rt.anchoredPosition = pos;
            go.GetComponent<UText>().SetText(name, isEnemy);
            return go;
        }

        public GameObject SetBubble_New(string prefab)
        {
            var go = Make(prefab);
            go.SetActive(false);
            return go;
        }

        GameObject Make(string prefab)
        {
            var res = Resources.Load<GameObject>("UI/" + prefab);
            GameObject go = res != null ? Instantiate(res) : new GameObject(prefab);
            go.name = prefab;
            go.AddComponent<RectTransform>();
            go.transform.SetParent(transform, false);
            UIHolder.GetOrAdd<UText>(go);
            return go;
        }
    }
}
