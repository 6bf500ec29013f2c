/*
 * Binds list items for the pet screens. Each class derives from UIBinder, takes its data object in
 * OnStart(info) and pushes text, images, toggles, lists and show/hide states to numbered widget
 * slots through the base onUpdate* calls. Several items keep a status int or bool whose setter
 * first resets a group of widgets and then shows the ones for the new value, so assigning that
 * property is what changes the visuals. Click handlers write the current choice into TD.obj or
 * TD.val under string keys, then open another panel through UIHub or broadcast a UINotifyMgr
 * message. Handlers that read those keys expect them to hold the types cast to here.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;
using System;
using System.Collections.Generic;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// One of the five pet slots. OnStart must receive the slot index as a boxed int. The slot's
    /// status comes from comparing the character level with that slot's unlock level, and then from
    /// whether a pet occupies the slot.
    /// </summary>
    public class UIBinderItemPetSlot : UIBinder
    {
        /// <summary>
        /// Built once in OnStart from the slot index (slot 3 gives "36_3"). OnEnd removes the same
        /// key with the same instance id and 6, so it must not change in between.
        /// </summary>
        private string _PetStorageNewKey = string.Empty;
        public UIBinderItemPetSlot(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        //btn按钮是否可点击
        int _SlotStatus;
        int SlotIndex;
        /// <summary>
        /// Status 0 is set when the character level is below the unlock level, 1 when the slot is
        /// unlocked but empty, and 2 when a pet is in it. Any other value matches no case and
        /// leaves widgets 1, 7 and 3 hidden and 5 disabled.
        /// </summary>
        int SlotStatus
        {
            get { return _SlotStatus; }
            set
            {
                _SlotStatus = value;
                // Resetting every widget before the switch keeps a previous status's widget from
                // staying visible. For example, going from 2 to 1 hides widget 1 before widget 7
                // is shown.
                onUpdateState(1, UIStateType.Hide);
                onUpdateState(7, UIStateType.Hide);
                onUpdateState(3, UIStateType.Hide);
                onUpdateState(5, UIStateType.Disable);
                switch (_SlotStatus)
                {
                    case 0:
                        onUpdateState(3, UIStateType.Show);
                        onUpdateState(5, UIStateType.Disable);
                        break;
                    case 1:
                        onUpdateState(7, UIStateType.Show);
                        onUpdateState(5, UIStateType.Enable);
                        break;
                    case 2:
                        onUpdateState(1, UIStateType.Show);
                        onUpdateState(5, UIStateType.Enable);
                        break;
                }
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart();
            // Unboxing throws if info is null or is not an int, so the index must be set before
            // UpdatePetSlot reads it.
            SlotIndex = (int)info;
            onUpdateTxt(2, DataParserHelper.getMessage(10013));
            _PetStorageNewKey = "36_" + SlotIndex.ToString();
            // Registered here and paired with the Remove call in OnEnd.
            UIFeatureNew.instance.Add(_PetStorageNewKey, insID, 6, false);
            UpdatePetSlot();
        }

        /// <summary>
        /// 根据插槽ID更新
        /// </summary>
        public void UpdatePetSlot()
        {
            // Each case compares the character level with its own unlock level. For example, if
            // slot 2 unlocks at 20 and the level is 15, status becomes 0 and text 4 shows "20"
            // followed by message 4146. An index outside 1 to 5 matches no case, so neither the
            // status nor the text is set.
            switch (SlotIndex)
            {
                case 1:
                    if (DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot1_unlock_level)
                    {
                        UpdateUnLockedPetSlot(SlotIndex);
                    }
                    else
                    {
                        SlotStatus = 0;
                        onUpdateTxt(4, PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot1_unlock_level.ToString() + DataParserHelper.getMessage(4146));
                    }
                    break;
                case 2:
                    if (DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot2_unlock_level)
                    {
                        UpdateUnLockedPetSlot(SlotIndex);
                    }
                    else
                    {
                        SlotStatus = 0;
                        onUpdateTxt(4, PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot2_unlock_level.ToString() + DataParserHelper.getMessage(4146));
                    }
                    break;
                case 3:
                    if (DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot3_unlock_level)
                    {
                        UpdateUnLockedPetSlot(SlotIndex);
                    }
                    else
                    {
                        SlotStatus = 0;
                        onUpdateTxt(4, PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot3_unlock_level.ToString() + DataParserHelper.getMessage(4146));
                    }
                    break;
                case 4:
                    if (DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot4_unlock_level)
                    {
                        UpdateUnLockedPetSlot(SlotIndex);
                    }
                    else
                    {
                        SlotStatus = 0;
                        onUpdateTxt(4, PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot4_unlock_level.ToString() + DataParserHelper.getMessage(4146));
                    }
                    break;
                case 5:
                    if (DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot5_unlock_level)
                    {
                        UpdateUnLockedPetSlot(SlotIndex);
                    }
                    else
                    {
                        SlotStatus = 0;
                        onUpdateTxt(4, PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot5_unlock_level.ToString() + DataParserHelper.getMessage(4146));
                    }
                    break;
            }
        }


        /// <summary>
        /// 更新已解锁的插槽的状态
        /// </summary>
        public void UpdateUnLockedPetSlot(int SlotIndex)
        {
            // The parameter shadows the SlotIndex field; UpdatePetSlot passes the field in. A
            // non-null pet_info marks the slot as occupied, and that record is handed to child
            // item 1 for display.
            pet_info info = UIFeaturePet.CheckSlotHavePet(SlotIndex);
            if (info != null)
            {
                SlotStatus = 2;
                onUpdateSonItem(1, info);
            }
            else
            {
                SlotStatus = 1;
            }
        }

        /// <summary>
        /// 当点击加号 添加宠物 显示宠物详情
        /// </summary>
        public void DoAddOrReplace()
        {
            // The slot index is written before the status check, so it is stored even when status
            // is 0 and no panel opens.
            TD.val["PetSlotIndex_PetSlot"] = SlotIndex;
            if (SlotStatus == 1)
            {
                UIHub.instance.LoadUI(UIPanelType.SelectPet);
            }
            else if (SlotStatus == 2)
            {
                // The pet is looked up again at click time rather than cached from
                // UpdateUnLockedPetSlot, so the stored record reflects the slot's current
                // occupant.
                TD.obj["PetSlot_PetInfo"] = UIFeaturePet.CheckSlotHavePet(SlotIndex);
                UIHub.instance.LoadUI(UIPanelType.PetDetail);
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Removes the key registered in OnStart with the same arguments.
            UIFeatureNew.instance.Remove(_PetStorageNewKey, insID, 6, false);
        }
    }
    # region PetInitOrSource
	/// <summary>
	/// A row for one income source. OnStart enables or disables button 2 from the player's progress
	/// and fills the text and icon. GoToSource jumps to the source with a value adjusted by source
	/// type.
	/// </summary>
	public class UIBinderItemSource : UIBinder
	{
        private IncomeSource Sources;

        public UIBinderItemSource(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        private string _Source { set { onUpdateTxt(1, value); } }
        private string _ImgIcon { set { onUpdateImg(3, value); } }
        public override void OnStart(object info)
        {
            base.OnStart();
            // If info is not an IncomeSource, the as cast yields null and the next line throws.
            Sources = info as IncomeSource;
            if (Sources.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_STAGE)
            {
                // For stages the button is enabled only when Value is at most stage_progress. For
                // example, Value 12 with progress 10 disables it and shows message 4978.
                if (Sources.Value > DataStorage.Instance.my_character_statistic_info.stage_progress)
                {
                    onUpdateState(2, UIStateType.Disable);
                    onUpdateName(2,DataParserHelper.getMessage(4978));
                }
                else
                {
                    onUpdateName(2, DataParserHelper.getMessage(4026));
                    onUpdateState(2, UIStateType.Enable);
                }
            }
            else if(Sources.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SKY_TOWER)
            {
                // For the sky tower, a nonzero Value is enabled only when the character's progress
                // is strictly greater than the stage that unlocks that floor. Value 0 instead
                // depends on the unlock entry with key "12".
                int unlockTower = UIFeatureSkyTower.GetSkyTownerFloorUnLockStage(Sources.Value);
                if(Sources.Value != 0 && DataStorage.Instance.my_character_info.progress > unlockTower)
                {
                    onUpdateName(2, DataParserHelper.getMessage(4026));
                    onUpdateState(2, UIStateType.Enable);

                }
                else if (Sources.Value == 0 && SystemUnlockManager.GetUnlock("12").enable)
                {
                    onUpdateName(2, DataParserHelper.getMessage(4026));
                    onUpdateState(2, UIStateType.Enable);
                }
                else
                {
                    onUpdateState(2, UIStateType.Disable);
                    onUpdateName(2, DataParserHelper.getMessage(4978));
                }
            }
            else
            {
                onUpdateName(2, DataParserHelper.getMessage(4026));
                onUpdateState(2, UIStateType.Enable);
            }
            _Source = UIFeaturePet.GetInComeString(Sources);
            _ImgIcon = UIFeaturePet.GetInComeIcon(Sources);
            // Sources whose enum value is above 100 hide button 2 regardless of the enable state
            // set above. This runs after the branches, so it overrides them.
            if ((int)Sources.Source > 100)
                onUpdateState(2, UIStateType.Hide);

        }

        /// <summary>
        /// Character, stage and sky tower sources pass Value unchanged. Any other source passes 0
        /// as is, or Value minus 1 when positive; for example, Value 3 jumps with 2. A negative
        /// Value for those other sources matches no branch and nothing happens.
        /// </summary>
        public void GoToSource()
        {
            if(Sources.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_CHARACTER || Sources.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_STAGE || Sources.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SKY_TOWER)
            {
                UIFeatureCommon.JumpTo((int)Sources.Source, Sources.Value);
            }
            else if(Sources.Value == 0)
            {
                UIFeatureCommon.JumpTo((int)Sources.Source, Sources.Value);
            }
            else if(Sources.Value > 0)
            {
                UIFeatureCommon.JumpTo((int)Sources.Source, Sources.Value - 1);
            }
           
        }
    }
    #endregion
    # region  训练界面 
    /// <summary>
    /// Shows a pet icon and up to two skills. info is a Pair of pet id and a list of skill ids.
    /// </summary>
    public class UIBinderItemPetUsedSkill : UIBinder
    {
        public UIBinderItemPetUsedSkill(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        private string _PetIcon { set { onUpdateImg(1, value); } }
        private string _Skill1Icon { set { onUpdateImg(2, value); } }
        private string _Skill1Des { set { onUpdateTxt(4, value); } }
        private string _Skill1Quality { set { onUpdateImg(3, value); } }
        private string _Skill2Icon { set { onUpdateImg(5, value); } }
        private string _Skill2Quality { set { onUpdateImg(6, value); } }
        private string _Skill2Des { set { onUpdateTxt(7, value); } }
        private string _NotUsed { set { onUpdateTxt(8, value); } }
        public override void OnStart(object info)
        {
            base.OnStart();
            _NotUsed = DataParserHelper.getMessage(4520);
            Pair<int, List<int>> pets = info as Pair<int, List<int>>;
            _PetIcon = UIFeaturePet.GetPetIcon(pets.first);
            // Zero skills shows text 8 and hides both skill groups. One skill shows only the first
            // group, and two show both. A longer list matches no branch, so the states and skill
            // fields are left as they were.
            if (pets.second.Count == 0)
            {
                onUpdateState(3, UIStateType.Hide);
                onUpdateState(4, UIStateType.Hide);
                onUpdateState(6, UIStateType.Hide);
                onUpdateState(7, UIStateType.Hide);
                onUpdateState(8, UIStateType.Show);
            }
            else if (pets.second.Count == 1)
            {
                onUpdateState(3, UIStateType.Show);
                onUpdateState(4, UIStateType.Show);
                onUpdateState(6, UIStateType.Hide);
                onUpdateState(7, UIStateType.Hide);
                onUpdateState(8, UIStateType.Hide);
                // The dictionary indexer throws KeyNotFoundException for an id that is not in the
                // config. The null check covers only entries stored as null.
                pet_adventure_skill_config skill = PrototypeStorage.Instance.dict_pet_adventure_skill_config[pets.second[0]];
                if (skill != null)
                {
                    _Skill1Icon = skill.icon;
                    _Skill1Des = skill.descripition;
                    _Skill1Quality = UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)(skill.rare));
                }
            }
            else if (pets.second.Count == 2)
            {
                onUpdateState(3, UIStateType.Show);
                onUpdateState(4, UIStateType.Show);
                onUpdateState(6, UIStateType.Show);
                onUpdateState(7, UIStateType.Show);
                onUpdateState(8, UIStateType.Hide);
                pet_adventure_skill_config skill1 = PrototypeStorage.Instance.dict_pet_adventure_skill_config[pets.second[0]];
                if (skill1 != null)
                {
                    _Skill1Icon = skill1.icon;
                    _Skill1Des = skill1.descripition;
                    _Skill1Quality = UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)(skill1.rare));
                }
                pet_adventure_skill_config skill2 = PrototypeStorage.Instance.dict_pet_adventure_skill_config[pets.second[1]];
                if (skill2 != null)
                {
                    _Skill2Icon = skill2.icon;
                    _Skill2Des = skill2.descripition;
                    _Skill2Quality = UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)(skill2.rare));
                }
            }
        }
    }
    #endregion
    # region 宠物仓库加载项
    /// <summary>
    /// One entry in the pet storage list for a pet config. It shows the owned pet's record or a
    /// placeholder built from the config, and picks one action widget from ownership, star, awaken
    /// state and piece count.
    /// </summary>
    public class UIBinderItemPet_InPetStorage : UIBinder
    {
        public UIBinderItemPet_InPetStorage(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        private string _NextStar { set { onUpdateTxt(6, value); } }
        private string _Combine { set { onUpdateTxt(3, value); } }
        private string _UpStar { set { onUpdateTxt(5, value); } }
        private string _WakeUp { set { onUpdateTxt(10, value); } }

        private int _PetPieceStatus;
        /// <summary>
        /// Values set by UpdatePetOrPiece: 0 is not enough pieces (widget 7), 1 is enough pieces to
        /// combine (2), 2 is able to raise star (4), 3 is no action available (11), 4 is able to
        /// awaken (9) and 5 is at max star (11). Widget 6 is hidden here and shown by no case.
        /// </summary>
        int PetPieceStatus
        {
            get { return _PetPieceStatus; }
            set
            {
                _PetPieceStatus = value;
                onUpdateState(2, UIStateType.Hide);
                onUpdateState(4, UIStateType.Hide);
                onUpdateState(9, UIStateType.Hide);
                onUpdateState(6, UIStateType.Hide);
                onUpdateState(7, UIStateType.Hide);
                onUpdateState(11, UIStateType.Hide);
                switch (_PetPieceStatus)
                {
                    case 0:
                        onUpdateState(7, UIStateType.Show);
                        break;
                    case 1:
                        onUpdateState(2, UIStateType.Show);
                        break;
                    case 2:
                        onUpdateState(4, UIStateType.Show);
                        break;
                    case 3:
                        onUpdateState(11, UIStateType.Show);
                        break;
                    case 4:
                        onUpdateState(9, UIStateType.Show);
                        break;
                    case 5:
                        onUpdateState(11, UIStateType.Show);
                        break;
                }
            }
        }
        private string _HaveOwn { set { onUpdateTxt(11, value); } }
        private string _PiecePer { set { onUpdateTxt(8, value); } }

        pet_config pet;
        /// <summary>
        /// Starts as an empty record so the unowned branch can fill it in place. The owned branch
        /// replaces it with the stored record. OnStart passes whichever one results to child item 1
        /// after UpdatePetOrPiece.
        /// </summary>
        pet_info petinfo = new pet_info();
        public override void OnStart(object info)
        {
            base.OnStart();
            pet = info as pet_config;
            _NextStar = DataParserHelper.getMessage(4514);
            _Combine = DataParserHelper.getMessage(4515);
            _UpStar = DataParserHelper.getMessage(4516);
            _WakeUp = DataParserHelper.getMessage(4517);
            _HaveOwn = DataParserHelper.getMessage(4518);
            UpdatePetOrPiece();
            onUpdateSonItem(1, petinfo);
        }

        /// <summary>
        /// 更新宠物或者碎片状态 是否升星 是否升星 是否组合
        /// </summary>
        public void UpdatePetOrPiece()
        {
            // The checks run in order: star at or above star_max, then star equal to star_limit
            // while not awakened, then the up-star check. For example, with star_limit 5, an
            // unawakened 5-star pet goes to the awaken check, and an awakened 5-star pet falls
            // through to CheckCanUpStar.
            if(UIFeaturePet.CheckHaveThisPet(pet.id))
            {
                petinfo = UIFeaturePet.GetPetInfoByPetId(pet.id);
                if(petinfo.star >= PrototypeStorage.Instance.s_pet_awaken_setting.star_max)
                {
                    PetPieceStatus = 5;
                }
                else if(petinfo.star == PrototypeStorage.Instance.s_pet_awaken_setting.star_limit && petinfo.awaken == 0)
                {
                    if (UIFeaturePet.CheckCanWakeUp(petinfo))
                    {
                        PetPieceStatus = 4;
                    }
                    else
                    {
                        PetPieceStatus = 3;
                    }
                }
                else if (UIFeaturePet.CheckCanUpStar(petinfo))
                {
                    PetPieceStatus = 2;
                }
                else
                {
                    PetPieceStatus = 3;
                }
            }
            else
            {

                // The placeholder copies name, rare, race and id from the config, and uses level
                // 1, star 1, no awaken and slot 0.
                petinfo.name = pet.name;
                petinfo.rare = pet.rare;
                petinfo.level = 1;
                petinfo.slot = 0;
                petinfo.pet_id = pet.id;
                petinfo.exp = 0;
                petinfo.awaken = 0;
                petinfo.star = 1;
                petinfo.race = pet.race;
                int petPieceId = UIFeaturePet.GetPetPieceId(pet.id);
                int petPieceNum = UIFeaturePet.GetPetPieceCount(petPieceId);
                // Piece count is compared with the combine count for this pet and rarity. For
                // example, 30 pieces against 50 gives status 0, a 30/50 progress bar, and text
                // built from message 4519 with %num% replaced by 30, followed by 50.
                if (petPieceNum >= UIFeaturePet.GetPetPieceCombineCount(pet.id, pet.rare))
                {
                    PetPieceStatus = 1;
                }
                else
                {
                    PetPieceStatus = 0;
                    onUpdateProgress(7, petPieceNum, UIFeaturePet.GetPetPieceCombineCount(pet.id, pet.rare));
                    string des = DataParserHelper.getMessage(4519);
                    des = des.Replace("%num%", petPieceNum.ToString());
                    _PiecePer = des + UIFeaturePet.GetPetPieceCombineCount(pet.id, pet.rare).ToString();
                }
            }
        }

        /// <summary>
        /// 点击开始激活
        /// </summary>
        public void DoActivite()
        {
            // The config is stored under its key before the combine request is sent with this
            // pet's piece id.
            TD.obj["PetCereberate_PetConfig"] = pet;
            Protocol_character.PetCombine(UIFeaturePet.GetPetPieceId(pet.id));
        }

        /// <summary>
        /// 猛击升级
        /// </summary>
        public void DoUpgrade()
        {
            // The local named pet shadows the field, so the field is reached through this.pet.
            pet_info pet = UIFeaturePet.GetPetInfoByPetId(this.pet.id);
            if (pet != null)
            {
                TD.obj["RisingStarPet_InPetDetail"] = pet;
                UIHub.instance.LoadUI(UIPanelType.PetRisingStar);
            }
        }

        /// <summary>
        /// 猛击唤醒
        /// </summary>
        public void ToWakeUp()
        {
            // No panel opens if the pet is no longer owned when clicked.
            pet_info info = UIFeaturePet.GetPetInfoByPetId(pet.id);
            if(info != null)
            {
                TD.obj["WakeUpPet_InPetDetail"] = info;
                UIHub.instance.LoadUI(UIPanelType.PetWakeUp);
            }
        }

        /// <summary>
        /// 猛击进入宠物详情
        /// </summary>
        public void ToPetDetail()
        {
            // Ownership is checked again at click time, and petinfo is written under one of two
            // keys depending on the result before the detail panel is loaded.
            if (UIFeaturePet.CheckHaveThisPet(this.pet.id))
            {
                TD.obj["pet_info_inPetStorage"] = petinfo;
            }
            else
            {
                TD.obj["piece_info_inPetStorage"] = petinfo;
            }
            UIHub.instance.LoadUI(UIPanelType.PetDetail);
        }

        /// <summary>
        /// 猛击 显示宠物组合进度
        /// </summary>
        public void ToPetSource()
        {
            TD.obj["PetSource_InPetDetail"] = petinfo;
            UIHub.instance.LoadUI(UIPanelType.PetSource);
        }
    }
    #endregion

    # region  逐利刷新 属性项
    /// <summary>
    /// Shows one adventure attribute: icon, a rarity frame chosen from its rare value, and name. A
    /// null or mistyped info throws on the first field read.
    /// </summary>
    public class UIBinderItemSeekAttr : UIBinder
    {
        public UIBinderItemSeekAttr(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        pet_adventure_attrib_config Attr;
        private string _Icon { set { onUpdateImg(2, value); } }
        private string _Rare { set { onUpdateImg(1, value); } }
        private string _Name { set { onUpdateTxt(3, value); } }
        public override void OnStart(object info)
        {
            base.OnStart(info);
            Attr = info as pet_adventure_attrib_config;
            _Icon = Attr.icon;
            _Rare = UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)(Attr.rare));
            _Name = Attr.name;
        }
    }
    /// <summary>
    /// Shows an attribute from a result and toggles widget 2 from result.enable. An id missing from
    /// the config skips the child item but still sets widget 2. A null result changes nothing.
    /// </summary>
    public class UIBinderItemSeekAttrAndMatchIcon : UIBinder
    {
        public UIBinderItemSeekAttrAndMatchIcon(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        UIFeaturePet.AdventureAttrib_result result;
        public override void OnStart(object info)
        {
            base.OnStart();
            result = info as UIFeaturePet.AdventureAttrib_result;
            if(result != null)
            {
                if (PrototypeStorage.Instance.dict_pet_adventure_attrib_config.ContainsKey(result.id))
                {
                    pet_adventure_attrib_config Attr = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[result.id];
                    onUpdateSonItem(1, Attr);
                }
                if (result.enable)
                {
                    onUpdateState(2, UIStateType.Show);
                }
                else
                {
                    onUpdateState(2, UIStateType.Hide);
                }
            }
        }
    }
    #endregion

    # region  逐利刷新 属性项
    /// <summary>
    /// A toggle item in the refining attribute list. The chosen attribute is kept under
    /// "RefiningSeekAttr", and choosing it clears "RefiningSeekSkill", so at most one attribute or
    /// skill is chosen across the two lists.
    /// </summary>
    public class UIBinderItemSeekAttr_InPetRefiningSeekAttrLst : UIBinder
    {
        public UIBinderItemSeekAttr_InPetRefiningSeekAttrLst(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        bool _IsSelected;
        bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                onUpdateToggle(2, value);
            }
        }
        pet_adventure_attrib_config Attr;
        public override void OnStart(object info)
        {
            base.OnStart();
            Attr = info as pet_adventure_attrib_config;
            onUpdateSonItem(1, Attr);
            UpdateSelectedStatus();
        }

        /// <summary>
        /// With no stored attribute, the toggle turns off. If the key holds null, the toggle keeps
        /// its current value. Otherwise the item is selected only when the stored attribute == this
        /// item's Attr.
        /// </summary>
        public void UpdateSelectedStatus()
        {
            if(TD.obj.ContainsKey("RefiningSeekAttr"))
            {
                pet_adventure_attrib_config __seek_attr = (pet_adventure_attrib_config)TD.obj["RefiningSeekAttr"];
                if(__seek_attr != null)
                {
                    if(Attr == __seek_attr)
                    {
                        IsSelected = true;
                    }
                    else
                    {
                        IsSelected = false;
                    }
                }
            }
            else
            {
                IsSelected = false;
            }
           
        }

        /// <summary>
        /// Clicking an already selected item keeps it selected and sends nothing. A new choice is
        /// stored and broadcast, but IsSelected is not set here; the toggle changes only when
        /// UpdateSelectedStatus runs again.
        /// </summary>
        public void DoSelect()
        {
            if(IsSelected)
            {
                IsSelected = true;
                return;
            }
            if(TD.obj.ContainsKey("RefiningSeekSkill"))
            {
                TD.obj.Remove("RefiningSeekSkill");
            }
            TD.obj["RefiningSeekAttr"] = Attr;
            UINotifyMgr.Broadcast("u2u_RefiningSeekAttrOrSkill_Change");
        }
    }
    #endregion

    #region 逐利刷新 技能项
    /// <summary>
    /// Shows one adventure skill: rarity frame from its rare value, icon, name and description. A
    /// null or mistyped info throws on the first field read.
    /// </summary>
    public class UIBinderItemSeekSkill : UIBinder
    {
        public UIBinderItemSeekSkill(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        private string _Rare { set { onUpdateImg(1, value); } }
        private string _Icon { set { onUpdateImg(2, value); } }
        private string _Name { set { onUpdateTxt(3, value); } }
        private string _Des { set { onUpdateTxt(4, value); } }
        pet_adventure_skill_config skill;
        public override void OnStart(object info)
        {
            base.OnStart(info);
            skill = info as pet_adventure_skill_config;
            _Rare = UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)skill.rare);
            _Icon = skill.icon;
            _Name = skill.name;
            _Des = skill.descripition;
        }
    }
    /// <summary>
    /// Same pattern as the attribute version, using the skill config dictionary: the child item is
    /// filled only for a known id, and widget 2 follows result.enable.
    /// </summary>
    public class UIBinderItemSeekSkillAndMatchIcon : UIBinder
    {
        public UIBinderItemSeekSkillAndMatchIcon(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        UIFeaturePet.AdventureSkill_result result;
        public override void OnStart(object info)
        {
            base.OnStart();
            result = info as UIFeaturePet.AdventureSkill_result;
            if (result != null)
            {
                if (PrototypeStorage.Instance.dict_pet_adventure_skill_config.ContainsKey(result.id))
                {
                    pet_adventure_skill_config Attr = PrototypeStorage.Instance.dict_pet_adventure_skill_config[result.id];
                    onUpdateSonItem(1, Attr);
                }
                if (result.enable)
                {
                    onUpdateState(2, UIStateType.Show);
                }
                else
                {
                    onUpdateState(2, UIStateType.Hide);
                }
            }
        }
    }
    #endregion

    # region 逐利刷新 技能项
    /// <summary>
    /// Skill counterpart of the refining attribute list item. Its choice is kept under
    /// "RefiningSeekSkill", and choosing it clears "RefiningSeekAttr".
    /// </summary>
    public class UIBinderItemSeekSkill_InPetRefiningSeekSkillLst : UIBinder
    {
        public UIBinderItemSeekSkill_InPetRefiningSeekSkillLst(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        bool _IsSelected;
        bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                onUpdateToggle(2, value);
            }
        }
        pet_adventure_skill_config skill;
        public override void OnStart(object info)
        {
            base.OnStart();
            skill = info as pet_adventure_skill_config;
            onUpdateSonItem(1, skill);
            UpdateSelectStatus();
        }

        /// <summary>
        /// Same rules as the attribute version: with no key the toggle turns off, a null value
        /// leaves it unchanged, and otherwise it is on only when the stored skill == this item's
        /// skill.
        /// </summary>
        public void UpdateSelectStatus()
        {
            if (TD.obj.ContainsKey("RefiningSeekSkill"))
            {
                pet_adventure_skill_config __seek_attr = (pet_adventure_skill_config)TD.obj["RefiningSeekSkill"];
                if (__seek_attr != null)
                {
                    if (__seek_attr == skill)
                    {
                        IsSelected = true;
                    }
                    else
                    {
                        IsSelected = false;
                    }
                }
            }
            else
            {
                IsSelected = false;
            }

        }

        /// <summary>
        /// A new choice removes any stored attribute first, so the two keys are never both set by
        /// these handlers.
        /// </summary>
        public void DoSelect()
        {
            if (IsSelected)
            {
                IsSelected = true;
                return;
            }
            if (TD.obj.ContainsKey("RefiningSeekAttr"))
            {
                TD.obj.Remove("RefiningSeekAttr");
            }
            TD.obj["RefiningSeekSkill"] = skill;
            UINotifyMgr.Broadcast("u2u_RefiningSeekAttrOrSkill_Change");
        }
    }
    #endregion

    # region UIBinderItemUpStarDes 
	/// <summary>
	/// Shows one up-star line from a '|'-separated string. Two parts give icon and description;
	/// three give icon, frame and description, and show frame widget 2. Any other count only hides
	/// the frame.
	/// </summary>
	public class UIBinderItemUpStarDes : UIBinder
	{
        public UIBinderItemUpStarDes(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        private string _Icon { set { onUpdateImg(1, value); } }
        private string _Frame { set { onUpdateImg(2, value); } }
        private string _Des { set { onUpdateTxt(3, value); } }
        public override void OnStart(object info)
        {
            base.OnStart(info);
            string str = (string)info;
            string[] t = str.Split('|');
            onUpdateState(2, UIStateType.Hide);
            if (t.Length == 2)
            {
                _Icon = t[0];
                _Des = t[1];
            }
            else if (t.Length == 3)
            {
                _Icon = t[0];
                _Frame = t[1];
                _Des = t[2];
                onUpdateState(2, UIStateType.Show);
            }
            // Widget 4 is hidden for the item at list index 2 and shown for every other index.
            if (curIdxInList == 2)
            {
                onUpdateState(4, UIStateType.Hide);
            }
            else
            {
                onUpdateState(4, UIStateType.Show);
            }
        }
    }
    #endregion

    # region 任务 刷新 魂侍选择
    /// <summary>
    /// A pet row on the mission pet picker. info is a Pair of pet id and adventure effect. The
    /// selected pets are kept as the keys of the Dictionary&lt;int, int&gt; under
    /// "UsedPetId_InHuntDetail"; the value 1 is not read here.
    /// </summary>
    public class UIBinderItem_InSelectMissionPet : UIBinder
    {
        bool _IsSelect;
        bool IsSelect
        {
            get { return _IsSelect; }
            set { _IsSelect = value; onUpdateToggle(3, value); }
        }
        Pair<int, UIFeaturePet.PetAdventure_effect> PetAdventure_effect;
        pet_info pet;
        public UIBinderItem_InSelectMissionPet(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }
        private int _SuccessRate { set { onUpdateTxt(2, "+" + value.ToString() + "%"); } }
        private string _Success { set { onUpdateTxt(6, value); } }
        public override void OnStart(object info)
        {
            base.OnStart(info);
            PetAdventure_effect = info as Pair<int, UIFeaturePet.PetAdventure_effect>;
            _Success = DataParserHelper.getMessage(4112);
            pet = UIFeaturePet.GetPetInfoByPetId(PetAdventure_effect.first);
            onUpdateSonItem(1, pet);
            onUpdateTxt(7, DataParserHelper.getMessage(10048));
            // Rate shown is base plus additional minus the no-pet base. For example, 30 + 15 - 20
            // shows "+25%".
            _SuccessRate = PetAdventure_effect.second.base_loot_rate + PetAdventure_effect.second.addtional_loot_rate - PetAdventure_effect.second.nopet_Base_loot_rate;
            // Without the selection key, the toggle is not set and the skill and attribute lists
            // are not filled, though the skill text and toggle-limit steps below still run.
            if (TD.obj.ContainsKey("UsedPetId_InHuntDetail"))
            {

                Dictionary<int, int> dict = (Dictionary<int, int>)TD.obj["UsedPetId_InHuntDetail"];
                if (dict.ContainsKey(pet.pet_id))
                {
                    IsSelect = true;
                }
                else
                {
                    IsSelect = false;
                }
                if(PetAdventure_effect.second.pet_skills.ContainsKey(pet.pet_id))
                {
                    onUpdateLst(5, PetAdventure_effect.second.pet_skills[pet.pet_id]);
                }
                if(PetAdventure_effect.second.pet_attribs.ContainsKey(pet.pet_id))
                {
                    onUpdateLst(4, PetAdventure_effect.second.pet_attribs[pet.pet_id]);
                }
            }
            // Widget 7 (message 10048) is shown when the pet has no skill entry or an empty skill
            // list.
            onUpdateState_ShowOrHide(7, !PetAdventure_effect.second.pet_skills.ContainsKey(pet.pet_id) || PetAdventure_effect.second.pet_skills[pet.pet_id].Count <= 0);
            UpdateToggleStatus();
        }

        /// <summary>
        /// Requires the selection dictionary to already exist under its key, since it is cast
        /// without a check. The pet id is added or removed to match the flipped toggle, and the
        /// message is then broadcast.
        /// </summary>
        public void ToSelect()
        {
            if(IsSelect)
            {
                IsSelect = false;
                Dictionary<int, int> dict = (Dictionary<int, int>)TD.obj["UsedPetId_InHuntDetail"];
                dict.Remove(pet.pet_id);
                TD.obj["UsedPetId_InHuntDetail"] = dict;
            }
            else
            {
                IsSelect = true;
                Dictionary<int, int> dict = (Dictionary<int, int>)TD.obj["UsedPetId_InHuntDetail"];
                dict.Add(pet.pet_id,1);
                TD.obj["UsedPetId_InHuntDetail"] = dict;
            }
            UINotifyMgr.Broadcast("U2U_UpdateToggleStatus_InSelectMissionPet");
        }

        /// <summary>
        /// The number of monster attributes is the selection limit. Once the selected count reaches
        /// it, unselected rows hide toggle 3 and selected rows keep it. For example, with 2 monster
        /// attributes and 2 pets picked, only those two rows stay toggleable.
        /// </summary>
        public void UpdateToggleStatus()
        {
            if (!TD.obj.ContainsKey("UsedPetId_InHuntDetail"))
                return;
            Dictionary<int, int> dict = (Dictionary<int, int>)TD.obj["UsedPetId_InHuntDetail"];
            if (dict.Count >= PetAdventure_effect.second.monster_attribs.Count)
            {
                if (!IsSelect)
                {
                    onUpdateState(3, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(3, UIStateType.Show);
                }
            }
            else
            {
                onUpdateState(3, UIStateType.Show);
            }
        }
    }
    #endregion

}
