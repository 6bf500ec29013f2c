/*
 * Fills a character info panel for either the local player or another character. OnStart resolves
 * the character id to a Player object and seeds the skill mode in TD.val. InitAllData then pushes
 * profile text, avatar, career, rebirth and VIP state, guild, skills and pets into numbered
 * widgets through the UIBinder update calls. The mode stored under "CharaInfo_CurrentSkillMode" is
 * shared state: SetSkillList reads it and ClickLeft and ClickRight flip it. Local data comes from
 * PlayerManager and the live skill bags, while other characters are read from DataStorage
 * dictionaries, and a Player created for them is recycled in OnEnd.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;
using UnityEngine;
using UnityEngine.UI;
using GameSystem;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfo_Social : UIBinder
    {
        /// <summary>
        /// Last level pushed to widget 3. It starts at 0, so the lv setter skips the update
        /// whenever the level equals the cached value, including a level of 0 on the first fill.
        /// </summary>
        int _lv;
        /// <summary>
        /// Set in OnStart to either the local player's own Player object or one built by
        /// CharacterManager.CreatePlayer; only the latter is recycled in OnEnd.
        /// </summary>
        GameSystem.Player charaInfo;
        private int _charaId;
        /// <summary>
        /// Set once OnStart finishes a fill; CheckEnableRefresh uses it to block later refreshes
        /// for characters other than the local one.
        /// </summary>
        private bool hasInit;
        bool showAvter;

        //Data
        SkillCollection skillcollection;
        List<pet_info> PetList;

        List<Skill> skilllst = new List<Skill>();

        List<pet_info> PetList1 = new List<pet_info>();

        public UIBinderItemCharaInfo_Social(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        private int _charID
        {
            set
            {
                this.onUpdateTxt(7, "ID: " + value);
            }
        }

        private string _charName
        {
            set
            {
                this.onUpdateTxt(8, value);
            }
        }

        private string _charAvatar
        {
            set
            {
                base.onUpdateImg(1, value);
            }
        }

        private int lv
        {
            get
            {
                return this._lv;
            }
            set
            {
                if (this._lv != value)
                {
                    this._lv = value;
                    this.onUpdateTxt(3, value.ToString());
                }
            }
        }

        private int _force
        {
            set
            {
                this.onUpdateTxt(10, value.ToString());
            }
        }

        private string _guild
        {
            set
            {
                this.onUpdateTxt(12, value);
            }
        }

        private bool _IsVip
        {
            set
            {
                if (value)
                {
                    this.onUpdateState(6, UIStateType.Show);
                }
                else
                {
                    this.onUpdateState(6, UIStateType.Hide);
                }
            }
        }

        private string _careerIcon
        {
            set
            {
                base.onUpdateImg(2, value);
            }
        }

        private string _careerName
        {
            set
            {
                this.onUpdateTxt(9, value);
            }
        }

        private string _rebirthIcon
        {
            set
            {
                base.onUpdateImg(5, value);
            }
        }

        private List<pet_info> _petList
        {
            set
            {
                this.onUpdateLst<pet_info>(16, value);
            }
        }

        private List<Skill> _skillList
        {
            set
            {
                this.onUpdateLst<Skill>(14,value);
            }
        }

        private string _SkillTitle
        {
            set
            {
                this.onUpdateTxt(15, value);
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            // The start argument must be a boxed int character id, or this cast throws.
            _charaId = (int)info;
            if (_charaId != PlayerManager.Instance.PlayerUID)
            {
                charaInfo = CharacterManager.CreatePlayer(_charaId);
            }
            else
            {
                charaInfo = PlayerManager.Instance.player;
            }
            if (charaInfo == null)
            {
                return;
            }
            showAvter = false;
            this.onUpdateName(17, DataParserHelper.getMessage(4716));
            // Mode 1 (PVP bag or pvp slots) is preselected while "CurrentInArenaMain" exists in
            // TD.val, and mode 0 (PVE) otherwise. It is written before InitAllData so that
            // SetSkillList finds the key.
            if (TD.val.ContainsKey("CurrentInArenaMain"))
            {
                TD.val["CharaInfo_CurrentSkillMode"] = 1;
            }
            else
            {
                TD.val["CharaInfo_CurrentSkillMode"] = 0;
            }

            this.onUpdateTxt(4, DataParserHelper.getMessage(10030));
            this.onUpdateTxt(11, DataParserHelper.getMessage(4643));
            this.onUpdateTxt(13, DataParserHelper.getMessage(4644));
            this.InitAllData();
            hasInit = true;
        }

        private bool CheckEnableRefresh()
        {
            // Refresh is allowed only when a Player exists and either it is the character in
            // DataStorage's my_character_info or the first fill has not happened yet. Other
            // characters keep the data from OnStart.
            bool result = true;
            if (this.charaInfo == null)
            {
                result = false;
            }
            else if (this.charaInfo.PlayerUID != DataStorage.Instance.my_character_info.id && this.hasInit)
            {
                result = false;
            }
            return result;
        }

        public void InitAllData()
        {
            this.SetStaticShowProps();
            this.SetProfileProps();
            this.SetSkillList(false);
            this.SetPets();
        }

        public void RefreshAllData()
        {
            if (!this.CheckEnableRefresh())
            {
                return;
            }
            this.InitAllData();
        }

        private void SetStaticShowProps()
        {
            // Avatar, id text and rebirth icon need a non-null dict_character_info entry for the
            // character; name, level and career come from the Player object itself.
            if(DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID] != null)
            {
                this._charAvatar = DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID].avatar;
            }           
            this._charName = this.charaInfo.Name;
            this.lv = this.charaInfo.Level.Level;
            if(DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID] != null)
            {
                this._charID = this.charaInfo.PlayerUID;
            }           
            profession_config professionConfigByProfressionId = UIFeatureChara.GetProfessionConfigByProfressionId(this.charaInfo.ProfessionId);
            if (professionConfigByProfressionId != null)
            {
                this._careerIcon = professionConfigByProfressionId.icon;
                this._careerName = professionConfigByProfressionId.name;
            }
            if(DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID] != null)
            {
                int reborn = DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID].reborn;
                // A positive rebirth count picks an icon by appending the count, so reborn 2 gives
                // "UI_Icon_Rebirth2" and shows widget 5. A count of zero or less, or no entry,
                // clears the icon and hides it.
                if (reborn > 0)
                {
                    this._rebirthIcon = "UI_Icon_Rebirth" + DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID].reborn.ToString();
                    this.onUpdateState_ShowOrHide(5, true);
                }
                else
                {
                    this._rebirthIcon = string.Empty;
                    this.onUpdateState_ShowOrHide(5, false);
                }
            }
            else
            {
                this._rebirthIcon = string.Empty;
                this.onUpdateState_ShowOrHide(5, false);
            }           
            this._IsVip = UIFeatureChara.IsVip(this.charaInfo.PlayerUID);
        }

        private void SetProfileProps()
        {
            this._force = this.charaInfo.Power;
            // Message 4008 is used when the character has no dict_character_info entry or its
            // guild_id is 0; otherwise guild_name is used. Either replaces "%name%" in the 4652
            // template.
            string guildShowName = DataParserHelper.getMessage(4008);
            if (DataStorage.Instance.dict_character_info.ContainsKey(this.charaInfo.PlayerUID) && DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID].guild_id != 0)
            {
                guildShowName = DataStorage.Instance.dict_character_info[this.charaInfo.PlayerUID].guild_name;
            }
            string strProps = DataParserHelper.getMessage(4652);
            strProps = strProps.Replace("%name%", guildShowName);
            this._guild = strProps;
        }

        private void SetSkillList(bool withAnim = false)
        {
            if (!TD.val.ContainsKey("CharaInfo_CurrentSkillMode") ||  charaInfo == null)
            {
                return;
            }
            // The local player's skills come from live skill bags; any other character's come from
            // stored skill_info records keyed by _charaId.
            if (PlayerManager.Instance != null && PlayerManager.Instance.PlayerUID == charaInfo.PlayerUID)
            {
                if ((int)TD.val["CharaInfo_CurrentSkillMode"] == 0)
                {
                    this._SkillTitle = DataParserHelper.getMessage(4653);
                    this.skillcollection = PlayerManager.Instance.player.SkillMgr.GetSkillBag(SkillCollectionType.PVESkillBag);
                }
                else
                {
                    this._SkillTitle = DataParserHelper.getMessage(4654);
                    this.skillcollection = PlayerManager.Instance.player.SkillMgr.GetSkillBag(SkillCollectionType.PVPSkillBag);
                }
                // withAnim false, used for the initial fill, makes widget 15 skip its value-change
                // animation; the Click handlers pass true so the switch animates.
                if (!withAnim)
                {
                    this.onUpdateSkipAnim(15, UIStateType.ValueChange);
                }
                // If the bag or its Skills list is null, skilllst and widget 14 are left
                // untouched, so the previous list stays on screen. Null entries and normal attacks
                // are dropped, keeping bag order.
                if (this.skillcollection != null && this.skillcollection.Skills != null)
                {
                    int count = this.skillcollection.Skills.Count;
                    skilllst.Clear();
                    for (int i = 0; i < count; i++)
                    {
                        Skill skill = this.skillcollection.Skills[i];
                        if (skill == null)
                        {
                            continue;
                        }
                        if (skill.SkillType != SkillType.NormalAttck)
                        {
                            skilllst.Add(skill);
                        }
                    }
                    this._skillList = skilllst;
                }
            }
            else
            {
                // Unlike the local branch, this one always pushes a list, so a character with no
                // stored records ends with an empty skill list.
                skilllst.Clear();
                if ((int)TD.val["CharaInfo_CurrentSkillMode"] == 0)
                {
                    this._SkillTitle = DataParserHelper.getMessage(4653);
                    if (DataStorage.Instance.dict_skill_info_arr.ContainsKey(this._charaId))
                    {
                        for (int i = 0; i < DataStorage.Instance.dict_skill_info_arr[this._charaId].Count; i++)
                        {
                            // Mode 0 keeps records with a positive slot_id and mode 1 those with a
                            // positive pvp_slot_id, so a record with both appears in either mode.
                            // A skill_id for which CreateSkill returns null is skipped.
                            if (DataStorage.Instance.dict_skill_info_arr[this._charaId][i].slot_id > 0)
                            {
                                Skill newSkill = SkillManager.CreateSkill(DataStorage.Instance.dict_skill_info_arr[this._charaId][i].skill_id);
                                if (newSkill != null)
                                {
                                    skilllst.Add(newSkill);
                                }
                            }
                        }
                    }
                }
                else
                {
                    this._SkillTitle = DataParserHelper.getMessage(4654);
                    if (DataStorage.Instance.dict_skill_info_arr.ContainsKey(this._charaId))
                    {
                        for (int i = 0; i < DataStorage.Instance.dict_skill_info_arr[this._charaId].Count; i++)
                        {
                            if (DataStorage.Instance.dict_skill_info_arr[this._charaId][i].pvp_slot_id > 0)
                            {
                                Skill newSkill = SkillManager.CreateSkill(DataStorage.Instance.dict_skill_info_arr[this._charaId][i].skill_id);
                                if (newSkill != null)
                                {
                                    skilllst.Add(newSkill);
                                }
                            }
                        }
                    }
                }
                this._skillList = skilllst;
            }
        }

        private void SetPets()
        {
            if (PlayerManager.Instance == null)
            {
                return;
            }
            PetList1.Clear();
            // For another character with no dict_pet_info_arr entry, the method returns after
            // clearing PetList1 but before pushing it, so widget 16 keeps its earlier contents.
            if (this.charaInfo.PlayerUID != PlayerManager.Instance.PlayerUID)
            {
                if (DataStorage.Instance.dict_pet_info_arr.ContainsKey(this.charaInfo.PlayerUID))
                {
                    this.PetList = DataStorage.Instance.dict_pet_info_arr[this.charaInfo.PlayerUID];
                }
                else
                {
                    return;
                }
            }
            else
            {
                this.PetList = DataStorage.Instance.my_pet_info_arr;
            }
            // The first pass puts at most one pet at the head: the first one in slot 3 with
            // friend_id 0.
            for (int i = 0; i < this.PetList.Count; i++)
            {
                if (this.PetList[i].slot == 3 && this.PetList[i].friend_id == 0)
                {
                    PetList1.Add(this.PetList[i]);
                    break;
                }
            }
            // The second pass appends pets in slots 1, 2, 4 and 5 in stored order, not sorted by
            // slot. Pets with a non-zero friend_id or any other slot are left out, so stored slots
            // [5, 3, 1] come out as [3, 5, 1].
            for (int i = 0; i < this.PetList.Count; i++)
            {
                //SLot1 2 4 5
                if (this.PetList[i].slot == 1 || this.PetList[i].slot == 2 || this.PetList[i].slot == 4 || this.PetList[i].slot == 5)
                {
                    if (this.PetList[i].friend_id == 0)
                    {
                        PetList1.Add(this.PetList[i]);
                    }
                }
            }             
            this._petList = PetList1;
        }

        public void ClickLeft()
        {
            // Adding 1 modulo 2 flips the mode between 0 and 1. ClickRight does the same, so
            // either arrow switches between the PVE and PVP lists.
            TD.val["CharaInfo_CurrentSkillMode"] = ((int)TD.val["CharaInfo_CurrentSkillMode"] + 1) % 2;
            this.SetSkillList(true);
        }

        public void ClickRight()
        {
            TD.val["CharaInfo_CurrentSkillMode"] = ((int)TD.val["CharaInfo_CurrentSkillMode"] + 1) % 2;
            this.SetSkillList(true);
        }

        public void ShowDetail()
        {
            TD.val["UserProDetail_InCharaInfo"] = this._charaId;
            UIHub.instance.LoadUI(UIPanelType.CharaProps, null);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Only a Player created in OnStart for another character is recycled; the local
            // player's shared object is left alone.
            if (charaInfo != null && _charaId != PlayerManager.Instance.PlayerUID)
            {
                charaInfo.Recycle();
            }
        }
    }
}
