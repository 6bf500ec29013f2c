using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// A button of a panel: a click sends its event with the panel's instance id and the kind of
    /// press (a long-press button's handler tells them apart) as payload.
    /// </summary>
    public class UIButton : UIActionBase
    {
        private bool isInit;

        void Awake()
        {
            Init();
        }

        public void Init()
        {
            if (isInit) return;
            isInit = true;
            var btn = GetComponent<Button>();
            if (btn == null)
            {
                btn = gameObject.AddComponent<Button>();
            }
            btn.onClick.AddListener(OnAction);
        }

        /// <summary>
        /// The button's press: its event goes to the panel.
        /// </summary>
        public void OnAction()
        {
            if (isEnable && onCallEvent != null)
            {
                onCallEvent(curEventID, new object[] { hostHolderInsID, Btn_EvtTyp.NormalClick });
            }
        }
    }
}
