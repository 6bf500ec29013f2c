/*
 * Connects the character-skills panel to button input and to game and server events. Button
 * actions fetch the UIBinderCharaSkills for an instance ID from the argument array and call one
 * method on it. Notification handlers are added and removed as a pair under Events4NotifyAtt(true)
 * and Events4NotifyAtt(false). Each handler fans its event out to every open CharaSkills binder
 * returned by GetBinders. Removal passes only the delegate, so each Register needs a matching
 * Remove with the same method and type argument.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.CharaSkills)]
        public UIBinder GetUIData4CharaSkills(int instanceID)
        {
            return new UIBinderCharaSkills(521, instanceID);
        }

        /// <summary>
        /// Action 3 closes the panel. There is no null test, so the binder for arr[0] must exist.
        /// </summary>
        [UIActionAtt(3, UIPanelType.CharaSkills)]
        public void Close_CharaSkills(params object[] arr)
        {
            UIBinderCharaSkills binder = UIHub.instance.GetBinder<UIBinderCharaSkills>((int)arr[0]);
            binder.OnBtnClose();
        }

        /// <summary>
        /// The argument order differs from the other actions here: arr[0] is the menu index passed
        /// to CheckMenu and arr[1] is the instance ID. For example, arr = {2, 7} checks menu 2 on
        /// instance 7.
        /// </summary>
        [UIActionAtt(1, UIPanelType.CharaSkills)]
        public void CheckMenu_CharaSkills(params object[] arr)
        {
            UIBinderCharaSkills binder = UIHub.instance.GetBinder<UIBinderCharaSkills>((int)arr[1]);
            binder.CheckMenu((int)arr[0]);
        }

        /// <summary>
        /// Action 2 shows runes through ShowSelectedSkillRunes, while action 4 below calls
        /// ShowSkillRunes instead.
        /// </summary>
        [UIActionAtt(2, UIPanelType.CharaSkills)]
        public void ShowRunes_CharaSkills_(params object[] arr)
        {
            UIBinderCharaSkills binder = UIHub.instance.GetBinder<UIBinderCharaSkills>((int)arr[0]);
            binder.ShowSelectedSkillRunes();
        }

        [UIActionAtt(4, UIPanelType.CharaSkills)]
        public void ShowSkillRunes_CharaSkills(params object[] arr)
        {
            UIBinderCharaSkills binder = UIHub.instance.GetBinder<UIBinderCharaSkills>((int)arr[0]);
            binder.ShowSkillRunes();
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CharaSkills()
        {
            // Each type argument fixes the payload expected on that event name. QuestSkillLevelup
            // goes with the quest update, int codes with the server results, and string with slot
            // selection.
            UINotifyMgr.Register<QuestSkillLevelup>(this.UpdateCharaSkillsByGame_CharaSkills, "game_skill_quest_update");
            UINotifyMgr.Register<int>(this.UpdateCharaSkillsByServer_CharaSkills, "Server_UpdateSkillSlot");
            UINotifyMgr.Register<int>(this.UpdateCharaSkillsByServerLearnSkill_CharaSkills, "Server_LearnSkill");
            UINotifyMgr.Register<string>(this.UpdateSkillDesAndSkillLst_CharaSkills, "UI_SelectSkillSlot_CharaSkill");
            // Rune add and rune unlock are separate events, yet both handlers end in
            // UpdateSkillDesByRune.
            UINotifyMgr.Register<int>(this.UpdateSkillDesByRunes_CharaSkills, "Server_SkillAddRune");
            UINotifyMgr.Register<int>(this.UpdateRunesByUnLock_CharaSkills, "Server_UnlockRune");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CharaSkills()
        {
            // Mirrors the six registrations above one to one.
            UINotifyMgr.Remove<QuestSkillLevelup>(this.UpdateCharaSkillsByGame_CharaSkills);
            UINotifyMgr.Remove<int>(this.UpdateCharaSkillsByServer_CharaSkills);
            UINotifyMgr.Remove<int>(this.UpdateCharaSkillsByServerLearnSkill_CharaSkills);
            UINotifyMgr.Remove<string>(this.UpdateSkillDesAndSkillLst_CharaSkills);
            UINotifyMgr.Remove<int>(this.UpdateSkillDesByRunes_CharaSkills);
            UINotifyMgr.Remove<int>(this.UpdateRunesByUnLock_CharaSkills);
        }

        private void UpdateCharaSkillsByGame_CharaSkills(QuestSkillLevelup skilllevelup)
        {
            // The level-up payload is not read. Every open panel simply refreshes through
            // UpdateCharaSkillsByGame.
            UIHub.instance.GetBinders<UIBinderCharaSkills>(UIPanelType.CharaSkills).ForEach(i => i.UpdateCharaSkillsByGame());
        }

        private void UpdateCharaSkillsByServer_CharaSkills(int error)
        {
            // The server error code goes to each binder unchanged. Any meaning of a nonzero code
            // is left to the binder.
            UIHub.instance.GetBinders<UIBinderCharaSkills>(UIPanelType.CharaSkills).ForEach(i => i.UpdateCharaSkillsByServer(error));
        }

        private void UpdateCharaSkillsByServerLearnSkill_CharaSkills(int error)
        {
            UIHub.instance.GetBinders<UIBinderCharaSkills>(UIPanelType.CharaSkills).ForEach(i => i.UpdateCharaSkillsByServerLearnSkill(error));
        }

        private void UpdateSkillDesAndSkillLst_CharaSkills(string newParam)
        {
            // The selected-slot string is forwarded as is, to refresh both the skill description
            // and the skill list.
            UIHub.instance.GetBinders<UIBinderCharaSkills>(UIPanelType.CharaSkills).ForEach(i=>i.UpdateSkillDesAndSkillLst(newParam));            
        }

        private void UpdateSkillDesByRunes_CharaSkills(int error)
        {
            UIHub.instance.GetBinders<UIBinderCharaSkills>(UIPanelType.CharaSkills).ForEach(i => i.UpdateSkillDesByRune(error));
        }
        private void UpdateRunesByUnLock_CharaSkills(int error)//碎片解锁时刷新
        {
            // Reuses the rune description refresh, passing along the unlock result code.
            UIHub.instance.GetBinders<UIBinderCharaSkills>(UIPanelType.CharaSkills).ForEach(i => i.UpdateSkillDesByRune(error));
        }
    }

}
