using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Plays a panel's state animations (open, show, hide, ...): the UIStateObj of the state and the
    /// current group. Play tells whether it took the request; onDone runs once the state's
    /// finishNotifyTime has passed, or at once on Skip.
    /// </summary>
    public class UIStateAnimator : MonoBehaviour
    {
        [SerializeField]
        private List<UIStateObj> states = new List<UIStateObj>();

        public int current_group_filter = 0;

        private Dictionary<UIStateType, float> stateDelays = new Dictionary<UIStateType, float>();
        private UIStateType playing = UIStateType.None;
        private float timeLeft;
        private Action onDone;

        public bool Play(UIStateType state, Action onDone)
        {
            var obj = Find(state);
            if (obj == null)
            {
                return false;
            }
            Finish();
            float delay;
            stateDelays.TryGetValue(state, out delay);
            playing = state;
            timeLeft = delay + obj.finishNotifyTime;
            this.onDone = onDone;
            foreach (var a in obj.objAnimList)
            {
                if (a.obj != null) a.obj.SetActive(state != UIStateType.Hide);
            }
            return true;
        }

        /// <summary>
        /// Ends the state's animation now.
        /// </summary>
        public void Skip(UIStateType state)
        {
            if (playing == state)
            {
                Finish();
            }
        }

        public void SetStateParams(UIStateType state, float delay)
        {
            stateDelays[state] = delay;
        }

        void Update()
        {
            if (playing == UIStateType.None) return;
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0f)
            {
                Finish();
            }
        }

        void Finish()
        {
            playing = UIStateType.None;
            var done = onDone;
            onDone = null;
            if (done != null) done();
        }

        UIStateObj Find(UIStateType state)
        {
            foreach (var s in states)
            {
                if (s.animType == state && s.group_filter == current_group_filter) return s;
            }
            return null;
        }
    }
}
