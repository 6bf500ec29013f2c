/*
 * Fills a pet detail panel from one pet_info record. OnStart writes the fixed captions and unlock
 * hints, registers per-pet badge keys with UIFeatureNew, and then calls UpdatePetInfo, which can
 * be called again later to refresh. Each setter-only property passes its value to onUpdateTxt,
 * onUpdateImg or onUpdateState on the base UIBinder, so assigning one of them is how the panel
 * gets drawn. UpdatePetInfo chooses between the player's stored record and the passed-in one, then
 * works out level, experience bar, status, attributes and skill lists. OnEnd removes the badge
 * keys registered under this binder's instance id.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Binds one pet's details to a panel instance. The pet field holds the record on display and
    /// may be swapped for the player's stored copy on each refresh.
    /// </summary>
    public class UIBinderItemPetInfo : UIBinder
    {
        #region 绑定
        public UIBinderItemPetInfo(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        #region 绑定变量
        /// <summary>
        /// Set in OnStart from the object passed in. UpdatePetInfo replaces it with UIFeaturePet's
        /// stored record when the player owns the pet and it belongs to the current player, so
        /// later reads see the stored data.
        /// </summary>
        private pet_info pet;
        //加个见闻新增的key
        private string _lastLevelAndLevelTitle = string.Empty;
        /// <summary>
        /// Built once per pet_id in OnStart and removed in OnEnd; it must stay unchanged between
        /// the two so that the same key is removed.
        /// </summary>
        private string _CombineNewKey = string.Empty;
        private string _UpStarNewKey = string.Empty;
        private string _WakeUpNewKey = string.Empty;
        /// <summary>
        /// Key for the pet's current star, which the previous refresh added as its next-star key;
        /// removing it clears that badge once the star is reached. Example: pet_id 7 at star 3 adds
        /// prefix plus _7_4; after reaching star 4, the refresh removes prefix plus _7_4 and adds
        /// prefix plus _7_5.
        /// </summary>
        private string _UpStarOldNewKey = string.Empty;

        #region img
        private string _Quality { set { this.onUpdateImg(UIImgType.PetInfoQuality, value); } }
        /// <summary>
        /// One star icon name feeds both the normal and the large star images.
        /// </summary>
        private string _Star { set { 
            this.onUpdateImg(UIImgType.PetInfoStar, value);
            this.onUpdateImg(UIImgType.PetInfoStarLg, value);
        } }
        private string _Icon { set { this.onUpdateImg(UIImgType.PetInfoIcon, value); } }

        #endregion

        #region txt
        private string _LevelTitle { set { this.onUpdateTxt(UITextType.PetInfoLevelTitle, value); } }
        private int _Level { set { this.onUpdateTxt(UITextType.PetInfoLevel, value.ToString()); } }
    
        private bool _IsMax;

        /// <summary>
        /// The setter toggles two states together, so the max badge and the max-experience marker
        /// change as a pair.
        /// </summary>
        private bool IsMax
        {
            get { return _IsMax; }
            set
            {
                _IsMax = value;
                if (_IsMax)
                {
                    this.onUpdateState(UIStateIndex.PetInfoIsMax, UIStateType.Show);
                    this.onUpdateState(UIStateIndex.PetInfoExpIsMax, UIStateType.Show);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetInfoIsMax, UIStateType.Hide);
                    this.onUpdateState(UIStateIndex.PetInfoExpIsMax, UIStateType.Hide);
                }
            }
        }
        private string _FightAttrTitle { set { this.onUpdateTxt(UITextType.PetInfoFightAttrTitle, value); } }
        private string _FightAttr { set { this.onUpdateTxt(UITextType.PetInfoFightAttr, value); } }
        private string _SeekTitle { set { this.onUpdateTxt(UITextType.PetInfoAdventureAttrTitle, value); } }
        private string _SeekAttrTitle { set { this.onUpdateTxt(UITextType.PetInfoAdventureAttrName, value); } }
        private string _FightTitle { set { this.onUpdateTxt(UITextType.PetInfoFightTitle, value); } }
        private string _FightSpecialTitle { set { this.onUpdateTxt(UITextType.PetInfoRoleSpecialName, value); } }
        private string _PieceName { set { this.onUpdateTxt(UITextType.PetInfoPetName, value); } }
        private string _PetName { set { 
            this.onUpdateTxt(UITextType.PetInfoName, value);
            this.onUpdateTxt(UITextType.PetInfoNameLg, value);
        } }
        private string _OwnerTitle { set { this.onUpdateTxt(UITextType.PetInfoOwnTitle, value); } }
        private int _OwnerCount { set { this.onUpdateTxt(UITextType.PetInfoOwnCount, value.ToString()); } }
        private string _SeekSkillTitle { set { this.onUpdateTxt(UITextType.PetInfoSeekSkillTitle, value); } }
        private string _RaceTitle { set { this.onUpdateTxt(UITextType.PetInfoLabelRaceTitle, value); } }
        /// <summary>
        /// Race codes 1 to 7 map in order to messages 4220 to 4226, so race 3 shows 4222; any other
        /// value leaves the race text as it was.
        /// </summary>
        private int _Race
        {
            set { 
                switch(value)
                {
                    case 1:
                        this.onUpdateTxt(UITextType.PetInfoLabelRace, DataParserHelper.getMessage(4220));
                        break;
                    case 2:
                        this.onUpdateTxt(UITextType.PetInfoLabelRace, DataParserHelper.getMessage(4221));
                        break;
                    case 3:
                        this.onUpdateTxt(UITextType.PetInfoLabelRace, DataParserHelper.getMessage(4222));
                        break;
                    case 4:
                        this.onUpdateTxt(UITextType.PetInfoLabelRace, DataParserHelper.getMessage(4223));
                        break;
                    case 5:
                        this.onUpdateTxt(UITextType.PetInfoLabelRace, DataParserHelper.getMessage(4224));
                        break;
                    case 6:
                        this.onUpdateTxt(UITextType.PetInfoLabelRace, DataParserHelper.getMessage(4225));
                        break;
                    case 7:
                        this.onUpdateTxt(UITextType.PetInfoLabelRace, DataParserHelper.getMessage(4226));
                        break;
                }
            }
        }
        private string _LevelAndLevelTitle { set { this.onUpdateTxt(UITextType.PetInfoLevelTitleAndLevel, value); } }
        private string _QulityColorName { set { this.onUpdateTxt(UITextType.PetInfoQuilty, value); } }
        private string _Status { set { this.onUpdateTxt(UITextType.PetInfoLabelStatus, value); } }
        private string _ExpPer { set { this.onUpdateTxt(UITextType.PetInfoExpPer, value); } }

        #endregion

        #endregion
        #endregion

        #region 逻辑
        /// <summary>
        /// Captions are written first, then pet is read from info. The badge keys and UpdatePetInfo
        /// both read pet, so the cast must come before them.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            //初始化文本
            this._FightAttrTitle = DataParserHelper.getMessage(4212);
            this._SeekTitle = DataParserHelper.getMessage(4213);
            this._LevelTitle = DataParserHelper.getMessage(4227);
            this._SeekAttrTitle = DataParserHelper.getMessage(4214);
            this._FightTitle = DataParserHelper.getMessage(4215);
            this._FightSpecialTitle = DataParserHelper.getMessage(4216);
            this._OwnerTitle = DataParserHelper.getMessage(4217);
            this._SeekSkillTitle = DataParserHelper.getMessage(4219);
            this._RaceTitle = DataParserHelper.getMessage(4218);
            this.onUpdateTxt(UITextType.PetInfoTipUnLock, DataParserHelper.getMessage(4998));
            string msg_54 = DataParserHelper.getMessage(4996);
            // One message template serves the three adventure-attribute slots, with %num% replaced
            // by the star at which slot 1, 2 or 3 unlocks.
            this.onUpdateTxt(UITextType.PetInfoUnlockTipOne, msg_54.Replace("%num%", UIFeaturePet.GetPetAdventureAttrUnLockStar(1).ToString()));
            this.onUpdateTxt(UITextType.PetInfoUnlockTipTwo, msg_54.Replace("%num%", UIFeaturePet.GetPetAdventureAttrUnLockStar(2).ToString()));
            this.onUpdateTxt(UITextType.PetInfoUnlockTipThree, msg_54.Replace("%num%", UIFeaturePet.GetPetAdventureAttrUnLockStar(3).ToString()));

            // The as-cast gives null for any other type, and the key building below reads
            // pet.pet_id, so info is expected to be a pet_info.
            pet = info as pet_info;
            //见闻新增的key
            this._CombineNewKey = UIFeatureNew.PetInfo_PetPieceCombineNewKey + "_" + this.pet.pet_id.ToString();
            this._WakeUpNewKey = UIFeatureNew.PetInfo_PetWakeUpNewKey + "_" + this.pet.pet_id.ToString();
            // Both keys are tied to this binder's insID and a state index so UIFeatureNew can
            // drive the badge state on this panel; OnEnd removes them with the same arguments.
            UIFeatureNew.instance.Add(this._CombineNewKey, this.insID, (int)UIStateIndex.IconNewLabelState, false);
            UIFeatureNew.instance.Add(this._WakeUpNewKey, this.insID, (int)UIStateIndex.IconLabelWakeUpNewState, false);
            this.UpdatePetInfo();

        }
        /// <summary>
        /// 刷新宠物详情
        /// </summary>
        public void UpdatePetInfo()
        {
            // A pet_id of 0 ends the refresh before any field is written, leaving the panel as
            // OnStart left it.
            if(pet.pet_id == 0)
            {
                return;
            }
            int pieceCount = 0;
            // Only a pet the player owns whose character_id matches the player's UID is reloaded
            // from stored data. Any other pet keeps the passed record, and its piece count comes
            // from the combine count for its id and rarity.
            if (UIFeaturePet.CheckHaveThisPet(pet.pet_id) && pet.character_id == PlayerManager.Instance.PlayerUID)
            {
                pet = UIFeaturePet.GetPetInfoByPetId(pet.pet_id);
                pieceCount = UIFeaturePet.GetPetStarUpNeedPieceCount(pet);
            }
            else
            {
                pieceCount = UIFeaturePet.GetPetPieceCombineCount(pet.id, pet.rare);
            }
            //加个见闻新增的key
            this._UpStarOldNewKey = UIFeatureNew.PetInfo_PetStarUpNewKey + "_" + this.pet.pet_id.ToString() + "_" + this.pet.star.ToString();
            // Runs on every refresh so the next-star badge follows the star: the key for the
            // current star is removed and the key for star plus one is added, both under this
            // panel's instance.
            UIFeatureNew.instance.Remove(this._UpStarOldNewKey, this.insID, (int)UIStateIndex.IconLabelUpNewState, false);
            this._UpStarNewKey = UIFeatureNew.PetInfo_PetStarUpNewKey + "_" + this.pet.pet_id.ToString() + "_" + (this.pet.star + 1).ToString();
            UIFeatureNew.instance.Add(this._UpStarNewKey, this.insID, (int)UIStateIndex.IconLabelUpNewState, false);
            int petPieceID = UIFeaturePet.GetPetPieceId(pet.pet_id); 
            Item piece_item = ItemManager.Instance.CreateItem(petPieceID);
            if (piece_item != null)
            {
                this._PieceName = piece_item.Name;
            }
            this._PetName = pet.name;
            // Wraps the name in a <color=...> rich-text tag whose value is the RGBToHexColor
            // result for the rarity's quality colour.
            this._QulityColorName = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)pet.rare)) + ">" + pet.name + "</color>";
            this._Quality = UIFeatureCommon.GetPetQualityImg((ItemQualityType)pet.rare);
            this._Star = UIFeatureCommon.GetStarIcon(pet.star);
            // Goes through the _Race setter, which maps codes 1 to 7 to text and ignores others.
            this._Race = pet.race;

            // Slots 1, 2, 4 and 5 share message 4229, slot 3 shows 4230, and any other slot,
            // including 0, shows 4231.
            if(pet.slot == 1 || pet.slot == 2 || pet.slot == 4 || pet.slot == 5)
            {
                this._Status = DataParserHelper.getMessage(4229);
            }
            else if(pet.slot == 3)
            {
                this._Status = DataParserHelper.getMessage(4230);
            }
            else
            {
                this._Status = DataParserHelper.getMessage(4231);
            }

            this._Icon = UIFeaturePet.GetPetIcon(pet.pet_id);

            // The cap depends on awakening: awaken 0 uses level_limit and any other value uses
            // level_max. It decides below whether the experience bar is hidden.
            int level_limit = 0;//等级限制
            if(pet.awaken == 0)
            {
                level_limit = PrototypeStorage.Instance.s_pet_awaken_setting.level_limit;
            }
            else
            {
                level_limit = PrototypeStorage.Instance.s_pet_awaken_setting.level_max;
            }
              
            #region 等级
            // When TD.val holds FeedPetFood_FeedExp, the panel previews the pet after feeding that
            // much extra experience instead of showing the stored level; the value is cast to int.
            if (TD.val.ContainsKey("FeedPetFood_FeedExp"))
            {

                int extraExp = (int)TD.val["FeedPetFood_FeedExp"];
                // first is the level and second the experience within that level after the
                // simulated feed.
                int simulationLevel = UIFeaturePet.CheckPetUpToLevelByFeedFood(pet.pet_id, extraExp).first;
                int simulationExp = UIFeaturePet.CheckPetUpToLevelByFeedFood(pet.pet_id, extraExp).second;

                // At or above the cap, only the level is shown and the bar is hidden.
                if (simulationLevel >= level_limit)
                {
                    this._Level = simulationLevel;
                    this.onUpdateState(UIStateIndex.PetInfoExpState, UIStateType.Hide);
                }
                else
                {
                    // Reads the current player's own character, not the pet owner's. With reborn
                    // 0, a simulated level at least one above the character's level is shown as
                    // one below it, with a full bar and the unlock tip. Example: character level
                    // 30 and simulated level 31 shows level 30 at 100/100.
                    if(DataStorage.Instance.my_character_info.reborn == 0 && (simulationLevel >= DataStorage.Instance.my_character_info.level + 1) && simulationExp >= 0)
                    {
                        this.onUpdateState(UIStateIndex.PetInfoExpState, UIStateType.Show);
                        this._ExpPer = DataParserHelper.getMessage(4997);
                        onUpdateProgress(UIStateIndex.PetInfoExpState, 100, 100);
                        this._Level = simulationLevel - 1;
                        this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoTipUnLock, true);
                    }
                    else
                    {
                        this._Level = simulationLevel;
                        int levelExp = UIFeaturePet.GetPetLevelUpExpByLevel(simulationLevel);
                        // The percent is rounded up: 37 of 120 gives 30.83, shown as 31%.
                        int levelPer = (int)Mathf.Ceil((((float)simulationExp) / ((float)levelExp)) * 100f);
                        this._ExpPer = levelPer.ToString() + "%";
                        onUpdateProgress(UIStateIndex.PetInfoExpState, simulationExp, levelExp);
                        this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoTipUnLock, false);
                    }
                    
                }
                string nowLevelAndLevelTitle = DataParserHelper.getMessage(4227) + simulationLevel.ToString();
                // The first refresh only records the title because the stored value starts empty;
                // later refreshes fire Action1 on the title state when the level text has changed.
                if (this._lastLevelAndLevelTitle != string.Empty && this._lastLevelAndLevelTitle != nowLevelAndLevelTitle)
                {
                    this.onUpdateState(UIStateIndex.PetInfoLvTitleVisible, UIStateType.Action1);
                }
                this._lastLevelAndLevelTitle = nowLevelAndLevelTitle;
                this._LevelAndLevelTitle = nowLevelAndLevelTitle;
            }
            else
            {
                this._Level = pet.level;
                string nowLevelAndLevelTitle = DataParserHelper.getMessage(4227) + pet.level.ToString();
                if (this._lastLevelAndLevelTitle != string.Empty && this._lastLevelAndLevelTitle != nowLevelAndLevelTitle)
                {
                    this.onUpdateState(UIStateIndex.PetInfoLvTitleVisible, UIStateType.Action1);
                }
                this._lastLevelAndLevelTitle = nowLevelAndLevelTitle;
                this._LevelAndLevelTitle = nowLevelAndLevelTitle;
                // Without a preview, the stored level and exp are used, and the bar is hidden at
                // or above the cap.
                if (pet.level >= level_limit)
                {
                    this.onUpdateState(UIStateIndex.PetInfoExpState, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetInfoExpState, UIStateType.Show);
                    int levelExp = pet.exp;
                    int levelUpExp = UIFeaturePet.GetPetLevelUpExpByLevel(pet.level);
                    // Uses the pet owner's record from dict_character_info. The bar stays full
                    // with message 4997 and the unlock tip shows only when the owner is known, exp
                    // equals the level-up requirement, the owner's reborn is 0 and the pet's level
                    // has reached the owner's level.
                    if (DataStorage.Instance.dict_character_info.ContainsKey(pet.character_id) &&
                        levelExp == levelUpExp &&
                        DataStorage.Instance.dict_character_info[pet.character_id].reborn == 0 &&
                        pet.level >= DataStorage.Instance.dict_character_info[pet.character_id].level)
                    {
                        this._ExpPer = DataParserHelper.getMessage(4997);
                        onUpdateProgress(UIStateIndex.PetInfoExpState, levelExp, levelUpExp);
                        this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoTipUnLock, true);
                    }
                    else
                    {
                        // Example: exp 45 of 200 gives 22.5, rounded up to 23%.
                        int levelPer = (int)Mathf.Ceil((((float)levelExp) / ((float)levelUpExp)) * 100f);
                        this._ExpPer = levelPer.ToString() + "%";
                        onUpdateProgress(UIStateIndex.PetInfoExpState, levelExp, levelUpExp);
                        this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoTipUnLock, false);
                    }
                    
                }
            }
            #endregion

            int p_count = UIFeaturePet.GetPetPieceCount(petPieceID);
            this._OwnerCount = p_count;
            // IsMax reads the stored pet.level even during a feed preview. Awaken 0 compares with
            // level_limit and 1 with level_max; any other awaken value leaves IsMax unchanged.
            if(pet.awaken == 0)
            {
                this.IsMax = (pet.level >= PrototypeStorage.Instance.s_pet_awaken_setting.level_limit);
            }
            else if(pet.awaken == 1)
            {
                this.IsMax = (pet.level >= PrototypeStorage.Instance.s_pet_awaken_setting.level_max);
            }
            // With no attribute config the text is cleared. Otherwise it is the stat's display
            // name followed by message 4535, with %num% replaced by the attribute value for the
            // pet's rarity.
            pet_attrib_config attrConfig = UIFeaturePet.GetPetFightAttr(this.pet);
            if (attrConfig != null)
            {
                string value_label_txt = DataParserHelper.getMessage(4535);
                value_label_txt = value_label_txt.Replace("%num%", UIFeaturePet.GetPetAttrValue(attrConfig, this.pet.rare).ToString());
                this._FightAttr = GameSystem.ActorStatTypeDatabase.Instance.GetStatDisplayName((ActorStatType)attrConfig.attrib_type) + value_label_txt;
            }
            else
            {
                this._FightAttr = string.Empty;
            }
            
            // When there is no special config, the special child item is left as it was.
            pet_special_config specialConfig = UIFeaturePet.GetPetFightSpecial(this.pet);
            if(specialConfig != null)
            {
                this.onUpdateSonItem<pet_special_config>(UIBinderSonItemType.PetInfoRole_Special_Item, UIFeaturePet.GetPetFightSpecial(this.pet));
            }
            
            // The learned skills and the full skill list with learn results fill two separate
            // child lists.
            List<pet_battle_skill_config> skillLst = UIFeaturePet.GetPetSkills(this.pet);
            this.onUpdateLst<pet_battle_skill_config>(UIBinderSonItemType.PetInfoPetSkill, skillLst);
            List<UIFeaturePet.FightSkillLearn_result> allSkillLst = UIFeaturePet.GetPetAllSkills(this.pet);
            this.onUpdateLst<UIFeaturePet.FightSkillLearn_result>(UIBinderSonItemType.PetInfoPetAllSkill, allSkillLst);

            List<pet_adventure_attrib_config> adventureAttrLst = UIFeaturePet.GetPetAdventureAttrs(this.pet);
            this.onUpdateLst<pet_adventure_attrib_config>(UIBinderSonItemType.PetInfoPetUnLockAdventureAttr, adventureAttrLst);
            // Each unlocked adventure attribute hides one more locked-slot tip from the left: a
            // count of 0 shows all three tips, and 2 hides the first two. A count above 3 changes
            // no tip.
            if (adventureAttrLst.Count == 0)
            {
                //1的时候是tips显示
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountOne, true);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountTwo, true);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountThree, true);
            }
            else if (adventureAttrLst.Count == 1)
            {
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountOne, false);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountTwo, true);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountThree, true);
            }
            else if(adventureAttrLst.Count == 2)
            {
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountOne, false);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountTwo, false);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountThree, true);
            }
            else if (adventureAttrLst.Count == 3)
            {
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountOne, false);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountTwo, false);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockAttrCountThree, false);
            }

            List<pet_adventure_skill_config> adventureSkillLst = UIFeaturePet.GetPetAdventureSkills(this.pet);
            this.onUpdateLst<pet_adventure_skill_config>(UIBinderSonItemType.PetInfoAdventureSkill, adventureSkillLst);
            string msg_56 = DataParserHelper.getMessage(4983);
            // Same pattern for up to two adventure skills. The %num% unlock-star text is rewritten
            // only for slots still locked, and a count above 2 changes nothing.
            if (adventureSkillLst.Count == 0)
            {
                //1的时候是tips显示
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockSkillOne, true);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockSkillTwo, true);
                this.onUpdateTxt(UITextType.PetInfoUnLock_Text_One, msg_56.Replace("%num%", UIFeaturePet.GetPetAdventureSkillUnLockStar(1).ToString()));
                this.onUpdateTxt(UITextType.PetInfoUnlock_Text_Two, msg_56.Replace("%num%", UIFeaturePet.GetPetAdventureSkillUnLockStar(2).ToString()));
            }
            else if(adventureSkillLst.Count == 1)
            {
                //1的时候是tips显示
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockSkillOne, false);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockSkillTwo, true);
                this.onUpdateTxt(UITextType.PetInfoUnlock_Text_Two, msg_56.Replace("%num%", UIFeaturePet.GetPetAdventureSkillUnLockStar(2).ToString()));
            }
            else if(adventureSkillLst.Count == 2)
            {
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockSkillOne, false);
                this.onUpdateState_ShowOrHide(UIStateIndex.PetInfoUnlockSkillTwo, false);
            }
        }
        /// <summary>
        /// Removes the three keys with the same instance and state arguments used to add them;
        /// _UpStarNewKey holds the key added by the latest refresh.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(this._CombineNewKey, this.insID, (int)UIStateIndex.IconNewLabelState, false);
            UIFeatureNew.instance.Remove(this._UpStarNewKey, this.insID, (int)UIStateIndex.IconLabelUpNewState, false);
            UIFeatureNew.instance.Remove(this._WakeUpNewKey, this.insID, (int)UIStateIndex.IconLabelWakeUpNewState, false);
        }
        #endregion
    }
}
