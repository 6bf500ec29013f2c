/*
 * Big PVE map listing chapters from 1 to the highest unlocked chapter plus one. OnStart turns the
 * battle camera off, fills list slot 1 with a single map entry holding the chapter ids, and
 * offsets the list by the map height minus the button height. Closing reopens PVEMain, and OnEnd
 * uses TD.val flags to decide whether to turn the battle camera back on.
 */
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI{
    public class UIBinderPVEBigMain : UIBinder {
        public UIBinderPVEBigMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {
        }

        public override void OnStart() {
            base.OnStart();
            TD.val["ToPVEMain"] = false;
            TD.val["ToPVEBigMain"] = false;
            UIScene_Lobby.instance.ToggleBattleCamera(false);
            onUpdateName(3, DataParserHelper.getMessage(4314));
            List <int> chapters= new List<int>();
            // E.g. highest unlocked chapter 3 gives [1, 2, 3, 4], so one chapter past the unlocked
            // ones is listed too.
            for(int chapter = 1 ; chapter <= UIFeatureBattle.GetUnLockedMaxChapterIndex() + 1; chapter ++ ) {
                chapters.Add (chapter);
            }
            // Wrapped in a one-element list so slot 1 gets a single ItemPVEMap entry carrying the
            // whole chapter list.
            List<List<int>> obj = new List<List<int>>();
            obj.Add(chapters);
            onUpdateLst(1, obj);
            float MapHeight = 0f;
            // Only the first map holder's height is read; with no holder, MapHeight stays 0.
            var itemMapLst = UIHub.instance.GetHolders(UIPanelType.ItemPVEMap);
            foreach (var itemMap in itemMapLst) {
                Rect rect = itemMap.GetComponent<RectTransform> ().rect;
                MapHeight = rect.height;
                break;
            }
            var btnObj = UILinker.instance.GetGameObject (insID, 2);
            if (btnObj != null) {
                float btnheight = btnObj.GetComponent<RectTransform>().rect.height;
                onUpdateLstPos (1, new Vector2 (0, MapHeight - btnheight));
            }
        }

        public override void OnBtnClose() {
            base.OnBtnClose();
            // Set before closing, so OnEnd leaves the camera off while PVEMain opens.
            TD.val["ToPVEMain"] = true;
            UIHub.instance.CloseUI(insID);
            UIHub.instance.LoadUI (UIPanelType.PVEMain);
        }

        /// <summary>
        /// Turns the camera back on unless leaving for PVEMain or for the main town; the
        /// "ToMainTown" flag is cleared here once it has been read as true.
        /// </summary>
        public override void OnEnd() {
            base.OnEnd();
            if (TD.val.ContainsKey ("ToPVEMain") && (bool)TD.val ["ToPVEMain"]) {
            } else {
                if (TD.val.ContainsKey ("ToMainTown") && (bool)TD.val ["ToMainTown"]) {
                    TD.val ["ToMainTown"] = false;
                } else {
                    UIScene_Lobby.instance.ToggleBattleCamera (true);
                }
            }
        }
    }
}
