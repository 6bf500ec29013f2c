/*
 * Connects the battle main panel to the UI framework. Numbered actions tagged for
 * UIPanelType.BattleMain take an argument array, look up one UIBinderBattleMain through UIHub by
 * the instance id in that array, and call a click or chat method on it. AddNotifyEvts_BattleMain
 * subscribes private handlers to named game events, and each handler forwards to every BattleMain
 * binder UIHub returns. RemoveNotifyEvts_BattleMain detaches the same delegates.
 * GetUIData4BattleMain builds the binder for each new instance.
 */
using GameSystem;
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler{

		/// <summary>
		/// Flips the shared isActiveBattle flag and passes the new value to the lobby scene's
		/// battle camera, so two calls in a row restore the original camera state.
		/// </summary>
		[UIActionAtt(1,UIPanelType.BattleMain) ]
		public void Test_BattleMain(params object[] arr) {
			isActiveBattle = !isActiveBattle;
			UIScene_Lobby.instance.ToggleBattleCamera(isActiveBattle);
		}

		[UIActionAtt(2,UIPanelType.BattleMain) ]
		public void FightBoss_BattleMain(params object[] arr) {
			// arr[0] must hold a boxed int instance id, since unboxing a long or any other type
			// into int throws InvalidCastException.
			UIHub.instance.GetBinder<UIBinderBattleMain>((int)arr[0]).OnClickFightBoss();
		}

		[UIActionAtt(4,UIPanelType.BattleMain) ]
		public void Cutscene_BattleMain(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderBattleMain>((int)arr[0]).OnClickCutscene();
		}
		// new chat
		[UIActionAtt(5,UIPanelType.BattleMain) ]
		public void Show_ShortChat_BattleMain(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderBattleMain>((int)arr[0]).Show_ShortChat();
		}
		[UIActionAtt(7,UIPanelType.BattleMain)]
		public void Hide_ShortChat_BattleMain(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderBattleMain>((int)arr[0]).Hide_ShortChat();
		}
		[UIActionAtt(6,UIPanelType.BattleMain)]
		public void SelectTab_BattleMain(params object[] arr) {
			// Unlike the other actions, the tab index comes first and the instance id second: for
			// arr = {2, 17}, binder 17 selects tab 2.
			UIHub.instance.GetBinder<UIBinderBattleMain>((int)arr[1]).SelectTab((int)arr[0]);
		}
		[UIActionAtt(8,UIPanelType.BattleMain)]
		public void Expand_ShortChat_BattleMain(params object[] arr) {
			UIHub.instance.GetBinder<UIBinderBattleMain>((int)arr[0]).Expand_ShortChat();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_BattleMain() {
			// The generic arguments fix the parameter types each event name is bound to. Every
			// entry needs a matching Remove call below with the same type arguments and the same
			// method.
			UINotifyMgr.Register<int>(game_player_hp_change, "game_player_hp_change");
			UINotifyMgr.Register<int>(game_player_combo, "game_player_combo");
			UINotifyMgr.Register<BuffEventArg>(game_player_add_buff, "game_player_add_buff");
			UINotifyMgr.Register<BuffEventArg>(game_player_remove_buff, "game_player_remove_buff");
			UINotifyMgr.Register(ShowOffineLineInCome_BattleMain, "game_offline_result");
			// The level-start event is bound to the UpdateCurStage_BattleMain1 wrapper, so its
			// Remove call must name that wrapper rather than UpdateCurStage_BattleMain.
			UINotifyMgr.Register(UpdateCurStage_BattleMain1, "game_level_start");
			UINotifyMgr.Register<BattleResultType>(showArenaAward_BattleMain, "game_pvp_arena_end");
			UINotifyMgr.Register<GameModeType,int>(ShowNextStageNotify_BattleMain, "game_set_next_mode");
			UINotifyMgr.Register<GameModeBase>(HideNextStageNotify_BattleMain, "game_current_game_mode_change");
			UINotifyMgr.Register(ShowShortChatMenu_BattleMain, "Show_ShortChatMenu_InBattleMain");
			UINotifyMgr.Register(UpdateChats_BattleMain, "Storage_my_chat_message_info_arr");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_BattleMain() {
			// Removal passes only delegates. A delegate built from the same method on the same
			// object compares equal to the registered one, which is how each call here matches its
			// registration.
			UINotifyMgr.Remove<int>(game_player_hp_change);
			UINotifyMgr.Remove<int>(game_player_combo);
			UINotifyMgr.Remove<BuffEventArg>(game_player_add_buff);
			UINotifyMgr.Remove<BuffEventArg>(game_player_remove_buff);
			UINotifyMgr.Remove(ShowOffineLineInCome_BattleMain);
			UINotifyMgr.Remove(UpdateCurStage_BattleMain1);
			UINotifyMgr.Remove<BattleResultType>(showArenaAward_BattleMain);
			UINotifyMgr.Remove<GameModeType,int>(ShowNextStageNotify_BattleMain);
			UINotifyMgr.Remove<GameModeBase>(HideNextStageNotify_BattleMain);
			UINotifyMgr.Remove(ShowShortChatMenu_BattleMain);
			UINotifyMgr.Remove(UpdateChats_BattleMain);

		}

		private void game_player_hp_change(int newParam) {
		}

		private void game_player_combo(int newParam) {
		}

		private void game_player_add_buff(BuffEventArg newParam) {

		}

		private void game_player_remove_buff(BuffEventArg newParam) {

		}

		private void ShowOffineLineInCome_BattleMain() {
			// The call reaches each binder GetBinders returns for the panel type, so several
			// BattleMain instances are all updated.
			UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i =>
			{
				i.ShowOffineLineInCome();
			});
		}

		private void UpdateCurStage_BattleMain() {
			UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i => {
				i.UpdateStageInfo();
			});
		}

		private void UpdateCurStage_BattleMain1() {
			UpdateCurStage_BattleMain();
		}

		private void showArenaAward_BattleMain(BattleResultType result) {
			UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i => {
				i.showArenaAward(result);
			});
		}

		private void ShowNextStageNotify_BattleMain(GameModeType gameMode, int stageId) {
			// The mode and stage id from the event are passed through unchanged.
			UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i =>
				i.ShowNextStageNotify(gameMode, stageId));
		}

		private void HideNextStageNotify_BattleMain(GameModeBase gameMode) {
			// The GameModeBase argument is not read, so any change of game mode hides the
			// next-stage notice.
			UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i =>
				i.HideNextStageNotify());
		}

		private void ShowShortChatMenu_BattleMain() {
			// Makes the same Show_ShortChat call as action 5, but on every BattleMain binder
			// instead of the one named by an instance id.
			UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i => {
				i.Show_ShortChat();
			});
		}

		private void UpdateChats_BattleMain() {
			UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i => {
				i.UpdateChats();
			});
		}

		/// <summary>
		/// The attribute ties this factory to BattleMain, and each call creates a new binder for
		/// the given instance id.
		/// </summary>
		[UIBinderAtt(UIPanelType.BattleMain) ]
		public UIBinder GetUIData4BattleMain(int instanceID) { return new UIBinderBattleMain(401, instanceID); }
	}

}
