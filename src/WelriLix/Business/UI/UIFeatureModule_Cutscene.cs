/*
 * Drives entering and leaving the cutscene panel through UIHub and fills dialogue placeholders
 * from the player's character data. PreModuleCutscene(true) hides all UI and
 * LoadModuleCutsceneUI(false) shows it again, so the two calls bracket a cutscene. The string
 * helpers are applied to each dialogue line's text, speaker and avatar.
 */
using System;
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
namespace WelriLix.Business.UI {
    /// <summary>
    /// Functionality manager of dialogue UI
    /// </summary>
    public static class UIFeatureModule_Cutscene {

        /// <summary>
        /// Preload UI
        /// </summary>
        public static void PreModuleCutscene(bool isEnterOrExit) {
            // Passing false does nothing. The hidden UI comes back only through
            // LoadModuleCutsceneUI(false).
            if (isEnterOrExit) { UIHub.instance.HideAll(); }
        }

        /// <summary>
        /// It is used to decide if cutscene UI has already loaded
        /// </summary>
        public static void LoadModuleCutsceneUI(bool isLoadOrUnload) {
            if (isLoadOrUnload) {
                GameObject gameObjectUI = UIHub.instance.LoadUI(UIPanelType.Module_Cutscene, null);
                // Reparenting moves the new panel under the cutscene root instead of wherever
                // LoadUI placed it.
                gameObjectUI.transform.SetParent(UIAsset.instance.root_Cutscene);
            } else {
                UIHub.instance.CloseUI(UIPanelType.Module_Cutscene);
                UIHub.instance.ShowAll();
            }
        }

        public static string GetSpeakContent(string s) {
            string tmp = s;
            // Both the ASCII-bracket and the full-width-bracket forms of the name token are
            // replaced with the character's name.
            if (tmp.IndexOf("[name]", StringComparison.OrdinalIgnoreCase) >= 0) {
                tmp = tmp.Replace("[name]", DataStorage.Instance.my_character_info.name);
            }
            if (tmp.IndexOf("【name】", StringComparison.OrdinalIgnoreCase) >= 0) {
                tmp = tmp.Replace("【name】", DataStorage.Instance.my_character_info.name);
            }
            return tmp;
        }

        public static string GetSpeakerName(string s) {
            // Only an exact "[name]" is swapped. Any other speaker string is returned as given.
            return s == "[name]" ? DataStorage.Instance.my_character_info.name : s;
        }

        /// <summary>
        /// It is used to get speaker who is suggested by system default.
        /// </summary>
        public static string GetSpeakerAvatar(string s) {
            string tmp = s;
            // For the avatar token, careers 1 to 3 each pick an image name. Any other career
            // returns "[avatar]" unchanged.
            if (s == "[avatar]") {
                if (DataStorage.Instance.my_character_info.career == 1) {
                    tmp = "UI_Green_Hands_ZS";
                }
                else if (DataStorage.Instance.my_character_info.career == 2) {
                    tmp = "UI_Green_Hands_FS";
                }
                else if (DataStorage.Instance.my_character_info.career == 3) {
                    tmp = "UI_Green_Hands_CK";
                }
            }

            return tmp;
        }

        public static int GetEmojiPosID(string avatar, int posID) {
            int id = 1;
            // The avatar token maps careers 1, 2 and 3 to ids 11, 12 and 13, and any other career
            // to 1. Other avatars use posID raised to at least 1, so 0 or -3 give 1 and 5 gives 5.
            if (avatar == "[avatar]") {
                switch (DataStorage.Instance.my_character_info.career) {
                    case 1:
                        id = 11;
                        break;
                    case 2:
                        id = 12;
                        break;
                    case 3:
                        id = 13;
                        break;
                }
            } else {
                id = posID < 1 ? 1 : posID;
            }

            return id;
        }
    }
}
