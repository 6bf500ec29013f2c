/*
 * Builds the floor numbers 1 to UIFeatureSkyTower.GetMaxFloor() and reverses them so the highest
 * floor comes first (max 3 gives [3, 2, 1]), then fills list slot 1; a maximum of 0 or less gives
 * an empty list.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI
{

    public class UIBinderItemTowerAllFloor : UIBinder {
        public UIBinderItemTowerAllFloor(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private List<int> floorLst;
        public override void OnStart(object info) {
            base.OnStart(info);
            floorLst = new List<int>();
            for(int i = 0 ; i < UIFeatureSkyTower.GetMaxFloor(); i++) {
                floorLst.Add(i + 1);
            }
            floorLst.Reverse();
            onUpdateLst(1, floorLst);
        }
    }
}
