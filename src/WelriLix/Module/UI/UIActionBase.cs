using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Base of the widgets that send an event: curEventID is the panel's UIHandler.Evts_ value, and
    /// onCallEvent (set by the panel's UIHolder) takes the id and the payload.
    /// </summary>
    public class UIActionBase : MonoBehaviour
    {
        public int curEventID;
        [HideInInspector]
        public int hostHolderInsID;
        public Action<int, object[]> onCallEvent;

        protected bool isEnable = true;

        public void SetStateType(UIStateType state)
        {
            if (state == UIStateType.Enable || state == UIStateType.Disable)
            {
                SetEnable(state == UIStateType.Enable);
                return;
            }
            var visual = GetComponent<UIStateVisual>();
            if (visual != null)
            {
                visual.SetState(state);
            }
        }

        protected virtual void SetEnable(bool isEnable)
        {
            this.isEnable = isEnable;
            var btn = GetComponent<Button>();
            if (btn != null)
            {
                btn.interactable = isEnable;
            }
        }
    }
}
