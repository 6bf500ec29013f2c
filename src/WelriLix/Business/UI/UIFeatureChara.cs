/*
 * Static helpers for the character screens: profession change and rebirth requests with their
 * server callbacks, tips for level-up and pet stat changes, profession and rebirth config lookups,
 * avatar and currency queries, and VIP expiry checks. The static constructor registers the two
 * server callbacks with UINotifyMgr, so they are active only after some member of the class has
 * been used. ProfessionChange and Reborn send requests through Protocol_character. On error code 0
 * the registered callbacks close or hide the panels and open the celebration panel. Reborn turns
 * power syncing off before its request, and RebornFinish turns it back on and syncs.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GameSystem.ItemSystem;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public static class UIFeatureChara
    {
        /// <summary>
        /// C# runs this once, before the first use of any static member, so both callbacks are
        /// registered a single time.
        /// </summary>
        static UIFeatureChara()
        {
            WelriLix.Module.UI.UINotifyMgr.Register<int>(Succ_Server_ProfessionChange, "Server_ProfessionChange");
            WelriLix.Module.UI.UINotifyMgr.Register<int>(Succ_Server_Reborn, "Server_Reborn");
        }
        #region 回调

        private static void Succ_Server_ProfessionChange(int errorCode)
        {
            if (errorCode == 0)
            {
                // After the last profession of a rebirth the upgrade panel is closed; otherwise it
                // is only hidden.
                if (CheckCurProfessionTheLastOfBirth())
                {
                	UIHub.instance.CloseUI(UIPanelType.CharaProfUp);
                }
                else
                {
                	UIHub.instance.HidePanel(UIPanelType.CharaProfUp);

                }
                UIHub.instance.HidePanel(UIPanelType.CharaMain);
                UIHub.instance.LoadUI(UIPanelType.CelebrateChara);
            }
        }

        private static void Succ_Server_Reborn(int errorCode)
        {
            if (errorCode == 0)
            {
                // On success the rebirth panel is closed, the main character panel is hidden and
                // the celebration panel is loaded. A non-zero code changes nothing.
                UIHub.instance.CloseUI(UIPanelType.CharaReborn);
                UIHub.instance.HidePanel(UIPanelType.CharaMain);
                UIHub.instance.LoadUI(UIPanelType.CelebrateChara);
            }
        }
        #endregion

        #region 转职/转生

        /// <summary>
        /// 获取可转职的职业
        /// </summary>
        public static List<GameSystem.Profession> GetProfs()
        {
            // Builds the two stage-zero professions offered for selection, Warrior first and then
            // Assassin.
            List<GameSystem.Profession> c = new List<GameSystem.Profession>();

            c.Add(EvolveManager.GetProfession(CharacterClassType.Warrior, 0, 0));
            c.Add(EvolveManager.GetProfession(CharacterClassType.Assassin, 0, 0));

            return c;
        }



        /// <summary>
        /// 转职
        /// </summary>
        public static void ProfessionChange()
        {
            // Suppresses the default button sound; each branch below plays its own sound.
            AudioManager.Instance.Skip_Default_Button_Sound = true;

            if (EvolveManager.Instance.CanUpgrade)
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);

                // The request is sent only when the next evolve is a Profession. A Rebirth or null
                // next step sends nothing.
                Profession p = PlayerManager.Instance.player.profession.NextEvolve as Profession;

                if (p != null)
                {
                    Protocol_character.ProfessionChange(p.ProfessionId);
                }
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4761),
                    new Dictionary<UIEnum_CheckDlgBtnType, string>(){
                            { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},//确认
                        });
            }
        }



        /// <summary>
        /// 转生完成
        /// </summary>
        public static void RebornFinish()
        {
            // Turns back on the power syncing that Reborn switched off, then syncs at once.
            GameSystem.GameManager.IsSyncPower = true;
            GameSystem.PlayerManager.Instance.player.SyncPower();
        }

        /// <summary>
        /// 转生
        /// </summary>
        public static void Reborn()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;

            if (EvolveManager.Instance.CanRebirth)
            {
                // Power syncing stays off from here until RebornFinish runs.
                GameSystem.GameManager.IsSyncPower = false;
                UINotifyMgr.Broadcast("UI_Reborn");
                // The request asks for the rebirth level one above the current RebirthLevel.
                Protocol_character.Reborn(PlayerManager.Instance.player.RebirthLevel + 1);

                // RebornFinish is given as both callbacks, so power syncing resumes whichever of
                // the two is invoked.
                ProtocolManager.SetHttpCallback(RebornFinish, RebornFinish);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4762),
                    new Dictionary<UIEnum_CheckDlgBtnType, string>(){
                            { UIEnum_CheckDlgBtnType.Confirm, "确认"},
                        });
            }
        }

        /// <summary>是否达到了最大转生次数</summary>
        public static bool CheckBirthMax()
        {
            var cur = PlayerManager.Instance.player.RebirthLevel;
            var max = EvolveManager.Instance.RebirthLevelMax;
            // True once RebirthLevel equals or exceeds RebirthLevelMax.
            return cur >= max;
        }

        /// <summary>当前转职是某一次转生能够进阶的最后一个转职</summary>
        public static bool CheckCurProfessionTheLastOfBirth()
        {
            GameSystem.Evolve evol = PlayerManager.Instance.player.profession.NextEvolve;

            // No further evolve, or a next step that is a Rebirth, means the current profession is
            // the last one of this rebirth.
            if (evol == null || evol is GameSystem.Rebirth)
            {
                return true;
            }

            return false;
        }

        // 检测是否是该职业
        public static bool CheckIsCurProf(int profid)
        {
            return profid == PlayerManager.Instance.player.profession.ProfessionId;
        }

        //一次转生过程中转职界面所需要每次显示的转职
        public static List<GameSystem.Evolve> GetCurBirthProfessions()
        {
            var evols = EvolveManager.Instance.Evolves;
            //如果操作未成功,是显示转生界面,去除转生button
            int count = evols.Count;
            // A trailing Rebirth entry is removed from the list obtained from Evolves before that
            // list is returned, so only professions remain.
            if (count > 0 && evols[count - 1] is GameSystem.Rebirth)
            {
                evols.RemoveAt(count - 1);
            }
            return evols;
        }


        //战力变化&属性变化
        public static void CompareOldProps_LvUp(LevelUpEventArgs args)
        {
            List<Pair<string, string>> tip_s = new List<Pair<string, string>>();
            // A null args or a null stats dictionary shows nothing.
            if (args == null || args.AfterStats == null || args.BeforeStats == null)
            {
                return;
            }

            //战力变化
            int power_delta = args.PowerAfter - args.PowerBefore;
            // power_delta is already an int, so rounding leaves it unchanged. A change of zero
            // adds no line.
            if (Mathf.Round(power_delta) > 0)
            {
                tip_s.Add(new Pair<string, string>
                    (UIFeatureColor.SetPowerChangeColor(DataParserHelper.getMessage(4352)),
                    UIFeatureColor.SetPowerChangeColor("+" + Mathf.Round(power_delta).ToString())));
            }
            else if (Mathf.Round(power_delta) < 0)
            {
                tip_s.Add(new Pair<string, string>
                    (UIFeatureColor.SetPowerChangeColor(DataParserHelper.getMessage(4352)),
                    UIFeatureColor.SetPowerChangeColor(Mathf.Round(power_delta).ToString())));
            }


            // Iterates the keys of BeforeStats and reads AfterStats with the same key, so
            // AfterStats must contain every key of BeforeStats. The four primary stats are
            // skipped.
            foreach (ActorStatType type in args.BeforeStats.Keys)
            {
                if (type == ActorStatType.Strength ||
                    type == ActorStatType.Agility ||
                    type == ActorStatType.Intellegence ||
                    type == ActorStatType.Endurance)
                {
                    continue;
                }

                var f1 = args.BeforeStats[type];
                var f2 = args.AfterStats[type];
                var t = ActorStatTypeDatabase.Instance.GetStatDisplayName(type);
                float attr_delta = f2 - f1;
                if (f1 != f2)
                {
                    // Rounding decides whether a change is shown. A delta of 0.4 rounds to 0 and
                    // adds no line even though f1 != f2. Mathf.Round sends halves to the even
                    // integer, so 0.5 gives 0 and 1.5 gives 2.
                    if (Mathf.Round(attr_delta) > 0)
                    {
                        tip_s.Add(new Pair<string, string>
                            (UIFeatureColor.SetAttrAddColor(t),
                            UIFeatureColor.SetAttrAddColor("+" + Mathf.Round(attr_delta).ToString())));
                    }
                    else if (Mathf.Round(attr_delta) < 0)
                    {
                        tip_s.Add(new Pair<string, string>
                            (UIFeatureColor.SetAttrReduceColor(t),
                            UIFeatureColor.SetAttrReduceColor(Mathf.Round(attr_delta).ToString())));
                    }
                }
            }

            // The delay is assigned through the type name, not the instance, before Show is
            // called.
            UIHudText_ValsChangeTip.delay = 1.5f;
            UIHudText_ValsChangeTip.instance.Show(tip_s, "Font_City_RWSJ", true);
        }

        /// <summary>
        /// Builds the same power and stat lines as CompareOldProps_LvUp, without setting the delay.
        /// It then titles the tip with the pet's name when the changed pet is found with friend_id
        /// 0.
        /// </summary>
        public static void CompareOldPet_LvUp(CharacterStatsChangeArg args)
        {
            List<Pair<string, string>> tip_s = new List<Pair<string, string>>();
            if (args == null || args.AfterStats == null || args.BeforeStats == null)
            {
                return;
            }

            //战力变化
            int power_delta = args.PowerAfter - args.PowerBefore;
            if (Mathf.Round(power_delta) > 0)
            {
                tip_s.Add(new Pair<string, string>
                    (UIFeatureColor.SetPowerChangeColor(DataParserHelper.getMessage(4352)),
                    UIFeatureColor.SetPowerChangeColor("+" + Mathf.Round(power_delta).ToString())));
            }
            else if (Mathf.Round(power_delta) < 0)
            {
                tip_s.Add(new Pair<string, string>
                    (UIFeatureColor.SetPowerChangeColor(DataParserHelper.getMessage(4352)),
                    UIFeatureColor.SetPowerChangeColor(Mathf.Round(power_delta).ToString())));
            }


            foreach (ActorStatType type in args.BeforeStats.Keys)
            {
                if (type == ActorStatType.Strength ||
                    type == ActorStatType.Agility ||
                    type == ActorStatType.Intellegence ||
                    type == ActorStatType.Endurance)
                {
                    continue;
                }
                var f1 = args.BeforeStats[type];
                var f2 = args.AfterStats[type];
                var t = ActorStatTypeDatabase.Instance.GetStatDisplayName(type);
                float attr_delta = f2 - f1;
                if (f1 != f2)
                {
                    if (Mathf.Round(attr_delta) > 0)
                    {
                        tip_s.Add(new Pair<string, string>
                            (UIFeatureColor.SetAttrAddColor(t),
                            UIFeatureColor.SetAttrAddColor("+" + Mathf.Round(attr_delta).ToString())));
                    }
                    else if (Mathf.Round(attr_delta) < 0)
                    {
                        tip_s.Add(new Pair<string, string>
                            (UIFeatureColor.SetAttrReduceColor(t),
                            UIFeatureColor.SetAttrReduceColor(Mathf.Round(attr_delta).ToString())));
                    }
                }
            }

            //Ensure the pet failed to be red due to be substitude by another pet
            List<pet_info> lpi = new List<pet_info>(DataStorage.Instance.my_pet_info_arr);
            // Finds the pet whose pet_id equals args.ChangeId in a new list built from
            // my_pet_info_arr. Find returns null when no pet matches.
            pet_info pet = lpi.Find(i => { return i.pet_id == args.ChangeId; });

            string nameTitle = string.Empty;
            if (pet != null && pet.friend_id == 0)
            {
                nameTitle = pet.name + DataParserHelper.getMessage(4354);
            }

            // Without a title, Show receives only the lines; with a title, it receives the title
            // and false as well.
            if (nameTitle == string.Empty)
            {
                UIHudText_ValsChangeTip.instance.Show(tip_s);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(tip_s, nameTitle, false);
            }
        }

        #endregion

        //获得转生后的增益
        public static string GetChangeAfterRebirth()
        {
            // GetCurRebornConfig returns null when the next config is missing; an empty string is
            // returned then.
            var config = GetCurRebornConfig();
            if (config == null)
            {
                return string.Empty;
            }
            return config.description.CorrectRichText();
        }

        //获得转生后的产出奖励
        public static string GetAddRewardAfterRebirth()
        {
            // Returns an empty string when GetCurRebornConfig finds no config; otherwise returns
            // award_desc passed through CorrectRichText.
            var config = GetCurRebornConfig();
            if (config == null)
            {
                return string.Empty;
            }
            return config.award_desc.CorrectRichText();
        }


        /// <summary>获取下一阶段的职业配置</summary>
        public static profession_config GetNextProf(GameSystem.Player c)
        {
            // Returns null when the manager is missing, when the player has no profession, or when
            // the next step is not a Profession.
            if (GameSystem.PlayerManager.Instance == null)
            {
                return null;
            }

            if (c.profession == null)
            {
                return null;
            }

            GameSystem.Profession prof = c.profession.NextEvolve as GameSystem.Profession;


            if (prof != null)
            {
                foreach (profession_config conf in PrototypeStorage.Instance.dict_profession_config.Values)
                {
                    // Matches on the next profession id and on my_character_info.reborn, not on
                    // the player's RebirthLevel. The first match in enumeration order wins.
                    if (conf.profession_id == prof.ProfessionId && DataStorage.Instance.my_character_info.reborn == conf.reborn)
                    {
                        return conf;
                    }
                }
            }

            return null;
        }

        /// <summary>获取职业的主属性名字</summary>
        public static string GetProfMainPropName(GameSystem.Player c)
        {
            string propName = string.Empty;

            if (c == null)
            {
                return DataParserHelper.getMessage(4763);
            }

            // A null player returns message 4763, while a class type other than the three listed
            // returns the empty string.
            switch (c.ClassType)
            {
                case CharacterClassType.Warrior:
                    propName = DataParserHelper.getMessage(4764);
                    break;

                case CharacterClassType.Mage:
                    propName = DataParserHelper.getMessage(4765);
                    break;

                case CharacterClassType.Assassin:
                    propName = DataParserHelper.getMessage(4766);
                    break;
            }

            return propName;
        }

        /// <summary> 获取职业图标 </summary>
        public static string GetProfImgName(GameSystem.Player c)
        {
            string name = string.Empty;

            if (c == null)
            {
                return string.Empty;
            }
            // Mage, and any class not listed, gives an empty name.
            switch (c.ClassType)
            {
                case CharacterClassType.Warrior:
                    name = "Font_charactar_profession_ZS";
                    break;

                case CharacterClassType.Mage:
                    name = string.Empty;
                    break;

                case CharacterClassType.Assassin:
                    name = "Font_charactar_profession_CK";
                    break;
            }

            return name;
        }

        ///槽位是否开启
        public static bool CheckEquipSlotIsEnable(EquipmentSlotType slotType)
        {
            // The slot counts as enabled when it is not locked.
            EquipmentSlot slot = GameSystem.PlayerManager.Instance.player.equipmentSlots.GetSlot(slotType);
            return !slot.Locked;
        }

        /// <summary>
        /// 获取0转职业
        /// </summary>
        /// <returns>The career type list.</returns>
        public static List<profession_config> GetCareerTypeList()
        {
            List<profession_config> tempList = new List<profession_config>();
            List<int> proKeyList = new List<int>(PrototypeStorage.Instance.dict_profession_config.Keys);
            foreach (int key in proKeyList)
            {
                profession_config pro = PrototypeStorage.Instance.dict_profession_config[key];
                // Keeps reborn 0 configs with profession_id 101 or 301; 201 and every other id are
                // skipped. The order follows the dictionary's key order.
                if (pro.reborn == 0)
                {
                    if (pro.profession_id == 101)
                    {
                        tempList.Add(pro);
                    }
                    else if (pro.profession_id == 201)
                    {
                        continue;
                    }
                    else if (pro.profession_id == 301)
                    {
                        tempList.Add(pro);
                    }
                }
            }

            return tempList;
        }

        /// <summary>
        /// 根据角色职业获取免费装备列表
        /// </summary>
        /// <returns>The free avatars by character.</returns>
        public static List<AvatarItem> GetFreeAvatarsByCharacter(CharacterClassType classType)
        {
            // None returns null rather than an empty list.
            if ((int)classType == (int)CharacterClassType.None)
            {
                return null;
            }
            List<AvatarItem> tempList = new List<AvatarItem>();
            int index = (int)classType;
            int[][] id_array = new int[][]{
				new int[]{1001102,1001103,1001105},
				new int[]{1001201,1001202,1001203},
				new int[]{1001302,1001303,1001304}
			};

            // The row is chosen by the enum's integer value minus one, so only values 1 to 3 have
            // a row. Each created item is cast to AvatarItem and skipped when CreateItem returns
            // null.
            for (int i = 0; i < id_array[index - 1].Length; i++)
            {
                AvatarItem item = (AvatarItem)ItemManager.Instance.CreateItem(id_array[index - 1][i]);
                if (item != null)
                {
                    tempList.Add(item);
                }
            }
            return tempList;
        }

        public static List<string> parseQuest(string quest)
        {

            return new List<string>();
        }
        #region 领取奖励

        /// <summary>
        /// 获取转生奖励信息
        /// </summary>
        public static reborn_config GetCurRebornConfig()
        {
            // The config looked up is for the next rebirth, my_character_info.reborn + 1. A null
            // character info returns null without logging, while a missing key logs an error and
            // returns null.
            reborn_config reborn = null;

            if (DataStorage.Instance.my_character_info != null)
            {
                if (PrototypeStorage.Instance.dict_reborn_config.ContainsKey(DataStorage.Instance.my_character_info.reborn + 1))
                {
                    reborn = PrototypeStorage.Instance.dict_reborn_config[DataStorage.Instance.my_character_info.reborn + 1];
                }
                else
                {
                    UnityEngine.Debug.LogError("====== GameUI ===> Don't find reborn_config with reborn id: " + (DataStorage.Instance.my_character_info.reborn + 1));
                }
            }
            return reborn;
        }

        #endregion

        #region VIP
        ///通过id获得对象是不是VIP
        public static bool IsVip(int CharaId)
        {
            bool isVip = false;

            // A stored "0" or an empty expiry means the character is not VIP. Any other text is
            // parsed with DateTime.Parse, which throws on an unparsable value, and VIP holds while
            // that time is later than TimeManager.Now. The indexer throws when CharaId is not in
            // dict_character_info.
            if (DataStorage.Instance.dict_character_info[CharaId].vip_expire_time == "0" || DataStorage.Instance.dict_character_info[CharaId].vip_expire_time == string.Empty)
            {
                return isVip;
            }
            DateTime serverExpireTime = DateTime.Parse(DataStorage.Instance.dict_character_info[CharaId].vip_expire_time);
            if (serverExpireTime > WelriLix.TimeManager.Now)
            {
                isVip = true;
            }
            return isVip;
        }

        /// <summary>
        /// 查看Vip是否过期提醒
        /// </summary>
        public static void CheckVipOutdate()
        {
            // Runs only for is_vip 1 and compares the parsed expiry with the device clock,
            // DateTime.Now.
            if (DataStorage.Instance.my_character_info.is_vip == 1)
            {
                DateTime serverExpireTime = DateTime.Parse(DataStorage.Instance.my_character_info.vip_expire_time);
                DateTime clientTime = DateTime.Now;

                // Bands by time left. Already expired sends the expiry request and opens a dialog.
                // Under 1 day but not yet expired shows message 4368. Between 1 and 2 days shows
                // nothing. More than 2 and under 3 days shows 4369. Example: an expiry 2.5 days
                // ahead passes the 3-day check, fails the 1-day check and shows 4369.
                if (serverExpireTime < clientTime.AddDays(3))
                {
                    if (serverExpireTime < clientTime.AddDays(1))
                    {
                        if (serverExpireTime < clientTime)
                        {
                            Protocol_utility.ShopVIPExpire();
                            UIHub.instance.LoadCheckDialog_Notify(
                                DataParserHelper.getMessage(4365),
                                new Dictionary<UIEnum_CheckDlgBtnType, string>{
									{ UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4366)},
									{ UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4367)}
                            },
                            (btn) =>
                            {
                                if (btn == UIEnum_CheckDlgBtnType.Confirm)
                                {
                                    // Confirm jumps to the shop with argument 3; Cancel does
                                    // nothing.
                                    UIFeatureCommon.JumpTo((int)UIEnum_JumpType.Shop, 3);
                                }
                            }
                            );
                        }
                        else
                        {
                            UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4368), 700);
                        }
                    }
                    if (serverExpireTime > clientTime.AddDays(2))
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4369), 700);
                }
            }
        }
        #endregion

        /// <summary>
        /// 根据id获取货币数量
        /// </summary>
        public static int GetCurrency(int CharacterID, int cID)
        {
            // cID 1 reads gold and cID 2 reads diamond; any other id returns 0. CharacterID must
            // be in dict_character_info, or the indexer throws.
            if (cID == 1)
            {
                return DataStorage.Instance.dict_character_info[CharacterID].gold;
            }
            else if (cID == 2)
            {
                return DataStorage.Instance.dict_character_info[CharacterID].diamond;
            }
            return 0;
        }

        /// <summary>
        /// 检查是否达到了最大历闯层数
        /// </summary>
        public static bool CheckHaveReachMaxLevel(int level , int reborn)
        {
            bool result = false;
                // Uses the maxlevel of the config for reborn + 1. Example: reborn 0 and config 1
                // with maxlevel 100 give true for level 100. A missing config returns false.
                if (PrototypeStorage.Instance.dict_reborn_config.ContainsKey(reborn + 1))
                {
                    int maxLevel = PrototypeStorage.Instance.dict_reborn_config[reborn + 1].maxlevel;
                    if (level >= maxLevel)
                    {
                        result = true;
                    }
                }
            return result;
        }

        /// <summary>
        /// 根据职业Id获取当前职业的配置表信息
        /// </summary>
        public static profession_config GetProfessionConfigByProfressionId(int profession_id)
        {
            profession_config  result = new profession_config();
            // Returns the first config in enumeration order with that id, whatever its reborn
            // value, or null when none matches.
            foreach (profession_config pro in PrototypeStorage.Instance.dict_profession_config.Values)
            {
                if (pro.profession_id == profession_id)
                {
                    return pro;
                }
            }
            return null;
        }
    }
}
