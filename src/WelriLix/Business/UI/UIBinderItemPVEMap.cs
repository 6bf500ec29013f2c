/*
 * Receives a List<int> of chapter ids, as UIBinderPVEBigMain builds it, and passes it unchanged to
 * list slot 1; a non-List<int> argument becomes null.
 */
using System.Collections.Generic;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI{
    public class UIBinderItemPVEMap : UIBinder {
        public UIBinderItemPVEMap(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {
        }

        private List<int> chapterIdLst;
        public override void OnStart(object info) {
            base.OnStart(info);
            chapterIdLst = info as List<int>;
            onUpdateLst(1, chapterIdLst);
        }
    }
}
