/*
 * Connects pet and pet-item panels to the UI framework through attributes. Each UIBinderAtt
 * factory builds a binder from the panel enum's int value and an instance ID. Each UIActionAtt
 * handler casts one element of its argument array to that instance ID, fetches the live binder
 * from UIHub.instance and forwards to one binder method. Methods marked Events4NotifyAtt(true) or
 * (false) register and remove UINotifyMgr callbacks under string keys, and each callback runs a
 * refresh on every binder of one panel type that GetBinders returns. Remove is always passed the
 * same method group given to Register, so the delegates compare equal.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
		/// <summary>
		/// Teardown half of the ItemPetInfo notifications, marked false. It detaches both refresh
		/// handlers by passing the same method groups they would have been registered with.
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemPetInfo()
		{
			UINotifyMgr.Remove(UpdatePetinfo_ItemPetInfo1);
			UINotifyMgr.Remove(UpdatePetinfo_ItemPetInfo2);
		}

		/// <summary>
		/// Gets every ItemPetInfo binder that UIHub holds for this panel type and calls
		/// UpdatePetInfo on each, so all open instances refresh together.
		/// </summary>
		private void UpdatePetinfo_ItemPetInfo1()
		{
			UIHub.instance.GetBinders<UIBinderItemPetInfo>(UIPanelType.ItemPetInfo)
				.ForEach(i => i.UpdatePetInfo());
		}

		/// <summary>
		/// Does the same refresh as ItemPetInfo1 through a separate method, so a second
		/// registration has its own delegate that can be removed independently of the first.
		/// </summary>
		private void UpdatePetinfo_ItemPetInfo2()
		{
			UpdatePetinfo_ItemPetInfo1();
		}

		#region ItemPetMission

		/// <summary>
		/// Factory for ItemPetMission binders. The panel enum is cast to its int value and passed
		/// with the caller's instance ID, which later lets GetBinder find this exact binder.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemPetMission)]
		public UIBinder GetUIData4ItemPetMission(int instanceID)
		{
			return new UIBinderItemPetMission((int) UIPanelType.ItemPetMission, instanceID);
		}

		/// <summary>
		/// Action handlers read the instance ID from arr[0]. The element must be a boxed int,
		/// because the unboxing cast throws on null or on any other boxed type.
		/// </summary>
		[UIActionAtt((int) ItemPetMissionActionID.ToMissionDetail, UIPanelType.ItemPetMission)]
		public void ToMissionDetail_ItemPetMission(params object[] arr)
		{
			int instanceID = (int) arr[0];
			// The returned binder is used directly, so the panel instance must still be registered
			// in UIHub when the action arrives.
			UIBinderItemPetMission _uIData = UIHub.instance.GetBinder<UIBinderItemPetMission>(instanceID);
			_uIData.ToMissionDetail();
		}

		[UIActionAtt((int) ItemPetMissionActionID.ToGetAward, UIPanelType.ItemPetMission)]
		public void ToGetAward_ItemPetMission(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPetMission _uIData = UIHub.instance.GetBinder<UIBinderItemPetMission>(instanceID);
			_uIData.ToGetAward();
		}

		/// <summary>
		/// Bound by the QuickFinished action ID, this handler forwards to the binder's
		/// DoQuickFinished.
		/// </summary>
		[UIActionAtt((int) ItemPetMissionActionID.QuickFinished, UIPanelType.ItemPetMission)]
		public void QuickFinished_ItemPetMission(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPetMission _uIData = UIHub.instance.GetBinder<UIBinderItemPetMission>(instanceID);
			_uIData.DoQuickFinished();
		}

		#endregion


		#region ItemPetSlot

		/// <summary>
		/// Factory for slot binders, following the same panel-id plus instance-ID pattern as every
		/// other factory here.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemPetSlot)]
		public UIBinder GetUIData4ItemPetSlot(int instanceID)
		{
			return new UIBinderItemPetSlot((int) UIPanelType.ItemPetSlot, instanceID);
		}

		/// <summary>
		/// Forwards the slot action to DoAddOrReplace, and the binder decides between adding and
		/// replacing.
		/// </summary>
		[UIActionAtt((int) ItemPetSlotActionID.DoAddOrReplace, UIPanelType.ItemPetSlot)]
		public void DoAddOrReplace_ItemPetSlot(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPetSlot _uIData = UIHub.instance.GetBinder<UIBinderItemPetSlot>(instanceID);
			_uIData.DoAddOrReplace();
		}

		#endregion


		#region ItemPetUsedSkill

		/// <summary>
		/// This section wires only a factory for ItemPetUsedSkill, with no actions or
		/// notifications.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemPetUsedSkill)]
		public UIBinder GetUIData4ItemPetUsedSkill(int instanceID)
		{
			return new UIBinderItemPetUsedSkill((int) UIPanelType.ItemPetUsedSkill, instanceID);
		}

		#endregion


		#region ItemPet_InPetStorage

		[UIBinderAtt(UIPanelType.ItemPet_InPetStorage)]
		public UIBinder GetUIData4ItemPet_InPetStorage(int instanceID)
		{
			return new UIBinderItemPet_InPetStorage((int) UIPanelType.ItemPet_InPetStorage, instanceID);
		}

		/// <summary>
		/// Forwards activation of a stored pet to the binder's DoActivite.
		/// </summary>
		[UIActionAtt((int) ItemPet_InPetStorageActionID.DoActivite, UIPanelType.ItemPet_InPetStorage)]
		public void DoActivite_ItemPet_InPetStorage(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPet_InPetStorage _uIData =
				UIHub.instance.GetBinder<UIBinderItemPet_InPetStorage>(instanceID);
			_uIData.DoActivite();
		}

		/// <summary>
		/// The upgrade action does not call an upgrade method. It goes to the binder's ToPetDetail,
		/// the same call the ToPetDetail action makes.
		/// </summary>
		[UIActionAtt((int) ItemPet_InPetStorageActionID.DoUpgrade, UIPanelType.ItemPet_InPetStorage)]
		public void DoUpgrade_ItemPet_InPetStorage(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPet_InPetStorage _uIData =
				UIHub.instance.GetBinder<UIBinderItemPet_InPetStorage>(instanceID);
			_uIData.ToPetDetail();
		}

		/// <summary>
		/// Also goes to ToPetDetail, so the upgrade, wake-up and detail actions all reach one
		/// binder method.
		/// </summary>
		[UIActionAtt((int) ItemPet_InPetStorageActionID.ToWakeUp, UIPanelType.ItemPet_InPetStorage)]
		public void ToWakeUp_ItemPet_InPetStorage(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPet_InPetStorage _uIData =
				UIHub.instance.GetBinder<UIBinderItemPet_InPetStorage>(instanceID);
			_uIData.ToPetDetail();
		}

		[UIActionAtt((int) ItemPet_InPetStorageActionID.ToPetDetail, UIPanelType.ItemPet_InPetStorage)]
		public void ToPetDetail_ItemPet_InPetStorage(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPet_InPetStorage _uIData =
				UIHub.instance.GetBinder<UIBinderItemPet_InPetStorage>(instanceID);
			_uIData.ToPetDetail();
		}

		/// <summary>
		/// Forwards to ToPetSource on the storage item binder for this instance.
		/// </summary>
		[UIActionAtt((int) (ItemPet_InPetStorageActionID.ToPetSource), UIPanelType.ItemPet_InPetStorage)]
		public void ToPetSource_ItemPet_InPetStorage(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemPet_InPetStorage _uIData =
				UIHub.instance.GetBinder<UIBinderItemPet_InPetStorage>(instanceID);
			_uIData.ToPetSource();
		}

		/// <summary>
		/// Registers two handlers: one under the pet-list key and one under the item-list key. Both
		/// end in UpdatePetOrPiece on every storage item binder.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemPet_InPetStorage()
		{
			UINotifyMgr.Register(UpdatePetInfo_PetStorage, "Storage_my_pet_info_arr");
			UINotifyMgr.Register(UpdatePetInfo_PetStorage1, "Storage_my_item_info_arr");
		}

		/// <summary>
		/// Removes exactly the two delegates registered above. If one is left out, storage items
		/// keep refreshing on that key after teardown.
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemPet_InPetStorage()
		{
			UINotifyMgr.Remove(UpdatePetInfo_PetStorage);
			UINotifyMgr.Remove(UpdatePetInfo_PetStorage1);
		}

		/// <summary>
		/// Calls UpdatePetOrPiece on every ItemPet_InPetStorage binder that UIHub returns for this
		/// panel type.
		/// </summary>
		private void UpdatePetInfo_PetStorage()
		{
			UIHub.instance.GetBinders<UIBinderItemPet_InPetStorage>(UIPanelType.ItemPet_InPetStorage)
				.ForEach(i => i.UpdatePetOrPiece());
		}

		/// <summary>
		/// Gives the item-list key its own delegate, which calls the pet refresh so that both keys
		/// run identical work.
		/// </summary>
		private void UpdatePetInfo_PetStorage1()
		{
			UpdatePetInfo_PetStorage();
		}

		#endregion


		#region ItemSeekAttr

		[UIBinderAtt(UIPanelType.ItemSeekAttr)]
		public UIBinder GetUIData4ItemSeekAttr(int instanceID)
		{
			return new UIBinderItemSeekAttr((int) UIPanelType.ItemSeekAttr, instanceID);
		}

		/// <summary>
		/// No notifications are registered for ItemSeekAttr, so calling this marked pair does
		/// nothing.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemSeekAttr()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemSeekAttr()
		{
		}

		#endregion


		#region ItemSeekAttrAndMatchIcon

		/// <summary>
		/// Factory only. This section wires no actions or notifications for
		/// ItemSeekAttrAndMatchIcon.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemSeekAttrAndMatchIcon)]
		public UIBinder GetUIData4ItemSeekAttrAndMatchIcon(int instanceID)
		{
			return new UIBinderItemSeekAttrAndMatchIcon((int) UIPanelType.ItemSeekAttrAndMatchIcon, instanceID);
		}

		#endregion


		#region ItemSeekAttr_InPetRefiningSeekAttrLst

		/// <summary>
		/// Factory for attribute-list items in the refining view, using the same panel-id plus
		/// instance-ID pattern.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemSeekAttr_InPetRefiningSeekAttrLst)]
		public UIBinder GetUIData4ItemSeekAttr_InPetRefiningSeekAttrLst(int instanceID)
		{
			return new UIBinderItemSeekAttr_InPetRefiningSeekAttrLst(
				(int) UIPanelType.ItemSeekAttr_InPetRefiningSeekAttrLst, instanceID);
		}

		/// <summary>
		/// Unlike most actions here, this reads the instance ID from arr[1] and ignores arr[0]. An
		/// array with fewer than two elements throws IndexOutOfRangeException.
		/// </summary>
		[UIActionAtt((int) ItemSeekAttr_InPetRefiningSeekAttrLstActionID.DoSelect,
			UIPanelType.ItemSeekAttr_InPetRefiningSeekAttrLst)]
		public void DoSelect_ItemSeekAttr_InPetRefiningSeekAttrLst(params object[] arr)
		{
			int instanceID = (int) arr[1];
			UIBinderItemSeekAttr_InPetRefiningSeekAttrLst _uIData =
				UIHub.instance.GetBinder<UIBinderItemSeekAttr_InPetRefiningSeekAttrLst>(instanceID);
			_uIData.DoSelect();
		}

		/// <summary>
		/// Listens on u2u_RefiningSeekAttrOrSkill_Change, the same key the skill-list section
		/// registers. One notification therefore refreshes selection state in both lists.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemSeekAttr_InPetRefiningSeekAttrLst()
		{
			UINotifyMgr.Register(UpdateSelectedStatus_ItemSeekAttr_InPetRefiningSeekAttrLst,
				"u2u_RefiningSeekAttrOrSkill_Change");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemSeekAttr_InPetRefiningSeekAttrLst()
		{
			// Removes only the attribute-list handler, leaving the skill list's registration on
			// the shared key to its own remove method.
			UINotifyMgr.Remove(UpdateSelectedStatus_ItemSeekAttr_InPetRefiningSeekAttrLst);
		}

		/// <summary>
		/// Calls UpdateSelectedStatus on every attribute-list item binder of this panel type.
		/// </summary>
		private void UpdateSelectedStatus_ItemSeekAttr_InPetRefiningSeekAttrLst()
		{
			UIHub.instance.GetBinders<UIBinderItemSeekAttr_InPetRefiningSeekAttrLst>(
					UIPanelType.ItemSeekAttr_InPetRefiningSeekAttrLst)
				.ForEach(i => i.UpdateSelectedStatus());
		}

		#endregion


		#region ItemSeekSkill

		/// <summary>
		/// Factory for ItemSeekSkill binders. The add and remove methods that follow register
		/// nothing.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemSeekSkill)]
		public UIBinder GetUIData4ItemSeekSkill(int instanceID)
		{
			return new UIBinderItemSeekSkill((int) UIPanelType.ItemSeekSkill, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemSeekSkill()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemSeekSkill()
		{
		}

		#endregion


		#region ItemSeekSkillAndMatchIcon

		/// <summary>
		/// Factory only, for the skill-and-icon item.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemSeekSkillAndMatchIcon)]
		public UIBinder GetUIData4ItemSeekSkillAndMatchIcon(int instanceID)
		{
			return new UIBinderItemSeekSkillAndMatchIcon((int) UIPanelType.ItemSeekSkillAndMatchIcon, instanceID);
		}

		#endregion


		#region ItemSeekSkill_InPetRefiningSeekSkillLst

		/// <summary>
		/// Factory for skill-list items in the refining view.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemSeekSkill_InPetRefiningSeekSkillLst)]
		public UIBinder GetUIData4ItemSeekSkill_InPetRefiningSeekSkillLst(int instanceID)
		{
			return new UIBinderItemSeekSkill_InPetRefiningSeekSkillLst(
				(int) UIPanelType.ItemSeekSkill_InPetRefiningSeekSkillLst, instanceID);
		}

		/// <summary>
		/// The method is named DisCharge, but its attribute binds it to the skill list's DoSelect
		/// action. Like the attribute list, it reads the instance ID from arr[1].
		/// </summary>
		[UIActionAtt((int) ItemSeekSkill_InPetRefiningSeekSkillLstActionID.DoSelect,
			UIPanelType.ItemSeekSkill_InPetRefiningSeekSkillLst)]
		public void DisCharge_ItemSeekSkill_InPetRefiningSeekSkillLst(params object[] arr)
		{
			int instanceID = (int) arr[1];
			UIBinderItemSeekSkill_InPetRefiningSeekSkillLst _uIData =
				UIHub.instance.GetBinder<UIBinderItemSeekSkill_InPetRefiningSeekSkillLst>(instanceID);
			_uIData.DoSelect();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemSeekSkill_InPetRefiningSeekSkillLst()
		{
			// Shares the refining-change key with the attribute list, so selecting either an
			// attribute or a skill refreshes both lists.
			UINotifyMgr.Register(OnUpdateSelectState_ItemSeekSkill_InPetRefiningSeekSkillLst,
				"u2u_RefiningSeekAttrOrSkill_Change");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemSeekSkill_InPetRefiningSeekSkillLst()
		{
			UINotifyMgr.Remove(OnUpdateSelectState_ItemSeekSkill_InPetRefiningSeekSkillLst);
		}

		/// <summary>
		/// Refresh counterpart for skill items. The binder method here is UpdateSelectStatus, while
		/// the attribute items use UpdateSelectedStatus.
		/// </summary>
		private void OnUpdateSelectState_ItemSeekSkill_InPetRefiningSeekSkillLst()
		{
			UIHub.instance.GetBinders<UIBinderItemSeekSkill_InPetRefiningSeekSkillLst>(
					UIPanelType.ItemSeekSkill_InPetRefiningSeekSkillLst)
				.ForEach(i => i.UpdateSelectStatus());
		}

		#endregion


		#region ItemSource

		/// <summary>
		/// Factory for the item-source entry.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemSource)]
		public UIBinder GetUIData4ItemSource(int instanceID)
		{
			return new UIBinderItemSource((int) UIPanelType.ItemSource, instanceID);
		}

		/// <summary>
		/// Bound to the DisCharge action ID, this handler forwards to GoToSource rather than
		/// closing.
		/// </summary>
		[UIActionAtt((int) ItemSourceActionID.DisCharge, UIPanelType.ItemSource)]
		public void DisCharge_ItemSource(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderItemSource _uIData = UIHub.instance.GetBinder<UIBinderItemSource>(instanceID);
			_uIData.GoToSource();
		}

		#endregion


		#region ItemUpStarDes

		/// <summary>
		/// Factory for ItemUpStarDes. Its notification pair below is empty.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemUpStarDes)]
		public UIBinder GetUIData4ItemUpStarDes(int instanceID)
		{
			return new UIBinderItemUpStarDes((int) UIPanelType.ItemUpStarDes, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemUpStarDes()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemUpStarDes()
		{
		}

		#endregion


		#region Item_InSelectMissionPet

		/// <summary>
		/// Factory for pet entries in the mission pet selection list.
		/// </summary>
		[UIBinderAtt(UIPanelType.Item_InSelectMissionPet)]
		public UIBinder GetUIData4Item_InSelectMissionPet(int instanceID)
		{
			return new UIBinderItem_InSelectMissionPet((int) UIPanelType.Item_InSelectMissionPet, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_Item_InSelectMissionPet()
		{
			// Each time U2U_UpdateToggleStatus_InSelectMissionPet fires, UpdateToggleStatus runs
			// on every selection item binder.
			UINotifyMgr.Register(UpdateToggleStatus_Item_InSelectMissionPet,
				"U2U_UpdateToggleStatus_InSelectMissionPet");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_Item_InSelectMissionPet()
		{
			UINotifyMgr.Remove(UpdateToggleStatus_Item_InSelectMissionPet);
		}

		private void UpdateToggleStatus_Item_InSelectMissionPet()
		{
			UIHub.instance.GetBinders<UIBinderItem_InSelectMissionPet>(UIPanelType.Item_InSelectMissionPet)
				.ForEach(i => i.UpdateToggleStatus());
		}

		/// <summary>
		/// Named Select_PetDetail, but its attribute binds it to Item_InSelectMissionPet's Select
		/// action. It reads the instance ID from arr[1].
		/// </summary>
		[UIActionAtt((int) Item_InSelectMissionPetActionID.Select, UIPanelType.Item_InSelectMissionPet)]
		public void Select_PetDetail(params object[] arr)
		{
			int instanceID = (int) arr[1];
			UIBinderItem_InSelectMissionPet _uIData =
				UIHub.instance.GetBinder<UIBinderItem_InSelectMissionPet>(instanceID);
			_uIData.ToSelect();
		}

		#endregion


		#region PetDetail

		[UIBinderAtt(UIPanelType.PetDetail)]
		public UIBinder GetUIData4PetDetail(int instanceID)
		{
			return new UIBinderPetDetail((int) UIPanelType.PetDetail, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetDetail()
		{
			// PetDetail subscribes only to the pet-list key, not the item-list key.
			UINotifyMgr.Register(UpdatePetInfo_PetDetail, "Storage_my_pet_info_arr");
		}


		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetDetail()
		{
			UINotifyMgr.Remove(UpdatePetInfo_PetDetail);
		}

		/// <summary>
		/// Calls UpdatePetInfo on every PetDetail binder of this panel type.
		/// </summary>
		private void UpdatePetInfo_PetDetail()
		{
			UIHub.instance.GetBinders<UIBinderPetDetail>(UIPanelType.PetDetail)
				.ForEach(i => i.UpdatePetInfo());
		}

		#endregion


		#region PetDetailInfo

		[UIBinderAtt(UIPanelType.PetDetailInfo)]
		public UIBinder GetUIData4PetDetailInfo(int instanceID)
		{
			return new UIBinderPetDetailInfo((int) UIPanelType.PetDetailInfo, instanceID);
		}

		/// <summary>
		/// The close action calls OnBtnClose on this instance's binder only.
		/// </summary>
		[UIActionAtt((int) PetDetailInfoActionID.close, UIPanelType.PetDetailInfo)]
		public void close_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.OnBtnClose();
		}


		/// <summary>
		/// The ChangePet action ID maps to the binder's ToSelectPet.
		/// </summary>
		[UIActionAtt((int) PetDetailInfoActionID.ChangePet, UIPanelType.PetDetailInfo)]
		public void ChangePet_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToSelectPet();
		}

		[UIActionAtt((int) PetDetailInfoActionID.Feed, UIPanelType.PetDetailInfo)]
		public void Feed_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToFeedPet();
		}

		[UIActionAtt((int) PetDetailInfoActionID.UpStar, UIPanelType.PetDetailInfo)]
		public void UpStar_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToUpStar();
		}

		[UIActionAtt((int) PetDetailInfoActionID.WakeUp, UIPanelType.PetDetailInfo)]
		public void WakeUp_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToWakeUp();
		}

		/// <summary>
		/// Forwards to ToFitSKill, spelled as the binder declares it.
		/// </summary>
		[UIActionAtt((int) PetDetailInfoActionID.FitSkills, UIPanelType.PetDetailInfo)]
		public void FitSkills_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToFitSKill();
		}

		[UIActionAtt((int) PetDetailInfoActionID.Refining, UIPanelType.PetDetailInfo)]
		public void Refining_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToRefining();
		}

		/// <summary>
		/// The Source and GetSource actions both call ToPetSource, so the two behave the same.
		/// </summary>
		[UIActionAtt((int) PetDetailInfoActionID.Source, UIPanelType.PetDetailInfo)]
		public void Source_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToPetSource();
		}

		[UIActionAtt((int) PetDetailInfoActionID.GetSource, UIPanelType.PetDetailInfo)]
		public void GetSource_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.ToPetSource();
		}

		/// <summary>
		/// Forwards activation from the detail view to the binder's DoActive.
		/// </summary>
		[UIActionAtt((int) PetDetailInfoActionID.DoActive, UIPanelType.PetDetailInfo)]
		public void DoActive_PetDetailInfo(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetDetailInfo _uIData = UIHub.instance.GetBinder<UIBinderPetDetailInfo>(instanceID);
			_uIData.DoActive();
		}


		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetDetailInfo()
		{
			// PetDetailInfo listens to the item-list key, not the pet key, and its handler only
			// calls UpdatePiecePer.
			UINotifyMgr.Register(UpdatePetPieceCount_PetDetailInfo, "Storage_my_item_info_arr");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetDetailInfo()
		{
			UINotifyMgr.Remove(UpdatePetPieceCount_PetDetailInfo);
		}

		/// <summary>
		/// Calls UpdatePiecePer on every PetDetailInfo binder.
		/// </summary>
		private void UpdatePetPieceCount_PetDetailInfo()
		{
			UIHub.instance.GetBinders<UIBinderPetDetailInfo>(UIPanelType.PetDetailInfo)
				.ForEach(i => i.UpdatePiecePer());
		}

		#endregion


		#region PetFitSkill

		[UIBinderAtt(UIPanelType.PetFitSkill)]
		public UIBinder GetUIData4PetFitSkill(int instanceID)
		{
			return new UIBinderPetFitSkill((int) UIPanelType.PetFitSkill, instanceID);
		}

		/// <summary>
		/// The DisCharge action closes the fit-skill panel through OnBtnClose.
		/// </summary>
		[UIActionAtt((int) PetFitSkillActionID.DisCharge, UIPanelType.PetFitSkill)]
		public void DisCharge_PetFitSkill(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetFitSkill _uIData = UIHub.instance.GetBinder<UIBinderPetFitSkill>(instanceID);
			_uIData.OnBtnClose();
		}

		#endregion


		#region PetMain

		[UIBinderAtt(UIPanelType.PetMain)]
		public UIBinder GetUIData4PetMain(int instanceID)
		{
			return new UIBinderPetMain((int) UIPanelType.PetMain, instanceID);
		}

		/// <summary>
		/// The two PetMain actions forward to ToWarehouse and Seek on the binder found by the
		/// arr[0] instance ID.
		/// </summary>
		[UIActionAtt((int) PetMainActionID.ToWarehouse, UIPanelType.PetMain)]
		public void ToWarehouse_PetMain(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetMain _uIData = UIHub.instance.GetBinder<UIBinderPetMain>(instanceID);
			_uIData.ToWarehouse();
		}

		[UIActionAtt((int) PetMainActionID.Seek, UIPanelType.PetMain)]
		public void Seek_PetMain(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetMain _uIData = UIHub.instance.GetBinder<UIBinderPetMain>(instanceID);
			_uIData.Seek();
		}


		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetMain()
		{
			// Makes three subscriptions. Both storage keys refresh the main view through
			// UpdatePetMain, and Server_PetToSlot delivers an int result code.
			UINotifyMgr.Register(UpdatePetMain_PetMain1, "Storage_my_pet_info_arr");
			UINotifyMgr.Register(UpdatePetMain_PetMain2, "Storage_my_item_info_arr");
			UINotifyMgr.Register<int>(ShowChangeAttrValue_PetMain, "Server_PetToSlot");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetMain()
		{
			UINotifyMgr.Remove(UpdatePetMain_PetMain1);
			UINotifyMgr.Remove(UpdatePetMain_PetMain2);
			// The int handler is removed through Remove<int>, matching its Register<int>
			// registration.
			UINotifyMgr.Remove<int>(ShowChangeAttrValue_PetMain);
		}

		/// <summary>
		/// Calls UpdatePetMain on every PetMain binder.
		/// </summary>
		private void UpdatePetMain_PetMain1()
		{
			UIHub.instance.GetBinders<UIBinderPetMain>(UIPanelType.PetMain)
				.ForEach(i => i.UpdatePetMain());
		}

		/// <summary>
		/// Gives the item-list key its own delegate, which calls the pet-list refresh.
		/// </summary>
		private void UpdatePetMain_PetMain2()
		{
			UpdatePetMain_PetMain1();
		}

		/// <summary>
		/// Only a zero result code reaches the binders, so ShowChangeAttrValue always receives 0.
		/// For example, code 5 leaves every PetMain binder untouched.
		/// </summary>
		private void ShowChangeAttrValue_PetMain(int errorcode)
		{
			if (errorcode == 0)
				UIHub.instance.GetBinders<UIBinderPetMain>(UIPanelType.PetMain)
					.ForEach(i => i.ShowChangeAttrValue(errorcode));
		}

		#endregion


		#region PetRefining

		[UIBinderAtt(UIPanelType.PetRefining)]
		public UIBinder GetUIData4PetRefining(int instanceID)
		{
			return new UIBinderPetRefining((int) UIPanelType.PetRefining, instanceID);
		}

		/// <summary>
		/// The DisCharge action closes the refining panel.
		/// </summary>
		[UIActionAtt((int) PetRefiningActionID.DisCharge, UIPanelType.PetRefining)]
		public void DisCharge_PetRefining(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRefining _uIData = UIHub.instance.GetBinder<UIBinderPetRefining>(instanceID);
			_uIData.OnBtnClose();
		}

		/// <summary>
		/// Forwards the refining button to DoRefining, whose outcome comes back through the
		/// Server_PetReroll subscription below.
		/// </summary>
		[UIActionAtt((int) PetRefiningActionID.Refining, UIPanelType.PetRefining)]
		public void Refining_PetRefining(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRefining _uIData = UIHub.instance.GetBinder<UIBinderPetRefining>(instanceID);
			_uIData.DoRefining();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetRefining()
		{
			// Subscribes to Server_PetReroll with an int result code.
			UINotifyMgr.Register<int>(PetReroll_PetRefining, "Server_PetReroll");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetRefining()
		{
			UINotifyMgr.Remove<int>(PetReroll_PetRefining);
		}

		/// <summary>
		/// Unlike PetMain's slot handler, this passes the reroll code through without a filter, so
		/// each binder receives non-zero codes as well as 0.
		/// </summary>
		private void PetReroll_PetRefining(int errorCode)
		{
			UIHub.instance.GetBinders<UIBinderPetRefining>(UIPanelType.PetRefining)
				.ForEach(i => i.PetReroll(errorCode));
		}

		#endregion


		#region PetRefiningSuccess

		[UIBinderAtt(UIPanelType.PetRefiningSuccess)]
		public UIBinder GetUIData4PetRefiningSuccess(int instanceID)
		{
			return new UIBinderPetRefiningSuccess((int) UIPanelType.PetRefiningSuccess, instanceID);
		}

		/// <summary>
		/// Close1 and Close2 both end in OnBtnClose.
		/// </summary>
		[UIActionAtt((int) PetRefiningSuccessActionID.Close1, UIPanelType.PetRefiningSuccess)]
		public void Close1_PetRefiningSuccess(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRefiningSuccess _uIData =
				UIHub.instance.GetBinder<UIBinderPetRefiningSuccess>(instanceID);
			_uIData.OnBtnClose();
		}

		[UIActionAtt((int) PetRefiningSuccessActionID.Close2, UIPanelType.PetRefiningSuccess)]
		public void Close2_PetRefiningSuccess(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRefiningSuccess _uIData =
				UIHub.instance.GetBinder<UIBinderPetRefiningSuccess>(instanceID);
			_uIData.OnBtnClose();
		}

		/// <summary>
		/// PetRefiningSuccess registers no notifications, so this pair does nothing.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetRefiningSuccess()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetRefiningSuccess()
		{
		}

		private void OnUpdatePet_PetRefiningSuccess(int errorCode)
		{
		}

		#endregion


		#region PetRisingStar

		[UIBinderAtt(UIPanelType.PetRisingStar)]
		public UIBinder GetUIData4PetRisingStar(int instanceID)
		{
			return new UIBinderPetRisingStar((int) UIPanelType.PetRisingStar, instanceID);
		}

		[UIActionAtt((int) PetRisingStarActionID.DisCharge, UIPanelType.PetRisingStar)]
		public void DisCharge_PetRisingStar(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRisingStar _uIData = UIHub.instance.GetBinder<UIBinderPetRisingStar>(instanceID);
			_uIData.OnBtnClose();
		}

		[UIActionAtt((int) PetRisingStarActionID.UpStar, UIPanelType.PetRisingStar)]
		public void UpStar_PetRisingStar(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRisingStar _uIData = UIHub.instance.GetBinder<UIBinderPetRisingStar>(instanceID);
			_uIData.UpStar();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetRisingStar()
		{
			// Subscribes to Server_PetAddStar with an int result code.
			UINotifyMgr.Register<int>(ShowPetUpStarSuccess_PetRisingStar, "Server_PetAddStar");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetRisingStar()
		{
			UINotifyMgr.Remove<int>(ShowPetUpStarSuccess_PetRisingStar);
		}

		/// <summary>
		/// Every PetRisingStar binder receives the code first. The star-up sound then plays for any
		/// code, zero or not, and even when no binder is open.
		/// </summary>
		private void ShowPetUpStarSuccess_PetRisingStar(int errorCode)
		{
			UIHub.instance.GetBinders<UIBinderPetRisingStar>(UIPanelType.PetRisingStar)
				.ForEach(i => { i.ShowPetUpStarSuccess(errorCode); });
			AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_PET_STAR_UP);
		}

		#endregion


		#region PetRisingStarSuccess

		[UIBinderAtt(UIPanelType.PetRisingStarSuccess)]
		public UIBinder GetUIData4PetRisingStarSuccess(int instanceID)
		{
			return new UIBinderPetRisingStarSuccess((int) UIPanelType.PetRisingStarSuccess, instanceID);
		}

		[UIActionAtt((int) PetRisingStarSuccessActionID.DisCharge, UIPanelType.PetRisingStarSuccess)]
		public void DisCharge_PetRisingStarSuccess(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRisingStarSuccess _uIData =
				UIHub.instance.GetBinder<UIBinderPetRisingStarSuccess>(instanceID);
			_uIData.OnBtnClose();
		}

		/// <summary>
		/// On the success panel, the UpStar action closes the panel, the same as DisCharge.
		/// </summary>
		[UIActionAtt((int) PetRisingStarSuccessActionID.UpStar, UIPanelType.PetRisingStarSuccess)]
		public void UpStar_PetRisingStarSuccess(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetRisingStarSuccess _uIData =
				UIHub.instance.GetBinder<UIBinderPetRisingStarSuccess>(instanceID);
			_uIData.OnBtnClose();
		}

		#endregion


		#region PetSource

		[UIBinderAtt(UIPanelType.PetSource)]
		public UIBinder GetUIData4PetSource(int instanceID)
		{
			return new UIBinderPetSource((int) UIPanelType.PetSource, instanceID);
		}

		/// <summary>
		/// The DisCharge action closes the pet-source panel.
		/// </summary>
		[UIActionAtt((int) PetSourceActionID.DisCharge, UIPanelType.PetSource)]
		public void DisCharge_PetSource(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetSource _uIData = UIHub.instance.GetBinder<UIBinderPetSource>(instanceID);
			_uIData.OnBtnClose();
		}

		#endregion

		#region PetStorage

		[UIBinderAtt(UIPanelType.PetStorage)]
		public UIBinder GetUIData4PetStorage(int instanceID)
		{
			return new UIBinderPetStorage((int) UIPanelType.PetStorage, instanceID);
		}

		/// <summary>
		/// The close action calls OnBtnClose on this storage binder.
		/// </summary>
		[UIActionAtt((int) PetStorageActionID.Close, UIPanelType.PetStorage)]
		public void Close_PetStorage(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetStorage _uIData = UIHub.instance.GetBinder<UIBinderPetStorage>(instanceID);
			_uIData.OnBtnClose();
		}


		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetStorage()
		{
			// Subscribes CombineDone to Server_PetCombine, which delivers an int result code.
			UINotifyMgr.Register<int>(CombineDone, "Server_PetCombine");
		}

		/// <summary>
		/// On result 0 this loads the CelebratePetUnlock panel through UIHub, and any other code
		/// does nothing.
		/// </summary>
		private void CombineDone(int error_code)
		{
			if (error_code == 0) UIHub.instance.LoadUI(UIPanelType.CelebratePetUnlock);
		}
		#endregion

		#region PetTreasureHuntDetail

		[UIBinderAtt(UIPanelType.PetTreasureHuntDetail)]
		public UIBinder GetUIData4PetTreasureHuntDetail(int instanceID)
		{
			return new UIBinderPetTreasureHuntDetail((int) UIPanelType.PetTreasureHuntDetail, instanceID);
		}

		/// <summary>
		/// The close action calls OnBtnClose on the treasure-hunt detail binder for this instance.
		/// </summary>
		[UIActionAtt((int) PetTreasureHuntDetailActionID.Close, UIPanelType.PetTreasureHuntDetail)]
		public void Close_PetTreasureHuntDetail(params object[] arr)
		{
			int instanceID = (int) arr[0];
			UIBinderPetTreasureHuntDetail _uIData =
				UIHub.instance.GetBinder<UIBinderPetTreasureHuntDetail>(instanceID);
			_uIData.OnBtnClose();
		}

		#endregion
	}
}
