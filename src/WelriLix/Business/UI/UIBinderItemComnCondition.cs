/*
 * Shows one condition line in a UI item. The condition string from the start info supplies the
 * description for text slot 1, and its completion check drives the show/hide state of slot 2. If
 * the condition is not yet met, the binder listens on the condition's first notify key and
 * rechecks on each notification until OnEnd removes the listener.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;

using System;

namespace WelriLix.Business.UI {
    public class UIBinderItemComnCondition : UIBinder {
        bool _isComplete;

        string condition;
        List<string> ns;
        public UIBinderItemComnCondition(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {}

        string desc {
            set {
                onUpdateTxt(1, value);
            }
        }

        /// <summary>
        /// Setting this also toggles slot 2, so every recheck updates the UI.
        /// </summary>
        bool isComplete {
            get {
                return _isComplete;
            }
            set {
                _isComplete = value;
                onUpdateState_ShowOrHide(2, value);
            }
        }
        public override void OnStart(object info) {
            base.OnStart(info);

            condition = info.ToString();

            // Only the first description is shown. More than one is logged as an error, and none
            // leaves the text empty.
            var des = DataParserHelper.getAllConditionsDesctription(condition, 1);

            if(des == null || des.Count <= 0) {
                desc = string.Empty;
            } else {
                if(des.Count > 1) {
                    Debug.LogError("one story has more than one condition!!!");
                }

                desc = des[0];
            }

            UpdateState();

            if(!isComplete) {
                ns = DataGetHelper.getConditionNotifyStringList(condition);

                if(ns != null && ns.Count > 0) {
                    // Removing an earlier registration first keeps a repeated OnStart from
                    // registering the same handler twice.
                    if(UINotifyMgr.Contain(NotifyUpdateConditionInfo)) {
                        UINotifyMgr.Remove(NotifyUpdateConditionInfo);
                    }

                    UINotifyMgr.Register(NotifyUpdateConditionInfo, ns[0]);
                }
            }
        }

        void UpdateState() {
            isComplete = DataGetHelper.CheckConditionString(condition);
        }

        public void NotifyUpdateConditionInfo() {
            UpdateState();
        }

        public override void OnEnd() {
            base.OnEnd();

            if(ns != null && ns.Count > 0) {
                UINotifyMgr.Remove(NotifyUpdateConditionInfo);
            }

        }
    }
}
