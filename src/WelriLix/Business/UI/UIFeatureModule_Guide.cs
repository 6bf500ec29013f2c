/*
 * Holds built-in guide step definitions and locates the UIButton that a guide step points at on an
 * open panel. getButton resolves the panel and the event from numeric or named strings, using
 * GetEventsNameList to turn an event name into an index through reflection over UIHandler. It then
 * asks UIHub for the panel's holders and picks a button by event index or, failing that, by
 * GameObject name. dict_guide_config is filled once by the static constructor and is a public,
 * writable field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using WelriLix.Module.UI;
using UnityEngine;
using System.Reflection;

namespace WelriLix.Business.UI {
	/// <summary>
	/// Functionality manager of Guide functionality
	/// </summary>
    public static class UIFeatureModule_Guide {

        /// <summary>
        /// Client data supposed to deafult in the same format which need not support by server.
        /// </summary>
        public static Dictionary<int, guide_config> dict_guide_config;
        static UIFeatureModule_Guide () {
            // Two steps in group 0, where index gives their order. Positions are stored as "x;y"
            // strings and sizes as "WxH" strings. The second step sets no panel_type or
            // panel_button, so those fields keep their defaults.
            Dictionary<int, guide_config> temp = new Dictionary<int, guide_config>();
            temp.Add(111111110, new guide_config() {
                id = 111111110,
                group = 0,
                index = 2,
                condition = string.Empty,
                panel_limit = "1",
                panel_type = UIPanelType.Test.ToString(),
                panel_button = (4).ToString(),
                hollow_position = "-140;490",
                hollow_size = "305x100",
                content = "11111111111111",
                content_position = "0;0",
                content_confirm = 0,
                content_style = "0"
            });  // TEST
            temp.Add(111111111, new guide_config() {
                id = 111111111,
                group = 0,
                index = 1,
                condition = string.Empty,
                panel_limit = "1",
                hollow_position = "124;-497",
                hollow_size = "305x100",
                content = "222222222222",
                content_position = "0;-250",
                content_confirm = 1,
                content_style = "1"
            });

            dict_guide_config = temp;

        }

        /// <summary>
        /// Twice onclick events on those buttons.
        /// </summary>
        public static bool CheckParticularPanels(int panelTypID) {
            // True only for these five list panel types. Every other id gives false.
            if (panelTypID == (int)UIPanelType.List_YuanDi || 
                panelTypID == (int)UIPanelType.List_WenZi || 
                panelTypID == (int)UIPanelType.List_FuNvLv ||
                panelTypID == (int)UIPanelType.List_YouJian ||
                panelTypID == (int)UIPanelType.List_Friend) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// It is used to find a button on a pannel for the first time.
        /// </summary>
        public static UIButton getButton(string panelTypName, string btnEvtName, int index = 0) {
            List<UIButton> btnList = new List<UIButton>();
            int outResult = -1;
            int outBtnResult = -1;
            int tmpidx = index;
            UIPanelType panelTypeID = UIPanelType.None;
            // A numeric panel string is cast straight to UIPanelType. Anything else is looked up
            // by name through UILinker.
            if (int.TryParse(panelTypName, out outResult)) {
                panelTypeID = (UIPanelType)outResult;
            } else {
                panelTypeID = UILinker.instance.GetPanelTypeByName(panelTypName);
            }
            List<string> evtNameList = GetEventsNameList(panelTypeID);
            int btnEvtID = -1;
            // A numeric event string is taken as the event index itself. A name becomes its
            // position in the panel's event list, or -1 when it is absent.
            if (int.TryParse(btnEvtName, out outBtnResult)) {
                btnEvtID = outBtnResult;
            } else {
                btnEvtID = evtNameList.IndexOf(btnEvtName);
            }

            if (btnEvtID >= 0) {
                List<UIHolder> holders = UIHub.instance.GetHolders(panelTypeID);
                
                if (holders.Count > 0) {
                    // Only the first holder's embed flag is checked, and that flag decides how the
                    // whole set is searched.
                    bool is_embed = holders[0].isEmbed;
                    if (is_embed) {
                        // An embedded holder sits inside a list. Its host object is found through
                        // the parent holder, and the host's UIList gives the scroll direction.
                        GameObject hostObj = UIHub.instance.GetHolder(holders[0].parentHolderInsID)
                            .GetObj(holders[0].hostLstObjid);
                        UIList uiOut = hostObj.GetComponent<UIList>();

                        // Sorting puts the holders in on-screen order: top to bottom for vertical
                        // lists (larger y first) and left to right for horizontal ones. index then
                        // picks the nth visible item, and it must be below the holder count or the
                        // lookup throws.
                        if (uiOut.is_V) {
                            holders = holders.OrderByDescending(i => i.rectTransform.anchoredPosition.y).ToList();
                        } else if (uiOut.is_U) {
                            holders = holders.OrderBy(i => i.rectTransform.anchoredPosition.x).ToList();
                        }
                        GameObject obj = holders[tmpidx].GetEvt(btnEvtID);
                        if (obj != null) {
                            btnList.Add(obj.GetComponent<UIButton>());
                        }

                        
                    } else {
                        // Outside lists, index is ignored and the first holder that has the event
                        // supplies the button.
                        foreach (UIHolder holder in holders) {
                            GameObject obj = holder.GetEvt(btnEvtID);
                            if (obj != null) {
                                btnList.Add(obj.GetComponent<UIButton>());
                                break;
                            }
                        }
                    }
                }
            }

            // Fallback for an event name not found in the list. Every holder's child UIButtons are
            // matched by GameObject name, and the first match is the one returned.
            if (btnEvtID == -1) {
                List<UIHolder> holders = UIHub.instance.GetHolders(panelTypeID);
                foreach (UIHolder holder in holders) {
                    // The holder argument converts to bool through UnityEngine.Object, so it is
                    // true while the holder exists and inactive children are searched too.
                    UIButton[] buttons = holder.GetComponentsInChildren<UIButton>(holder);
                    foreach (UIButton button in buttons) {
                        if (button.gameObject.name == btnEvtName) {
                            btnList.Add(button);
                        }
                    }

                }
            }
            // Returns null when neither path found a button.
            if (btnList.Count > 0) {
                return btnList[0];
            } else {
                return null;
            }
        }

        /// <summary>
        /// A method to get all of functions of UIHandler
        /// </summary>
        private static List<string> GetEventsNameList(UIPanelType panelTypeID) {
            Type type = typeof(UIHandler);
            List<string> evtNameList = new List<string>();
            // Scans UIHandler's public methods for the inspector attribute whose panel type
            // matches, then calls that method on UIHandler.instance to get the event names. A
            // later match overwrites an earlier one, and with no match the list stays empty.
            foreach (MethodInfo m in type.GetMethods()) {
                foreach (WelriLix.Module.UI.EvtsAtt4UIInspector nsa in m.GetCustomAttributes(typeof(WelriLix.Module.UI.EvtsAtt4UIInspector), false)) {
                    if (panelTypeID == nsa.uiPanelType && m != null) {
                        evtNameList = m.Invoke(UIHandler.instance, null) as List<string>;
                    }
                }
            }
            return evtNameList;
        }
    }
}
