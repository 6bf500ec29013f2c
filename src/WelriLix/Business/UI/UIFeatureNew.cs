/*
 * Tracks which UI elements show a tip for each tip key and updates them whenever a tip value
 * changes. Elements are registered with Add and dropped with Remove, identified by holder instance
 * id, object id and whether the element is a text counter. Notify is the one place that turns a
 * value into shown, hidden or counted elements. OnStart must run for Notify to receive
 * "TipsUpdate" broadcasts, and OnEnd unregisters it and forgets every registration. Notify also
 * rewrites the value for some keys and re-notifies related keys, so one update can change several
 * sets of elements.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI {
    /// <summary>
    /// Functionality manager of tips of integration
    /// </summary>
    public class UIFeatureNew {

        /// <summary>
        /// Unique instance
        /// </summary>
		private static UIFeatureNew _instance;

        /// <summary>
        /// Tips keys of a pet's red dots (TipsManager tips types): combinable from pieces, star up, wake up.
        /// </summary>
        public const string PetInfo_PetPieceCombineNewKey = "13";
        public const string PetInfo_PetStarUpNewKey = "14";
        public const string PetInfo_PetWakeUpNewKey = "16";
		
        /// <summary>
        /// Dictionary of tips on dynamic
        /// </summary>
		private Dictionary<string, List<Pair<Pair<int, int>, bool>>> objDict = new Dictionary<string, List<Pair<Pair<int, int>, bool>>>();

        /// <summary>
        /// A public prop for other classes to call
        /// </summary>
		public static UIFeatureNew instance {
            get {
                // The instance is created on first access and then kept, and the private
                // constructor makes it the only instance.
                if (_instance == null) {
					_instance = new UIFeatureNew();
                }

                return _instance;
            }
        }

        /// <summary>
        /// A constructor
        /// </summary>
		private UIFeatureNew () {

        }

        /// <summary>
        /// To record a new prompt.
        /// </summary>
        public void Add(string enumID, int holderInsID, int objID, bool isTxt = false) {
            // An element belongs to at most one key. Any existing registration with the same
            // holder, object and text flag is removed from the first key that holds it before
            // being re-added below.
            foreach(var m in objDict.Values) {
                bool breaker = false;
                foreach(var k in m) {
                   if (k.first.first == holderInsID && k.first.second == objID && k.second == isTxt) {
                       breaker = true;
                       m.Remove(k);
                       break;
                   }
                }
                if(breaker) { 
                    break;
                }
            }

            // When the key has no list yet, a new one is made and added to the dictionary.
            // Otherwise the existing list is stored back under its own key.
            List<Pair<Pair<int, int>, bool>> list = objDict.Val(enumID) ?? new List<Pair<Pair<int, int>, bool>>();
            list.Add(new Pair<Pair<int, int>, bool>(new Pair<int, int>(holderInsID, objID), isTxt));
            if (objDict.Val(enumID) != null) {
                objDict[enumID] = list;
            } else {
                objDict.Add(enumID, list);
            }
            
            // Notifying with the current tip value makes the new element show the right state at
            // once, without waiting for the next broadcast.
            Notify(enumID, UIFeatureTips.getTipsValue(enumID));
        }

        /// <summary>
        /// To remove a record of tipss.
        /// </summary>
        public void Remove(string enumID, int holderInsID, int objID, bool isTxt = false) {
            // A null key is ignored.
            if (enumID == null) { return; }

            List<Pair<Pair<int, int>, bool>> list = objDict.Val(enumID);
            if (list != null) {
                // The element is hidden as soon as the key has a list, even if this element was
                // not registered under it. When the key has no list, nothing is hidden.
                UILinker.instance.UpdateState(holderInsID, objID, UIStateType.Hide);

                for (int i = 0; i < list.Count; i++) {
                    if (list[i].first.first == holderInsID && list[i].first.second == objID && list[i].second == isTxt) {
                        list.Remove(list[i]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Used to start the listener for UIFeatureNew
        /// </summary>
        public void OnStart() {
            // Notify receives the (key, value) pairs sent under the "TipsUpdate" name.
            UINotifyMgr.Register<string, int>(Notify, "TipsUpdate");
        }

        /// <summary>
        /// Used to unregister the listener for UIFeatureNew
        /// </summary>
        public void OnEnd() {
            UINotifyMgr.Remove<string, int>(Notify);
            // Clearing drops all registrations, so after another OnStart no element shows anything
            // until it is added again.
            objDict.Clear();
        }

        /// <summary>
        /// Used to notify all of interests on value-fresh.
        /// </summary>
        public void Notify(string enumid, int newVal) {
            // With no registrations the list is empty, but the rewrites and re-notifications below
            // still run.
            List<Pair<Pair<int, int>, bool>> list = objDict.Val(enumid) ?? new List<Pair<Pair<int, int>, bool>>();

            // Key "37" ignores the incoming value and uses the sum of its seven sub-keys, "37_1"
            // to "37_7".
            if (enumid == "37") {
                newVal = UIFeatureTips.getTipsValue("37_1") 
                        + UIFeatureTips.getTipsValue("37_2")
                        + UIFeatureTips.getTipsValue("37_3")
                        + UIFeatureTips.getTipsValue("37_4")
                        + UIFeatureTips.getTipsValue("37_5")
                        + UIFeatureTips.getTipsValue("37_6")
                        + UIFeatureTips.getTipsValue("37_7");
            }
            // When there is new equipment, key "1011" is hidden and the separate "1011_NewEquip"
            // key is notified with 1. Otherwise that key gets 0 and "1011" keeps its value.
            if(enumid == "1011") {
                if(GameSystem.TipsManager.Instance.hasNewEquip()) {
                    newVal = 0;
                    Notify("1011_NewEquip", 1);
                } else {
                    Notify("1011_NewEquip", 0);
                }
            }
            
            
            // For each n from 1 to 7, "1035_n" is held at 0 while the stored value of "1034_n" is
            // positive, and once that value is 0, notifying "1034_n" re-sends "1035_n" with its
            // stored value. For example, with 1034_3 at 2 and 1035_3 at 5, 1035_3 stays hidden;
            // when 1034_3 drops to 0, 1035_3 is re-sent with 5 and now shows.
            if (enumid == "1035_1" && UIFeatureTips.getTipsValue("1034_1") > 0) { newVal = 0; }
            if (enumid == "1034_1" && UIFeatureTips.getTipsValue("1034_1") == 0) { 
                Notify("1035_1", UIFeatureTips.getTipsValue("1035_1"));
            }

            if (enumid == "1035_2" && UIFeatureTips.getTipsValue("1034_2") > 0) { newVal = 0; }
            if (enumid == "1034_2" && UIFeatureTips.getTipsValue("1034_2") == 0) { 
                Notify("1035_2", UIFeatureTips.getTipsValue("1035_2"));
            }
            
            if (enumid == "1035_3" && UIFeatureTips.getTipsValue("1034_3") > 0) { newVal = 0; } 
            if (enumid == "1034_3" && UIFeatureTips.getTipsValue("1034_3") == 0) { 
                Notify("1035_3", UIFeatureTips.getTipsValue("1035_3"));
            }
            
            if (enumid == "1035_4" && UIFeatureTips.getTipsValue("1034_4") > 0) { newVal = 0; }
            if (enumid == "1034_4" && UIFeatureTips.getTipsValue("1034_4") == 0) { 
                Notify("1035_4", UIFeatureTips.getTipsValue("1035_4"));
            } 
            
            if (enumid == "1035_5" && UIFeatureTips.getTipsValue("1034_5") > 0) { newVal = 0; }
            if (enumid == "1034_5" && UIFeatureTips.getTipsValue("1034_5") == 0) { 
                Notify("1035_5", UIFeatureTips.getTipsValue("1035_5"));
            }
            
            if (enumid == "1035_6" && UIFeatureTips.getTipsValue("1034_6") > 0) { newVal = 0; }
            if (enumid == "1034_6" && UIFeatureTips.getTipsValue("1034_6") == 0) { 
                Notify("1035_6", UIFeatureTips.getTipsValue("1035_6"));
            }
            
            if (enumid == "1035_7" && UIFeatureTips.getTipsValue("1034_7") > 0) { newVal = 0; }
            if (enumid == "1034_7" && UIFeatureTips.getTipsValue("1034_7") == 0) { 
                Notify("1035_7", UIFeatureTips.getTipsValue("1035_7"));
            }

            list.ForEach((i) => {
                // A value of 0 or less hides every element registered for the key.
                if (newVal > 0) {
                    // Text elements show the count, capped so that 150 shows "99+" and 7 shows
                    // "7". Dot elements only change visibility.
                    if (i.second) {
                        if (newVal > 99) {
                            UILinker.instance.UpdateText(i.first.first, i.first.second, "99+");
                        } else {
                            UILinker.instance.UpdateText(i.first.first, i.first.second, newVal.ToString());
                        }
                    }
                    GameSystem.SystemUnlockStatus unlockStatus = new GameSystem.SystemUnlockStatus();
                    // These keys are tied to a system unlock id, so a key whose system is reported
                    // disabled stays hidden even with a positive value.
                    if (enumid == "1016" || enumid == "1010" || enumid == "34" || enumid.IndexOf("1036_") == 0 || enumid == "1035_8" ||
                        enumid == "1013" || enumid == "29" || enumid == "1011" || enumid.IndexOf("16_") == 0 || enumid == "1017" ||
                        enumid == "1025" || enumid == "1022" || enumid == "1019" || enumid == "1007" || enumid == "1029" || enumid == "25" ||
                        enumid == "1014" || enumid == "1037" || enumid == "1003" || enumid.IndexOf("37_") == 0 || enumid == "1040") {
                        if (enumid == "1016") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("3"); } 
                        else if (enumid == "1010") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("15"); } 
                        else if (enumid == "34") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("33"); } 
                        else if (enumid.IndexOf("1036_") == 0) { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("22"); } 
                        else if (enumid == "1035_8") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("21"); } 
                        else if (enumid == "1013") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("17"); } 
                        else if (enumid == "29") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("1"); } 
                        else if (enumid == "1011") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("2"); } 
                        else if (enumid.IndexOf("16_") == 0) { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("25"); } 
                        else if (enumid == "1017") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("24"); } 
                        else if (enumid == "1025") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("36"); } 
                        else if (enumid == "1022") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("4"); } 
                        else if (enumid == "1019") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("5"); } 
                        else if (enumid == "1007") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("7"); } 
                        else if (enumid == "1029" || enumid == "25") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("8"); } 
                        else if (enumid == "1014") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("12"); } 
                        else if (enumid == "1037") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("13"); } 
                        else if (enumid == "1003") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("14"); } 
                        else if (enumid == "1040") { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("9"); }
                        else if (enumid.IndexOf("37_") == 0) { unlockStatus = GameSystem.SystemUnlockManager.GetUnlock("21"); }
                        // A null status, or one that is not disabled, shows the element. Keys
                        // outside the list above are always shown when their value is positive.
                        if (unlockStatus != null && unlockStatus.enable == false) {
                            UILinker.instance.UpdateState(i.first.first, i.first.second, UIStateType.Hide);
                        } else { UILinker.instance.UpdateState(i.first.first, i.first.second, UIStateType.Show);  }
                    } else {
                        UILinker.instance.UpdateState(i.first.first, i.first.second, UIStateType.Show);
                    }
                } else { UILinker.instance.UpdateState(i.first.first, i.first.second, UIStateType.Hide); }
            });
        }
    }
}
