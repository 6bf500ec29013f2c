/*
 * Tracks combo skill state on the battle skill bar. Events that activate or disable the next combo
 * skill carry a Skill. Its id is resolved to the related skill where one is set, and the new state
 * goes to every UIBinderItemSkillBattle.
 */
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler {
		
		[UIBinderAtt(UIPanelType.ItemSkillBattle)]
		public	UIBinder GetUIData4ItemSkillBattle(int instanceID) { return new UIBinderItemSkillBattle(403, instanceID); }

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemSkillBattle() {
			// The handler methods must stay identical in the Remove calls below for unsubscription
			// to match.
			UINotifyMgr.Register<Skill>(ActiveComboSkill_ItemSkillBattle, "game_player_active_next_skill");
			UINotifyMgr.Register<Skill>(InactiveComboSkill_ItemSkillBattle, "game_player_disable_next_skill");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemSkillBattle() {
			UINotifyMgr.Remove<Skill>(ActiveComboSkill_ItemSkillBattle);
			UINotifyMgr.Remove<Skill>(InactiveComboSkill_ItemSkillBattle);
		}

		private void ActiveComboSkill_ItemSkillBattle(Skill sk) {
			var skillId = sk.Id;
			// A positive RelatedSkillId replaces the skill's own id. A skill with Id 12 and
			// RelatedSkillId 10 updates slot 10, while a value of zero or less keeps 12.
			if (sk.RelatedSkillId > 0) {
				skillId = sk.RelatedSkillId;
			}
			UIHub.instance.GetBinders<UIBinderItemSkillBattle>(UIPanelType.ItemSkillBattle).ForEach(i => i.SetSkillComboState(skillId, true));
		}

		private void InactiveComboSkill_ItemSkillBattle(Skill sk) {
			var skillId = sk.Id;
			// The same id resolution is applied when disabling, so enable and disable events for
			// one skill reach the same slot.
			if (sk.RelatedSkillId > 0) {
				skillId = sk.RelatedSkillId;
			}
			UIHub.instance.GetBinders<UIBinderItemSkillBattle>(UIPanelType.ItemSkillBattle).ForEach(i => i.SetNextSkillComboState(skillId, false));
		}
	}
}
