using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Flies a copy of an item to the target (the bag button): each item added is cloned at its
    /// place and moved to the target over moveTime, then removed.
    /// </summary>
    public class UIAnimCloneAndMove : MonoBehaviour
    {
        [SerializeField]
        private RectTransform target;
        [SerializeField]
        private float moveTime = 0.5f;

        private class Flying
        {
            public RectTransform rt;
            public Vector2 from;
            public float time;
        }

        private List<Flying> flying = new List<Flying>();

        void Awake()
        {
            UIAnimMoveBag._instance = this;
        }

        void OnDestroy()
        {
            if (UIAnimMoveBag._instance == this) UIAnimMoveBag._instance = null;
        }

        public void AddItem(RectTransform rt)
        {
            var clone = Instantiate(rt.gameObject, transform).GetComponent<RectTransform>();
            flying.Add(new Flying { rt = clone, from = rt.anchoredPosition, time = 0f });
        }

        void Update()
        {
            for (int i = flying.Count - 1; i >= 0; i--)
            {
                var f = flying[i];
                f.time += Time.deltaTime;
                float t = Mathf.Clamp01(f.time / moveTime);
                Vector2 to = target != null ? target.anchoredPosition : Vector2.zero;
                f.rt.anchoredPosition = Vector2.Lerp(f.from, to, t);
                if (t >= 1f)
                {
                    Destroy(f.rt.gameObject);
                    flying.RemoveAt(i);
                }
            }
        }
    }
}
