using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// A cutscene line typed out letter by letter (the newest line types, older ones show whole),
    /// in the frame of its speaker's side. onUpateTxtConDone hears the line's list index when the
    /// line is complete.
    /// </summary>
    public class UIDynamicTxt : MonoBehaviour
    {
        [SerializeField]
        private Text txt;
        [SerializeField]
        private float charsPerSecond = 20f;
        [SerializeField]
        private List<DynamicTxtConState> conStates = new List<DynamicTxtConState>();

        public Action<int> onUpateTxtConDone;

        private string content = string.Empty;
        private float shown;
        private bool isTyping;

        public void SetTxt(string content, bool isNewest, Enum_Cutscene_Dialogue style)
        {
            this.content = content ?? string.Empty;
            if (txt == null)
            {
                txt = UIHolder.GetOrAdd<Text>(gameObject);
            }
            shown = 0f;
            isTyping = isNewest && this.content.Length > 0;
            txt.text = isTyping ? string.Empty : this.content;
            if (!isTyping)
            {
                Done();
            }
        }

        /// <summary>
        /// Shows the frame of the style (its elements) and hides the others.
        /// </summary>
        public void SetConState(int style, bool isNewest)
        {
            foreach (var s in conStates)
            {
                foreach (var e in s.elements)
                {
                    if (e != null) e.SetActive(s.style == style);
                }
            }
        }

        public void ResetCon()
        {
            shown = Mathf.Min(shown, content.Length);
        }

        /// <summary>
        /// Completes a line still typing; false when none was.
        /// </summary>
        public bool FastTyping()
        {
            if (!isTyping)
            {
                return false;
            }
            txt.text = content;
            Done();
            return true;
        }

        void Update()
        {
            if (!isTyping) return;
            shown += charsPerSecond * Time.deltaTime;
            int n = Mathf.Min((int)shown, content.Length);
            txt.text = content.Substring(0, n);
            if (n >= content.Length)
            {
                Done();
            }
        }

        void Done()
        {
            isTyping = false;
            if (onUpateTxtConDone != null)
            {
                var holder = GetComponent<UIHolder>();
                onUpateTxtConDone(holder == null ? 0 : holder.curIdxInList);
            }
        }
    }
}
