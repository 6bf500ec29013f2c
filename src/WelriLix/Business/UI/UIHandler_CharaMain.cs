/*
 * Drives the character main panel. Actions 1 to 4 and 6 open sub-panels through UIHub.LoadUI
 * without reading their arguments. Actions 3 and 4 first clear a pending feature tip.
 * Notifications refresh every UIBinderCharaMain when character, equipment, profession or reborn
 * data changes, and model drag events are turned into rotation input.
 */
using GameSystem;
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler {
		/// <summary>
		/// The attribute links this factory to CharaMain, and each call builds a binder for one
		/// instance id.
		/// </summary>
		[UIBinderAtt(UIPanelType.CharaMain) ]
		public UIBinder GetUIData4CharaMain(int instanceID) { return new UIBinderCharaMain(501, instanceID); }

		[UIActionAtt(1, UIPanelType.CharaMain)]
		public void Props4CharaMain(params object[] arr) {
			UIHub.instance.LoadUI(UIPanelType.CharaProps, null);  //弹窗-属性价格说明
		}
		[UIActionAtt(2, UIPanelType.CharaMain)]
		public void Skill4CharaMain(params object[] arr) {
			UIHub.instance.LoadUI(UIPanelType.CharaSkills, null);  //弹窗-技能
		}
		[UIActionAtt(3, UIPanelType.CharaMain)]
		public void ChangeJob4CharaMain(params object[] arr) {
			// The tip keyed "33" is marked read only while its value is above zero, and the panel
			// opens either way. Action 4 follows the same pattern with 34.
			if(UIFeatureTips.getTipsValue("33") > 0){
				Protocol_character.TipsRead(33, string.Empty);
			}
			UIHub.instance.LoadUI(UIPanelType.CharaProfUp, null);  //弹窗-职业进阶介绍
		}
		[UIActionAtt(4,UIPanelType.CharaMain)]
		public void Reborn4CharaMain(params object[] arr) {
			if(UIFeatureTips.getTipsValue("34") > 0){
				Protocol_character.TipsRead(34, string.Empty);
			}
			UIHub.instance.LoadUI(UIPanelType.CharaReborn, null);  //弹窗-问道
		}
		[UIActionAtt(6,UIPanelType.CharaMain)]
		public void StarArray_CharaMain(params object[] arr) {
			UIHub.instance.LoadUI(UIPanelType.StarArray, null); 
		}
		[UIActionAtt(5,UIPanelType.CharaMain)]
		public void Group_EquipOrSuit4CharaMain(params object[] arr) {
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_CharaMain() {
			// The drag and drag-end events both carry PointerEventData, and their handlers read
			// only its horizontal delta.
			UINotifyMgr.Register<PointerEventData>(OnDragModel_CharaMain, "u2u_hero_model_drag");
			UINotifyMgr.Register<PointerEventData>(OnDragModelEnd_CharaMain, "u2u_hero_model_dragend");
			// A character data change refreshes only the rebirth and upgrade status, while the
			// equipment detail event refreshes the whole character info.
			UINotifyMgr.Register(Update_CharaMain, "Storage_my_character_info");
			UINotifyMgr.Register(UpdateCharaInfo_CharaMain, "UI_UpdateEquipmentDetail");
			// Profession change and reborn replies share one handler that checks the error code
			// first.
			UINotifyMgr.Register<int>(UpdateCharaInfoByProfessionChange_CharaMain, "Server_ProfessionChange");
			UINotifyMgr.Register<int>(UpdateCharaInfoByReborn_CharaMain, "Server_Reborn");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_CharaMain() {
			UINotifyMgr.Remove<PointerEventData>(OnDragModel_CharaMain);
			UINotifyMgr.Remove<PointerEventData>(OnDragModelEnd_CharaMain);
			UINotifyMgr.Remove(Update_CharaMain);
			UINotifyMgr.Remove(UpdateCharaInfo_CharaMain);
			UINotifyMgr.Remove<int>(UpdateCharaInfoByProfessionChange_CharaMain);
			UINotifyMgr.Remove<int>(UpdateCharaInfoByReborn_CharaMain);
		}

		private void Update_CharaMain() {
			UIHub.instance.GetBinders<UIBinderCharaMain>(UIPanelType.CharaMain).ForEach(i => i.UpdateCharaRebirthOrUpgradeStatus());
		}

		private void UpdateCharaInfo_CharaMain() {
			UIHub.instance.GetBinders<UIBinderCharaMain>(UIPanelType.CharaMain).ForEach(i => i.UpdateCharaInfo());
		}

		private void UpdateCharaInfoByProfessionChange_CharaMain(int errcode) {
			// Any nonzero error code returns before the refresh, so a failed profession change or
			// reborn leaves the panel unchanged.
			if (errcode != 0) return;
			UIHub.instance.GetBinders<UIBinderCharaMain>(UIPanelType.CharaMain).ForEach(i => i.UpdateCharaInfo());
		}

		private void UpdateCharaInfoByReborn_CharaMain(int errcode) {
			UpdateCharaInfoByProfessionChange_CharaMain(errcode);
		}

		public void OnDragModel_CharaMain(PointerEventData _data) {
			// The horizontal delta is negated before rotating, so a pointer moving right by 12
			// units passes -12 to OnDragModel.
			UIHub.instance.GetBinders<UIBinderCharaMain>(UIPanelType.CharaMain).ForEach(i => i.OnDragModel(-_data.delta.x));
		}
		public void OnDragModelEnd_CharaMain(PointerEventData _data) {
			UIHub.instance.GetBinders<UIBinderCharaMain>(UIPanelType.CharaMain).ForEach(i => i.OnDragModel(-_data.delta.x));	
		}
	}
}
