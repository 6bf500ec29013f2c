using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The look of a widget per state: the selected mark shows while Selected, the disabled cover
    /// while Disable; the frame effect plays on demand.
    /// </summary>
    public class UIStateVisual : MonoBehaviour
    {
        [SerializeField]
        private GameObject selectedObj;
        [SerializeField]
        private GameObject disabledObj;
        [SerializeField]
        private GameObject frameAnimEff;

        public UIStateType curState = UIStateType.None;

        public void SetState(UIStateType state)
        {
            curState = state;
            if (selectedObj != null && (state == UIStateType.Selected || state == UIStateType.Deselected))
            {
                selectedObj.SetActive(state == UIStateType.Selected);
            }
            if (disabledObj != null && (state == UIStateType.Enable || state == UIStateType.Disable))
            {
                disabledObj.SetActive(state == UIStateType.Disable);
            }
        }

        public void PlayFrameAnimEff(bool isPlay)
        {
            if (frameAnimEff != null)
            {
                frameAnimEff.SetActive(isPlay);
            }
        }
    }
}
