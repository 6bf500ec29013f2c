/*
 * Connects the skill item panel to button actions, the guide module and skill notifications. The
 * replace and upgrade actions fetch the UIBinderItemSkill for the ID in arr[0], and replace then
 * advances the guide. All four notifications end in UpdateSkillByServer on every open skill item.
 * Server events pass their error code, while the game and slot events pass 0. It listens on the
 * same event names as the character-skills panel, so one event refreshes both.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Guide;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemSkill)]
        public UIBinder GetUIData4ItemSkill(int instanceID)
        {
            return new UIBinderItemSkill(572, instanceID);
        }

        /// <summary>
        /// 更换
        /// </summary>
        [UIActionAtt(2, UIPanelType.ItemSkill)]
        public void DoReplace_ItemSkill(params object[] arr)
        {
            UIBinderItemSkill binder = UIHub.instance.GetBinder<UIBinderItemSkill>((int)arr[0]);
            binder.DoReplace();
            // The guide advances after DoReplace returns, with nothing checked in between. The key
            // is the ItemSkill enum name plus the button name Btn_Replace.
            Module_Guide.instance.GoNext(UIPanelType.ItemSkill.ToString(), "Btn_Replace");
        }

        /// <summary>
        /// 升级/学习
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemSkill)]
        public void DoUpgrade_ItemSkill(params object[] arr)
        {
            UIBinderItemSkill binder = UIHub.instance.GetBinder<UIBinderItemSkill>((int)arr[0]);
            // Upgrade does not advance the guide.
            binder.DoUpgrade();
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemSkill()
        {
            UINotifyMgr.Register<QuestSkillLevelup>(this.UpdateCharaSkillsByGame_ItemSkill, "game_skill_quest_update");
            UINotifyMgr.Register<int>(this.UpdateCharaSkillsByServer_ItemSkill, "Server_UpdateSkillSlot");
            UINotifyMgr.Register<int>(this.UpdateCharaSkillsByServerLearnSkill_ItemSkill, "Server_LearnSkill");
            UINotifyMgr.Register<string>(this.UpdateSkillBySkillSlotUpdate_ItemSkill, "UI_SelectSkillSlot_CharaSkill");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemSkill()
        {
            UINotifyMgr.Remove<QuestSkillLevelup>(this.UpdateCharaSkillsByGame_ItemSkill);
            UINotifyMgr.Remove<int>(this.UpdateCharaSkillsByServer_ItemSkill);
            UINotifyMgr.Remove<int>(this.UpdateCharaSkillsByServerLearnSkill_ItemSkill);
            UINotifyMgr.Remove<string>(this.UpdateSkillBySkillSlotUpdate_ItemSkill);
        }

        private void UpdateCharaSkillsByGame_ItemSkill(QuestSkillLevelup quest)
        {
            // The quest payload is ignored and 0 is passed as the code. A game-side level-up
            // therefore makes the same call as a server result with code 0.
            UIHub.instance.GetBinders<UIBinderItemSkill>(UIPanelType.ItemSkill).ForEach(i => i.UpdateSkillByServer(0));
        }

        private void UpdateCharaSkillsByServer_ItemSkill(int error)
        {
            UIHub.instance.GetBinders<UIBinderItemSkill>(UIPanelType.ItemSkill).ForEach(i => i.UpdateSkillByServer(error));
        }

        private void UpdateCharaSkillsByServerLearnSkill_ItemSkill(int error)
        {
            UIHub.instance.GetBinders<UIBinderItemSkill>(UIPanelType.ItemSkill).ForEach(i => i.UpdateSkillByServer(error));
        }
        private void UpdateSkillBySkillSlotUpdate_ItemSkill(string con)
        {
            // The slot string is ignored, and only a refresh with code 0 is issued.
            UIHub.instance.GetBinders<UIBinderItemSkill>(UIPanelType.ItemSkill).ForEach(i => i.UpdateSkillByServer(0));
        }
    }

}
