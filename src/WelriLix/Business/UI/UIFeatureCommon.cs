/*
 * Static helpers shared by the game's UI panels: number, time and text formatting, panel
 * navigation, quest status and reward display, attribute change tips, and lookups into prototype
 * configuration tables. Several methods hand data to panels they open by writing keys into TD.val
 * or TD.obj just before calling UIHub to load the panel, so the key must be written first.
 * SaveCharacterAttribute takes a snapshot into static fields that GetModifiedAttribute,
 * GetModifiedAttributeStrings and ShowModifiedAttributePairStrings later diff against the live
 * player stats. ShowAward sorts an incoming TempBag by its items' income sources and either shows
 * a HUD tip, opens an award panel, or stores a copy for a later step such as
 * ShowBattleCompleteAward.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util;
using WelriLix.Util.Timers;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Stateless apart from the attribute snapshot fields, so every member is static and callable
    /// from any panel.
    /// </summary>
    public static class UIFeatureCommon
    {
        /// <summary>
        /// Each member carries an explicit value, so casting a member to int yields that number
        /// directly.
        /// </summary>
        public enum UI_Limit_Number { NONE = 0, LIMIT_GUILD_NAME = 8, LIMIT_VALID_INPUT = 12, LIMIT_GUILD_NOTICE = 80, LIMIT_GUILD_TRAINING = 30, }

        /// <summary>
        /// Thresholds for GetAmountStyle: below section1 the value prints as is, below section2 it
        /// is divided by 10000, below section3 by 100000000; anything at or above section3 keeps
        /// its original ToString text.
        /// </summary>
        private static float section1 = 1000000;
        private static float section2 = 100000000;
        private static float section3 = 1000000000000;

        /// <summary>
        /// Snapshot of stat values taken by SaveCharacterAttribute; GetModifiedAttribute compares
        /// live stats against it, so it must be refreshed before the change being measured.
        /// </summary>
        static Dictionary<GameSystem.ActorStatType, float> characterAttributeSaved = new Dictionary<GameSystem.ActorStatType, float>();
        /// <summary>
        /// Player power at the time of the last SaveCharacterAttribute call; the power delta in the
        /// tip methods is measured from this value.
        /// </summary>
        static int characterPowerSaved = 0;

        #region common


        //显示service返回的错误
        public static void ShowErrorCode(int errcode)
        {
            // The errcode value only decides whether to show anything; the dialog text comes from
            // DataManager.getLastError, so that error must already be set by the failed call.
            if (errcode != 0)
            {
                UIHub.instance.LoadCheckDialog_Notify(DataManager.getLastError.desc,
                                               new Dictionary<UIEnum_CheckDlgBtnType, string>()
                                               {
                                         {UIEnum_CheckDlgBtnType.Confirm,DataParserHelper.getMessage(4015)}
                                                                   },null);
            }
        }

        /// <summary>
        /// Counts characters at code 127 and below as 1 and all others as 1.5, then rounds the
        /// total up. Two ASCII letters plus one character above 127 give 3.5, which is returned as
        /// 4. Null or empty input returns 0.
        /// </summary>
        public static float CalWordsLength(string str)
        {
            float num = 0;
            int barrier = 127;
            // Comparing with == does not dereference str, so the null test in second place still
            // works when str is null.
            if (str == string.Empty || str == null)
            {
                return num;
            }

            foreach (char c in str.ToCharArray())
            {
                if (c > barrier)
                {
                    num += 1.5f;
                }
                else
                {
                    num += 1;
                }
            }
            return Mathf.CeilToInt(num);
        }

        /// <summary>
        /// Takes any boxed numeric value by going through its string form, so the value's ToString
        /// output must parse as a float.
        /// </summary>
        public static string GetAmountStyle(ValueType val)
        {
            string valStr = val.ToString();
            float valf = float.Parse(valStr);
            // Example: 2,345,678 is at least section1 and below section2, so it becomes 234.5678
            // and ParseAmount rounds it to 234.6 followed by the text of message 4812.
            if (valf < section1)
            {
                valStr = valf.ToString();
            }
            else if (valf < section2)
            {
                float val_w = valf / 10000;
                valStr = ParseAmount(val_w, DataParserHelper.getMessage(4812));
            }
            else if (valf < section3)
            {
                // Here valf is at least 100000000 and below 1000000000000, so val_k lands between
                // 1 and 10000, inside the ranges ParseAmount handles.
                float val_k = valf / 100000000;
                valStr = ParseAmount(val_k, DataParserHelper.getMessage(4813));
            }

            return valStr;
        }

        /// <summary>
        /// Keeps about four significant digits: below 10 three decimals, below 100 two, below 1000
        /// one, below 10000 none. The value is multiplied, rounded, then divided so Mathf.Round
        /// works on whole numbers. An input of 10000 or more returns an empty string.
        /// </summary>
        private static string ParseAmount(float f, string levDesc)
        {
            string resultf = string.Empty;
            if (f < 10f)
            {
                // Example: 3.14159 times 1000 is 3141.59, rounds to 3142, and divides back to
                // 3.142.
                resultf = Mathf.Round(f * 1000f) / 1000f + levDesc;
            }
            else if (f < 100f)
            {
                resultf = Mathf.Round(f * 100f) / 100f + levDesc;
            }
            else if (f < 1000f)
            {
                resultf = Mathf.Round(f * 10f) / 10f + levDesc;
            }
            else if (f < 10000f)
            {
                resultf = Mathf.Round(f) + levDesc;
            }
            return resultf;
        }

        /// <summary>
        /// Shows a notify dialog with only a Confirm button labelled by message 4015 and no click
        /// handler.
        /// </summary>
        private static void OpenDialog(string str)
        {
            UIHub.instance.LoadCheckDialog_Notify(str,
                                                new Dictionary<UIEnum_CheckDlgBtnType, string>()
                                                {
                                           { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }
                                                                                         },null);
        }

        /// <summary>
        /// 功能跳转
        /// </summary>
        /// <param name="jtID">跳转类型</param>
        /// <param name="id">相关参数</param>
        public static void JumpTo(int jtID, int id = 0)
        {
            // Maps an integer jump code to a UIEnum_JumpType and opens the matching screen. Most
            // cases first close the EquipLvSectionUp panel, then either replace the open UI
            // through Clear4LoadUI, push a panel with LoadUI, or broadcast u2u_jump-to-mainmenu to
            // switch a main menu tab. Gated features check SystemUnlockManager.GetUnlock with a
            // key and show that entry's locked_text instead when disabled. The id argument is
            // passed on through TD.val keys that the target panels read.
            UIEnum_JumpType jtype = (UIEnum_JumpType)jtID;
            switch (jtype)
            {
                case UIEnum_JumpType.MeltingShop:
                    // GetUnlock is called again in the else branch for the locked text, so both
                    // calls must resolve to the same entry.
                    if (SystemUnlockManager.GetUnlock("19").enable)
                    {
                        // Written before the panel loads so that MeltingShop can read the
                        // requested id when it opens.
                        TD.val["Jump_MeltingShopID"] = id;
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.MeltingShop);
                    }
                    else
                    {
                        OpenDialog(SystemUnlockManager.GetUnlock("19").locked_text);
                    }
                    break;
                case UIEnum_JumpType.Friend:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UIHub.instance.Clear4LoadUI(UIPanelType.FriendMain);
                    break;
                case UIEnum_JumpType.Sign:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UIHub.instance.Clear4LoadUI(UIPanelType.SignMain);
                    break;
                case UIEnum_JumpType.Chara:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    // Switches the main menu tab by broadcast; no panel is loaded directly in this
                    // case.
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Chara);
                    break;
                case UIEnum_JumpType.Map_Pve:
                    // A non-zero id opens the LevelInfo panel for that stage; zero goes to the PVE
                    // main screen on the Major tab instead.
                    if (id != 0)
                    {
                        TD.val["SinglePlayerStage_StageLevel"] = id;
                        UIHub.instance.LoadUI(UIPanelType.LevelInfo,null);
                    }
                    else
                    {
                        UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.LoadUI(UIPanelType.PVEMain,null);
                    }
                    break;
                case UIEnum_JumpType.Map_Tower:
                    if (SystemUnlockManager.GetUnlock("12").enable)
                    {
                        if (id != 0)
                        {
                            // With id zero the previously stored floor in TD.val is left
                            // unchanged.
                            TD.val["TowerMain_CurrentFloor"] = id;
                        }
                        UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.TowerMain);
                    }
                    else
                    {
                        OpenDialog(SystemUnlockManager.GetUnlock("12").locked_text);
                    }
                    break;
                case UIEnum_JumpType.Map_Evil:
                    break;
                case UIEnum_JumpType.Map_Plunder:
                    break;
                case UIEnum_JumpType.TaskTreasure:
                    if (SystemUnlockManager.GetUnlock("24").enable)
                    {
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.PetTreasureHuntingMain);
                    }
                    else
                    {
                        OpenDialog(SystemUnlockManager.GetUnlock("24").locked_text);
                    }
                    break;
                case UIEnum_JumpType.Arena:
                    if (SystemUnlockManager.GetUnlock("9").enable)
                    {
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.Map_ArenaMain);
                    }
                    else
                    {
                        OpenDialog(SystemUnlockManager.GetUnlock("9").locked_text);
                    }
                    break;
                case UIEnum_JumpType.BattleQuickFight:
                    if (SystemUnlockManager.GetUnlock("38").enable)
                    {
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);                
                        UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                        UIHub.instance.LoadUI(UIPanelType.QuickBattle,null);
                    }
                    else
                    {
                        OpenDialog(SystemUnlockManager.GetUnlock("38").locked_text);
                    }
                    break;
                case UIEnum_JumpType.BattleMain:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    break;
                case UIEnum_JumpType.Guild_List:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    // Players in a guild get the guild main screen; others get the no-guild
                    // screen. The same split appears in every guild case below.
                    if (UIFeatureGuild.HasJoinedGuild())
                    {
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildMain);
                    }
                    else
                    {
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildNo_Main);
                    }
                    break;
                case UIEnum_JumpType.Guild_Army:
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    if (UIFeatureGuild.HasJoinedGuild())
                    {
                        // The member list request is sent first and the unlock check plus panel
                        // load are placed in the callback registered with SetHttpCallback, so they
                        // run when that callback is invoked rather than inline.
                        Protocol_guild.GuildMemberGetList();
                        ProtocolManager.SetHttpCallback(() =>
                        {
                            if (SystemUnlockManager.GetUnlock("31").enable)
                            {
                                UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                                UIHub.instance.Clear4LoadUI(UIPanelType.GuildFn_TrainingMain);
                            }
                            else
                            {
                                OpenDialog(SystemUnlockManager.GetUnlock("31").locked_text);
                            }
                        });
                    }
                    else
                    {
                        // Without a guild the unlock for the training screen is never checked; the
                        // no-guild screen opens directly.
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildNo_Main);
                    }
                    break;
                case UIEnum_JumpType.Guild_Copy:
                    // Unlike Guild_Army, the EquipLvSectionUp panel is closed up front here, so it
                    // is closed even before the callback decides whether the feature is unlocked.
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    if (UIFeatureGuild.HasJoinedGuild())
                    {
                        Protocol_guild.GuildMemberGetList();
                        ProtocolManager.SetHttpCallback(() =>
                        {
                            if (SystemUnlockManager.GetUnlock("28").enable)
                            {
                                UIHub.instance.Clear4LoadUI(UIPanelType.GuildFn_CopyMain);
                            }
                            else
                            {
                                OpenDialog(SystemUnlockManager.GetUnlock("28").locked_text);
                            }
                        });
                    }
                    else
                    {
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildNo_Main);
                    }
                    break;
                case UIEnum_JumpType.Guild_Blessing:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    if (UIFeatureGuild.HasJoinedGuild())
                    {
                        Protocol_guild.GuildMemberGetList();
                        ProtocolManager.SetHttpCallback(() =>
                        {
                            if (SystemUnlockManager.GetUnlock("27").enable)
                            {
                                UIHub.instance.Clear4LoadUI(UIPanelType.GuildFn_PrayMain);
                            }
                            else
                            {
                                OpenDialog(SystemUnlockManager.GetUnlock("27").locked_text);
                            }
                        });
                    }
                    else
                    {
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildNo_Main);
                    }
                    break;
                case UIEnum_JumpType.Guild_Main:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    if (UIFeatureGuild.HasJoinedGuild())
                    {
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildMain);
                    }
                    else
                    {
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildNo_Main);
                    }
                    break;
                case UIEnum_JumpType.SpreadShare:
                    break;
                case UIEnum_JumpType.Bag:
                    // Written before the tab switch so the bag view can read which type to show.
                    TD.val["Jump_BagTypeID"] = id;
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Bag);
                    break;
                case UIEnum_JumpType.Shop:
                    TD.val["Jump_ShopTypeID"] = id;
                    // Closing RMBShop before Clear4LoadUI makes the shop load again after
                    // Jump_ShopTypeID is updated, even if it was already open.
                    UIHub.instance.CloseUI(UIPanelType.RMBShop);
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UIHub.instance.Clear4LoadUI(UIPanelType.RMBShop);
                    break;
                case UIEnum_JumpType.Melting:
                    break;
                case UIEnum_JumpType.Marchet:
                    if (SystemUnlockManager.GetUnlock("10").enable)
                    {
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.MarketMain);
                    }
                    else
                    {
						OpenDialog(SystemUnlockManager.GetUnlock("10").locked_text);
                    }
                    break;
                case UIEnum_JumpType.PetStorage:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UIHub.instance.Clear4LoadUI(UIPanelType.PetStorage);
                    break;
                case UIEnum_JumpType.Mission:
                    UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                    UIHub.instance.Clear4LoadUI(UIPanelType.MissionMain);
                    break;
                case UIEnum_JumpType.GrowupShop://成长专属礼包购买
                    // Asks for confirmation with Confirm and Cancel buttons; only Confirm starts
                    // the purchase, Cancel or closing does nothing.
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4423), new Dictionary<UIEnum_CheckDlgBtnType, string>()
                   {
                       { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                       { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) },
                                                                                 },
                       (btn) =>
                       {
                           if (btn == UIEnum_CheckDlgBtnType.Confirm)
                           {
                               Protocol_utility.ShopBuyIAP(12, "grow_up_pack.unlimitedtower.dralemex", "");
                           }
                       });
                    break;
                case UIEnum_JumpType.Activity:
                    // The activity id is stored and the activity_config prototype data is
                    // requested before the ActivityMain panel is loaded.
                    TD.val["Jump_ActivityID"] = id;
                    Protocol_prototype.GetPrototypeStorage("activity_config");
                    UIHub.instance.LoadUI(UIPanelType.ActivityMain,null);
                    break;
                case UIEnum_JumpType.NewBie:
                    UIHub.instance.LoadUI(UIPanelType.LeftActivityDetail,null);
                    break;
                case UIEnum_JumpType.CharaSkill:
                    TD.val["TowerMain_CurrentFloor"] = id; // 只是动作跳转需要明确是那个栏位
                    UIHub.instance.LoadUI(UIPanelType.CharaSkills,null);
                    break;
                case UIEnum_JumpType.StarArray:
                    UIHub.instance.LoadUI(UIPanelType.StarArray,null);
                    break;
                // Follows the same guild pattern as Guild_Army: tab switch, then either the
                // deferred unlock check or the no-guild screen.
                case UIEnum_JumpType.Guild_Donate:
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    if (UIFeatureGuild.HasJoinedGuild())
                    {
                        Protocol_guild.GuildMemberGetList();
                        ProtocolManager.SetHttpCallback(() =>
                        {
                            if (SystemUnlockManager.GetUnlock("30").enable)
                            {
                                UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                                UIHub.instance.Clear4LoadUI(UIPanelType.GuildFn_PetMain);
                            }
                            else
                            {
                                OpenDialog(SystemUnlockManager.GetUnlock("30").locked_text);
                            }
                        });
                    }
                    else
                    {
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildNo_Main);
                    }
                    break;
                case UIEnum_JumpType.Guild_Battle:
                    break;
                case UIEnum_JumpType.Guild_Tech:
                    UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", (int)UIEnum_MainMenu.Major);
                    if (UIFeatureGuild.HasJoinedGuild())
                    {
                        Protocol_guild.GuildMemberGetList();
                        ProtocolManager.SetHttpCallback(() =>
                        {
                            if (SystemUnlockManager.GetUnlock("29").enable)
                            {
                                UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                                UIHub.instance.Clear4LoadUI(UIPanelType.GuildFn_ScienceMain);
                            }
                            else
                            {
                                OpenDialog(SystemUnlockManager.GetUnlock("29").locked_text);
                            }
                        });
                    }
                    else
                    {
                        UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
                        UIHub.instance.Clear4LoadUI(UIPanelType.GuildNo_Main);
                    }
                    break;
                case UIEnum_JumpType.First_Purchase:
                    UIHub.instance.LoadUI(UIPanelType.FirstPurchase,null);
                    break;
            }
        }

        /// <summary>
        /// Replaces the snapshot with a fresh dictionary rather than clearing it, so any reference
        /// to the old dictionary keeps the old values. Call this before the change whose effect
        /// should be shown.
        /// </summary>
        public static void SaveCharacterAttribute()
        {
            characterAttributeSaved = new Dictionary<GameSystem.ActorStatType, float>();
            characterPowerSaved = PlayerManager.Instance.player.Power;
            foreach (KeyValuePair<GameSystem.ActorStatType, GameSystem.ActorStat> kp in PlayerManager.Instance.player.Stats.Stats)
            {
                characterAttributeSaved.Add(kp.Key, kp.Value.StatValue);
            }
        }

        /// <summary>
        /// Returns one pair per stat whose value differs from the snapshot by a rounded non-zero
        /// amount. Stats absent from the snapshot are skipped, so a stat added after
        /// SaveCharacterAttribute never appears.
        /// </summary>
        public static List<Pair<ActorStat, int>> GetModifiedAttribute()
        { 
            List<Pair<ActorStat, int>> result = new List<Pair<ActorStat, int>>();
            foreach (KeyValuePair<GameSystem.ActorStatType, GameSystem.ActorStat> kp in PlayerManager.Instance.player.Stats.Stats)
            {
                if (characterAttributeSaved.ContainsKey(kp.Key))
                {
                    // Math.Round uses round-half-to-even by default: a change of 0.5 rounds to 0
                    // and is dropped, while 1.5 rounds to 2.
                    int attributeAlteration = (int)Math.Round(kp.Value.StatValue - characterAttributeSaved[kp.Key]);
                    if (attributeAlteration != 0)
                    {
                        result.Add(new Pair<ActorStat, int>(kp.Value, attributeAlteration));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds coloured text lines for the stat changes, leaving out Strength, Agility,
        /// Endurance and Intellegence, and puts the power change at the front when it is non-zero.
        /// </summary>
        public static List<string> GetModifiedAttributeStrings()
        {
            List<string> result = new List<string>();
            List<Pair<ActorStat, int>> templist = GetModifiedAttribute();
            string symbol = string.Empty;
            foreach (Pair<ActorStat, int> temp1 in templist)
            {
                if (temp1.second != 0 
                    && temp1.first.StatType != ActorStatType.Strength 
                    && temp1.first.StatType != ActorStatType.Agility 
                    && temp1.first.StatType != ActorStatType.Endurance 
                    && temp1.first.StatType != ActorStatType.Intellegence)
                {
                    // Positive values get an explicit plus sign; negative values already carry
                    // their minus from ToString. A change of 7 shows as +7 and -3 as -3.
                    symbol = temp1.second <= 0 ? temp1.second.ToString() : "+" + temp1.second;

                    if (temp1.second > 0)
                    {
                        result.Add(UIFeatureColor.SetAttrAddColor(temp1.first.DisplayName + symbol));
                    }
                    else
                    {
                        result.Add(UIFeatureColor.SetAttrReduceColor(temp1.first.DisplayName + symbol));
                    }
                }
            }
            // Power is measured against characterPowerSaved, so it is only meaningful after
            // SaveCharacterAttribute has run.
            int power = PlayerManager.Instance.player.Power - characterPowerSaved;
            symbol = power <= 0 ? power.ToString() : "+" + power;
            symbol = UIFeatureColor.SetPowerChangeColor(DataParserHelper.getMessage(4352) + symbol);
            if (power != 0)
            {
                // Inserted at index 0 so the power line always comes before the attribute lines.
                result.Insert(0,symbol);
            }
            return result;
        }

        /// <summary>
        /// Same filtering and signs as GetModifiedAttributeStrings, but each entry is a name and
        /// value pair coloured separately, and the list is shown on the HUD tip instead of
        /// returned.
        /// </summary>
        public static void ShowModifiedAttributePairStrings()
        {
            List<Pair<string, string>> result = new List<Pair<string, string>>();
            List<Pair<ActorStat, int>> templist = GetModifiedAttribute();
            string symbol = string.Empty;
            int power = PlayerManager.Instance.player.Power - characterPowerSaved;
            symbol = power <= 0 ? power.ToString() : "+" + power;
            // Added before the loop, so the power pair is the first entry, matching the order of
            // the string version.
            if (power != 0)
            {
                result.Add(new Pair<string, string>(UIFeatureColor.SetPowerChangeColor(DataParserHelper.getMessage(4352)), UIFeatureColor.SetPowerChangeColor(symbol)));
            }

            foreach (Pair<ActorStat, int> temp1 in templist)
            {
                if (temp1.second != 0 
                    && temp1.first.StatType != ActorStatType.Strength 
                    && temp1.first.StatType != ActorStatType.Agility 
                    && temp1.first.StatType != ActorStatType.Endurance 
                    && temp1.first.StatType != ActorStatType.Intellegence)
                {
                    symbol = temp1.second <= 0 ? temp1.second.ToString() : "+" + temp1.second;

                    if (temp1.second > 0)
                    {
                        result.Add(new Pair<string, string>(UIFeatureColor.SetAttrAddColor(temp1.first.DisplayName),UIFeatureColor.SetAttrAddColor(symbol)));
                    }
                    else
                    {
                        result.Add(new Pair<string, string>(UIFeatureColor.SetAttrReduceColor(temp1.first.DisplayName),UIFeatureColor.SetAttrReduceColor(symbol)));
                    }
                }
            }
            UIHudText_ValsChangeTip.instance.Show(result);
        }

        /// <summary>
        /// Sums Progress and CompleteValue over all objectives. The -1 placeholders are always
        /// overwritten, so a quest with no objectives yields 0 of 0. A Progress of -1 is added as
        /// is here, unlike the single-objective overload.
        /// </summary>
        public static Pair<int, int> GetQuestProgress(GameSystem.Quest q)
        {
            Pair<int, int> result = new Pair<int, int>(-1, -1);

            int progress = 0;
            int completion = 0;
            for (int i = 0; i < q.Objectives.Objectives.Count; i++)
            {
                progress += q.Objectives.Objectives[i].Progress;
                completion += q.Objectives.Objectives[i].CompleteValue;
            }

            result.first = progress;
            result.second = completion;

            return result;
        }

        public static Pair<int, int> GetQuestProgress(GameSystem.CommonObjective o)
        {
            Pair<int, int> result = new Pair<int, int>(-1, -1);

            int prog = o.Progress;
            int completion = o.CompleteValue;

            // A Progress of -1 is shown as 0, so the pair never reports a negative current value.
            if (prog == -1)
            {
                result.first = 0;
            }
            else
            {
                result.first = prog;
            }

            result.second = completion;

            return result;
        }

        /// <summary>
        /// Completed wins over everything; otherwise an objective with a related jump target gets
        /// G0 and one without gets Ing.
        /// </summary>
        public static UIEnum_Missionstatus GetQuestStatus(GameSystem.CommonObjective o)
        {
            UIEnum_Missionstatus result = UIEnum_Missionstatus.None;
            if (o.Completed)
            {
                result = UIEnum_Missionstatus.Done;
            }
            else if ((int)o.RelatedUI != (int)UIEnum_JumpType.None)
            {
                result = UIEnum_Missionstatus.G0;
            }
            else
            {
                result = UIEnum_Missionstatus.Ing;
            }
            return result;
        }

        /// <summary>
        /// Pet tasks never get G0. Pet tasks with a prerequisite only reach Reward when the
        /// prerequisite is also reported complete. Other tasks go Rewarded, then Completed, then
        /// jump target, in that order of precedence.
        /// </summary>
        public static UIEnum_Missionstatus GetQuestStatus(GameSystem.Quest q)
        {
            UIEnum_Missionstatus result = UIEnum_Missionstatus.None;
            if (q.TaskType == (int)TaskTypeDefine.TaskType_PET)
            {
                if (q.PreQuestId == 0)
                {
                    if (q.Rewarded)
                    {
                        result = UIEnum_Missionstatus.Done;
                    }
                    else if (q.Completed)
                    {
                        result = UIEnum_Missionstatus.Reward;
                    }
                    else
                    {
                        result = UIEnum_Missionstatus.Ing;
                    }
                }
                else
                {
                    if (q.Rewarded)
                    {
                        result = UIEnum_Missionstatus.Done;
                    }
                    else if (q.Completed && UIFeatureActivity.CheckNewBieHelpTaskPreTaskCompleteStatus(q.PreQuestId))
                    {
                        result = UIEnum_Missionstatus.Reward;
                    }
                    else
                    {
                        result = UIEnum_Missionstatus.Ing;
                    }
                }
            }
            else
            {
                if (q.Rewarded)
                {
                    result = UIEnum_Missionstatus.Done;
                }
                else if (q.Completed)
                {
                    result = UIEnum_Missionstatus.Reward;
                }
                else if ((int)q.RelatedUI != (int)UIEnum_JumpType.None)
                {
                    result = UIEnum_Missionstatus.G0;
                }
                else
                {
                    result = UIEnum_Missionstatus.Ing;
                }
            }
            // HideAnim overrides whatever was chosen above and forces Done.
            if (q.HideAnim)
            {
                result = UIEnum_Missionstatus.Done;
            }
            return result;
        }

        ///获取任务的所有可能奖励
        public static string GetQuestAwardDes(GameSystem.Quest q)
        {
            // Creates an item for each reward id only to read its name; reward ids that yield no
            // item are skipped. Each entry ends with a space, so a non-empty result has a trailing
            // space.
            string result = string.Empty;
            for (int i = 0; i < q.Rewards.Rewards.Count; i++)
            {
                Item _item = ItemManager.Instance.CreateItem(q.Rewards.Rewards[i].RewardId);
                if (_item != null)
                {
                    result = result + _item.Name + DataParserHelper.getMessage(4357) + q.Rewards.Rewards[i].Value + " ";
                }
            }
            return result;
        }

        /// <summary>
        /// Each created item gets its Stack set to the reward value, so the list can be shown
        /// directly as reward slots. Rewards whose id creates no item are left out.
        /// </summary>
        public static List<Item> GetQuestAwardLst(GameSystem.Quest q)
        {
            List<Item> result = new List<Item>();
            for (int i = 0; i < q.Rewards.Rewards.Count; i++)
            {
                Item _item = ItemManager.Instance.CreateItem(q.Rewards.Rewards[i].RewardId);
                if (_item != null)
                {
                    _item.Stack = q.Rewards.Rewards[i].Value;
                    result.Add(_item);
                }
            }
            return result;
        }

        /// <summary>
        /// Joins every objective description with a space after each, including the last.
        /// </summary>
        public static string GetQuestCompleteDes(GameSystem.Quest q)
        {
            string result = string.Empty;
            for (int i = 0; i < q.Objectives.Objectives.Count; i++)
            {
                result = result + q.Objectives.Objectives[i].Description + " ";
            }
            return result;
        }

        public static string GetQuestCompleteDes(GameSystem.CommonObjective o)
        {
            string result = string.Empty;
            result = result + o.Description + " ";
            return result;
        }

        /// <summary>
        /// Only moneytype 1, compared with gold, and 2, compared with diamond, set enough; any
        /// other value returns false. When the player cannot pay, a warning dialog opens and its
        /// Confirm button jumps through JumpTo(19, idx) with idx picked per currency. With
        /// without_iap set for moneytype 2, the dialog text and button change and Confirm only
        /// closes it.
        /// </summary>
        public static bool CheckCostMoneyEnough(int moneytype, int num)
        {
            bool enough = false;
            string str = string.Empty;
            string btn = string.Empty;
            // 0: diamond 1: gold
            int idx = -1;
            if (moneytype == 1)
            {
                enough = (num <= DataStorage.Instance.my_character_info.gold);
                str = DataParserHelper.getMessage(4360);
                btn = DataParserHelper.getMessage(4005);
                idx = 1;
            }
            if (moneytype == 2)
            {
                enough = (num <= DataStorage.Instance.my_character_info.diamond);
                str = DataParserHelper.getMessage(4109);
                btn = DataParserHelper.getMessage(10012);
                idx = 0;
                if (PrototypeStorage.Instance.s_shop_setting.without_iap > 0)
                {
                    str = DataParserHelper.getMessage(10054);
                    btn = DataParserHelper.getMessage(4015);
                }
            }
            if (!enough)
            {
                UIHub.instance.LoadCheckDialog_Warning(str, new Dictionary<UIEnum_CheckDlgBtnType, string>()
               {
                   { UIEnum_CheckDlgBtnType.Confirm, btn}
               }, (btn1) =>
                {
                    if (btn1 == UIEnum_CheckDlgBtnType.Confirm)
                    {
                        if (!(PrototypeStorage.Instance.s_shop_setting.without_iap > 0 && moneytype == 2))
                        {
                            UIFeatureCommon.JumpTo(19, idx);
                        }
                    }
                });
            }
            return enough;
        }

        /// <summary>
        /// Picks one way to present a reward bag from the income sources of its items. The loop
        /// stops at the first item whose source belongs to a stopping category; sign-in, task,
        /// guild and cutscene items before that point are collected as text lines, and melting
        /// items only set a flag. The flags are then checked in a fixed order, so a bag with normal
        /// items followed by a boss item still shows only the normal text tip.
        /// </summary>
        public static void ShowAward(TempBag bag)
        {
            string str = string.Empty;
            bool isNormal = false;
            bool isStory = false;
            bool isCopyBossAward = false;
            bool isDefeat = false;
            bool isMailAward = false;
            bool isShopAward = false;
            bool isPetEgg = false;
            bool isPetSkill = false;
            bool isArena = false;
            bool isBlindBox = false;
            bool isPetAdventure = false;
            bool isGiftCode = false;
            bool isMelting = false;
            List<string> strList = new List<string>();
            int num = 0;
            for (int i = 0; i < bag.Items.Count; i++)
            {
                // Example: a bag whose first item came from an arena win sets isArena and stops at
                // once, so later items are never inspected.
                if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_NORMAL_BOSS)
                {
                    isCopyBossAward = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_STORY_CHAPTER)
                {
                    isStory = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_ARENA_WIN)
                {
                    isArena = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_SKY_TOWER_WIN)
                {
                    isCopyBossAward = true;
                    // Sky tower wins share the boss path and also broadcast a refresh to the tower
                    // view.
                    UINotifyMgr.Broadcast("SkyTowner_refresh");
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_ROB_WIN ||
                        bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_DEMON_SPACE_WIN ||
                        bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_FARM_AWARD ||
                        bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_FARM_DAILY_BUY ||
                        bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_LEFT_TASK)
                {
                    isStory = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_GUILD_STAGE_WIN)
                {
                    isPetSkill = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_DEMON_SPACE_LOSE)
                {
                    isDefeat = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_SIGNIN_GET
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_SIGNIN_ONCE_GET
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_CUTSCENE_COMPLETE
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_TASK_COMMIT
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_GUILD_PRAY_INCOME
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_GUILD_SHOP_INCOME
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_GUILD_DONATE_INCOME
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_GUILD_TRAIN_FRIEND_INCOME
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_GUILD_TRAIN_INCOME)
                {

                    // No break here, so every consecutive item of these sources adds a line, and
                    // num counts how many lines were built.
                    str = bag.Items[i].Name + " " + DataParserHelper.getMessage(4357) + bag.Items[i].Stack.ToString();
                    num++;
                    strList.Add(str);
                    isNormal = true;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_MELTING_ROLL)
                {
                    // continue keeps scanning, so a later item of another source can still set its
                    // own flag, though isMelting is checked before every flag except isNormal.
                    isMelting = true;
                    continue;
                }
                else if (
                    bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_MAIL_GET_ALL)
                {
                    isMailAward = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_SHOP_BUY || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_MARKET_CHEST)
                {
                    isShopAward = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_CHEST_PET_EGG)
                {
                    isBlindBox = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_CHEST_PET_EGG
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_CHEST_PET_PIECE)
                {
                    // CHEST_PET_EGG is already taken by the branch above, so only CHEST_PET_PIECE
                    // items reach this branch.
                    isPetEgg = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_ADVENTURE_COMMIT_EXP
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_ADVENTURE_COMMIT
                    || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_ADVENTURE_COMMIT_EX)
                {
                    isPetAdventure = true;
                    break;
                }
                else if (bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_GIFT_CODE || bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_MAIL_GET)
                {
                    isGiftCode = true;
                    break;
                }
            }

            // A single line is shown with the width argument 400; several lines are shown as a
            // left-aligned list.
            if (isNormal)
            {
                if (num == 1)
                {
                    UIHudText_ValsChangeTip.instance.Show(strList[0], 400f);
                }
                else if (num > 1)
                {
                    UIHudText_ValsChangeTip.instance.Show(strList, TextAnchor.MiddleLeft);
                }
            }
            else if (isMelting)
            {
                // The items are copied into a new list so the delayed tip is not affected by later
                // changes to the bag's own list. That list's hash code makes the watcher name
                // distinct for this call.
                List<Item> _Items = new List<Item>(bag.Items);
                int hash = _Items.GetHashCode();
                // The tip is delayed by 500 in TimeWatcher units; the callback removes its own
                // watcher first so the one-shot timer does not fire again.
                TimeWatcher.instance.AddWatcher("ValsWithColorDelay" + hash, 500, false, () =>
                {
                    TimeWatcher.instance.RemoveWatcher("ValsWithColorDelay" + hash);
                    UIHudText_ValsChangeTip.instance.Show(_Items, TextAnchor.MiddleLeft);
                });
            }
            else if (isArena)
            {
                // Arena and boss rewards only store a copy; no panel is opened here. The boss copy
                // is the one ShowBattleCompleteAward looks for later.
                TD.obj["TempBag_InFightArena_InArena"] = CopyTempBag(bag);
            }
            else if (isCopyBossAward)
            {
                TD.obj["TempBag_INCOME_FightSuccess_Boss"] = CopyTempBag(bag);
            }
            else if (isStory)
            {
                TD.obj["TempBag_INCOME_FightSuccess"] = CopyTempBag(bag);
                UIHub.instance.LoadUI(UIPanelType.AwardBattle,null);
            }
            else if (isPetSkill)
            {
                TD.obj["TempBag_GuildInfo_CopyAward"] = CopyTempBag(bag);
                UIHub.instance.LoadUI(UIPanelType.GuildInfo_CopyAward,null);
            }
            else if (isDefeat)
            {
                TD.obj["TempBag_INCOME_FightFailed"] = CopyTempBag(bag);
                UIHub.instance.LoadUI(UIPanelType.AwardBattle,null);
            }
            else if (isPetAdventure)
            {
                //发送小红点更新通知
                UINotifyMgr.Broadcast("UI_AwardNormal_SuccAdventure");

                TD.obj["TempBag_INCOME_Pet_Adventure"] = CopyTempBag(bag);
                UIHub.instance.LoadUI(UIPanelType.AwardNormalPet,null);
            }
            else if (isMailAward)
            {
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4817), new Dictionary<UIEnum_CheckDlgBtnType, string>()
                {
                    { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) },
                },null);
            }
            else if (isGiftCode)
            {
                TD.obj["TempBag_INCOME_AwardNormal"] = CopyTempBag(bag);
                UIHub.instance.LoadUI(UIPanelType.AwardNormal,null);
            }
            else if (isShopAward)
            {
                TD.obj["TempBag_INCOME_AwardRBMShop"] = CopyTempBag(bag);
                UIHub.instance.LoadUI(UIPanelType.AwardNormal,null);
            }
            else if (isBlindBox)
            {
                // GetTempBagItemList merges duplicate ids, so Items.Count is the number of
                // distinct entries, not raw bag slots.
                List<Item> Items = GetTempBagItemList(CopyTempBag(bag));
                if (Items.Count > 0)
                {
                    if (Items.Count == 1)
                    {
                        // A single item in this id range is treated as a pet unlock: id 510023
                        // looks up pet_config key 23. When no such key exists, FirstOrDefault
                        // stores null under PetCereberate_PetConfig.
                        if (Items[0].Id > 510000 && Items[0].Id < 600000)
                        {
                            pet_config conf = PrototypeStorage.Instance.dict_pet_config.Where(i => i.Key == (Items[0].Id - 510000)).Select(i => i.Value).FirstOrDefault();
                            TD.obj["PetCereberate_PetConfig"] = conf;
                            UIHub.instance.LoadUI(UIPanelType.CelebratePetUnlock, null);
                        }
                        else
                        {
                            TD.obj["TempBag_INCOME_AwardRBMShop"] = CopyTempBag(bag);
                            UIHub.instance.LoadUI(UIPanelType.AwardNormal,null);
                        }
                    }
                    else
                    {
                        TD.obj["TempBag_INCOME_AwardRBMShop"] = CopyTempBag(bag);
                        UIHub.instance.LoadUI(UIPanelType.AwardNormal,null);
                    }
                }
            }
            else if (isPetEgg)
            {
                // The merged list is only used to check that the bag is not empty; the stored bag
                // is a fresh unmerged copy.
                List<Item> Items = GetTempBagItemList(CopyTempBag(bag));
                if (Items.Count > 0)
                {
                    TD.obj["TempBag_INCOME_AwardRBMShop"] = CopyTempBag(bag);
                    UIHub.instance.LoadUI(UIPanelType.AwardNormal,null);
                }
            }
        }

        public static void ShowBattleCompleteAward()
        {
            // 检查是否有副本BOSS通关后获得的奖励
            if (TD.obj.ContainsKey("TempBag_INCOME_FightSuccess_Boss"))
            {
                // Opened when ShowAward stored a boss reward copy earlier; otherwise the game mode
                // resumes and its boss award end step runs straight away.
                UIHub.instance.LoadUI(UIPanelType.AwardBattle,null);
            }
            else
            {
                GameRoot.Instance.CurrentGameMode.GameResume();
                GameRoot.Instance.CurrentGameMode.TriggerOnBossAwardEnd();
            }
        }

        /// <summary>
        /// When a sky tower challenge is recorded in TD.obj, only the matching stage clears it, and
        /// a loss there shows the failure tip and power-up hint. A result for another stage leaves
        /// the record in place and shows nothing. Without a record, any non-win outside GuildRaid
        /// mode shows the tip.
        /// </summary>
        public static void UpdateFightStageIdFlag(GameBattleEventArgs args)
        {
            if (TD.obj.ContainsKey("SkyTownerChallengeInfo_SkyTowner"))
            {
                sky_tower_config sky = (sky_tower_config)TD.obj["SkyTownerChallengeInfo_SkyTowner"];
                if (sky != null && args.StageId == sky.id)
                {
                    // The record is removed whatever the result, so the next battle result is
                    // handled by the else path unless a new challenge is stored.
                    TD.obj.Remove("SkyTownerChallengeInfo_SkyTowner");
                    if (args.Result != BattleResultType.Win)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4359), string.Empty, 400f);
                        UIFeatureCommon.LoadBattlePowerUpPanel();
                    }
                }
            }
            else
            {
                if (args.Result != BattleResultType.Win && GameRoot.Instance.CurrentGameMode.ModeType != GameModeType.GuildRaid)
                {
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4359), string.Empty, 400f);
                    UIFeatureCommon.LoadBattlePowerUpPanel();
                }
            }
        }

        /// <summary>
        /// Passes straight through to the cutscene manager.
        /// </summary>
        public static bool HaveNewCutScene()
        {
            return CutSceneManager.Instance.HaveNewCutscene();
        }

        /// <summary>
        /// Schedules the power-up notify panel for players who have not been reborn and are at
        /// level 50 or below, when the condition value is 0 or -1. Once the timer fires it sets
        /// BattlePowerUpPanel_Show in TD.val, and later calls see that key and schedule nothing
        /// while TD.val keeps it.
        /// </summary>
        public static void LoadBattlePowerUpPanel()
        {
            // Delay passed to TimeWatcher before the panel opens.
            uint time = 3000;
            if (PlayerManager.Instance.player.RebirthLevel == 0 && PlayerManager.Instance.player.Level.Level <= 50)
            {
                if (DataGetHelper.GetConditionValue((int)(ENUM_CONDITION.ENUM_CONDITION_FLAG_ONLINE_BATTLEPOWER_UP)) == 0 ||
                    DataGetHelper.GetConditionValue((int)(ENUM_CONDITION.ENUM_CONDITION_FLAG_ONLINE_BATTLEPOWER_UP)) == -1)
                {
                    if (!TD.val.ContainsKey("BattlePowerUpPanel_Show"))
                    {
                        TimeWatcher.instance.AddWatcher("Tip_BattlePowerUp", time, false, () =>
                        {
                            TimeWatcher.instance.RemoveWatcher("Tip_BattlePowerUp");
                            // The flag is set inside the callback, so it is only written once the
                            // timer fires, not when it is scheduled.
                            TD.val["BattlePowerUpPanel_Show"] = 1;
                            UIHub.instance.LoadUI(UIPanelType.FightPowerLevelUpNotify,null);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 获取业务剩余时间
        /// </summary>
        /// <returns></returns>
        public static TimeSpan GetLeftTime_Business(int businessID)
        {
			return new TimeSpan(0);
        }

		/// <summary>
		/// 判断超时 true-过期
		/// </summary>
		/// <param name="given"></param>
		/// <param name="tar"></param>
		/// <returns></returns>
		public static bool isOutDate(DateTime given, DateTime tar)
		{
			// Returns true when given is earlier than or equal to tar. Given equal to tar counts
			// as out of date.
			int bigger = given.CompareTo(tar);
			return bigger <= 0 ? true : false;
		}

		/// <summary>
		/// 获取剩余时间
		/// </summary>
		/// <param name="tar"></param>
		/// <returns></returns>
		public static string GetLeftTime_Standard(DateTime tar)
		{
			// Uses the Hours component, not TotalHours, so whole days are dropped: 1 day 2 h 3 min
			// 4 s prints as 02:03:04. A target already passed gives negative components.
			TimeSpan span = GetLeftTime(tar);
			return string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
		}
		/// <summary>
		/// 获取剩余天数
		/// </summary>
		/// <param name="tar"></param>
		/// <returns></returns>
		public static string GetLeftTime_Day(DateTime tar)
		{
			// Only the Days component of the remaining span is printed, padded to two digits.
			TimeSpan span = GetLeftTime(tar);
			return string.Format("{0:D2}",span.Days);
		}

		/// <summary>
		/// 获取剩余时间
		/// </summary>
		/// <param name="validTimeStamp"></param>
		/// <returns></returns>
		public static TimeSpan GetLeftTime(DateTime validTimeStamp)
		{
			// Remaining time is the target minus TimeManager.Now, so it goes negative once the
			// target has passed.
			DateTime validTime = validTimeStamp;
			DateTime curTime = TimeManager.Now;
			return validTime.Subtract(curTime);
		}

		public static TimeSpan GetLeftTime(long validTimeStamp)
		{
			DateTime validTime;
			// The stamp is read as milliseconds added to midnight at the start of 1970 with
			// DateTimeKind left unspecified, then compared against TimeManager.Now.
			DateTime orignalTime = new DateTime(1970, 1, 1);
			validTime = orignalTime.AddMilliseconds(validTimeStamp);
			return GetLeftTime(validTime);
		}

		/// <summary>
		/// Returns true as soon as any character of str is in the list; str must not be null.
		/// </summary>
		public static bool HasIllegalChar(string str)
        {
            bool found = false;
            char[] strChar = str.ToCharArray();
            // Includes the plain space and full-width quote and question marks, so names with
            // spaces are rejected.
            List<char> illegalChars = new List<char>()
            {
            '\\',
            '/',
            '*',
            ',',
            '?',
            ':',
            '"',
            '\'',
            '<',
            '>',
            '|',
            ' ',
            '“',
            '”',
            '‘',
            '’',
            '？',
        };
            for (int i = 0; i < strChar.Length; i++)
            {
                if (illegalChars.Contains(strChar[i]))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Lower-cases the input and then tests every substring of it for exact equality with each
        /// configured word, by taking every suffix of every prefix. Example: for input abcd and
        /// word bc, the prefix abc has the suffix bc and matches. The words themselves are not
        /// lower-cased, so a word with upper-case letters can never match.
        /// </summary>
        public static bool IsSensitiveWord(string str)
        {
            bool found = false;
            str = str.ToLower();
            char[] strChar = str.ToCharArray();
            List<string> SensitiveWrods = new List<string>();
            foreach (forbidenword_config conf in PrototypeStorage.Instance.dict_forbidenword_config.Values)
            {
                SensitiveWrods.Add(conf.word);
            }

            string temps = string.Empty;

            // The loop does not stop after a match; found only ever changes from false to true.
            for (int j = 0; j < strChar.Length; j++)
            {
                temps = temps + strChar[j];
                char[] tempchar = temps.ToCharArray();
                string cc = string.Empty;
                for(int k = 0; k < tempchar.Length; k++)
                {
                    cc = tempchar[tempchar.Length - 1 - k] + cc;
                    for(int l = 0; l < SensitiveWrods.Count; l++)
                    {
                        if (cc.Equals(SensitiveWrods[l]))
                        {
                            found = true;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Builds a map from level name to the ladder score threshold found in each config's
        /// condition string, then returns the first entry, in the dictionary's enumeration order,
        /// whose threshold is greater than score. Example: with thresholds 100 and 200, a score of
        /// 150 skips the first and returns the second when enumerated in that order.
        /// </summary>
        public static string GetLevelGroup(int score)
        {
            string msg = string.Empty;

            Dictionary<string, int> scoreArea = new Dictionary<string, int>();

            foreach (ladder_level_config config in PrototypeStorage.Instance.dict_ladder_level_config.Values)
            {
                List<id_and_num> list = DataParserHelper.getIdAndNumsFromString(config.condition);
                int val = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].id == (int)ENUM_CONDITION.ENUM_CONDITION_LADDER_SCORE)
                    {
                        val = list[i].num;
                        break;
                    }
                }

                // A config without a ladder score condition gets -1, except id 1, which keeps 0;
                // -1 entries never pass the score test but serve as the fallback below.
                if (val == 0 && config.id != 1)
                {
                    val = -1;
                }
                // Dictionary.Add throws on a repeated key, so level names must be unique across
                // the config table.
                scoreArea.Add(config.level_nanme, val);
            }

            foreach (KeyValuePair<string, int> kp in scoreArea)
            {
                if (score < kp.Value)
                {
                    msg = kp.Key;
                    break;
                }
            }

            // When no threshold is above score, the first -1 entry is returned; if there is none
            // either, the result is the empty string.
            if (msg == string.Empty)
            {
                foreach (KeyValuePair<string, int> kp in scoreArea)
                {
                    if (kp.Value == -1)
                    {
                        msg = kp.Key;
                        break;
                    }
                }
            }

            return msg;
        }

        /// <summary>
        /// Creates a full item just to read its icon name, returning empty when the id creates no
        /// item.
        /// </summary>
        public static string GetItemIcon(int itemid)
        {
            string icon = string.Empty;
            Item i1 = ItemManager.Instance.CreateItem(itemid);
            if (i1 != null)
            {
                icon = i1.IconName;
            }
            return icon;
        }

        /// <summary>
        /// Same lookup as GetItemIcon but returns the item's display name.
        /// </summary>
        public static string GetItemName(int itemid)
        {
            string itemName = string.Empty;
            Item i1 = ItemManager.Instance.CreateItem(itemid);
            if (i1 != null)
            {
                itemName = i1.Name;
            }
            return itemName;
        }

        /// <summary>
        /// 获取职业的名字
        /// 用于职业转生/基础技能显示
        /// </summary>
        public static string GetCareer(int career)
        {
            // Only career values 1, 2 and 3 map to a message; anything else returns an empty
            // string.
            string name = string.Empty;
            switch (career)
            {
                case 1: name = DataParserHelper.getMessage(4818); break;
                case 2: name = DataParserHelper.getMessage(4819); break;
                case 3: name = DataParserHelper.getMessage(4820); break;
            }
            return name;
        }

        /// <summary>
        /// Returns the icon of the first config whose reborn value equals idx, or empty when none
        /// matches.
        /// </summary>
        public static string GetReBornIcon(int idx)
        {
            List<reborn_config> list = new List<reborn_config>(PrototypeStorage.Instance.dict_reborn_config.Values);
            reborn_config config = list.Find(i => i.reborn == idx);
            return config != null ? config.icon : string.Empty;
        }

        /// <summary>
        /// Qualities other than the five listed fall back to the white frame.
        /// </summary>
        public static string GetQualityImg(ItemQualityType _Quality)
        {
            string Quality = "UI_Frame_Icon_equip_White";

            switch (_Quality)
            {
                case ItemQualityType.White:
                    Quality = "UI_Frame_Icon_equip_White";
                    break;
                case ItemQualityType.Green:
                    Quality = "UI_Frame_Icon_equip_Green";
                    break;
                case ItemQualityType.Blue:
                    Quality = "UI_Frame_Icon_equip_Blue";
                    break;
                case ItemQualityType.Purple:
                    Quality = "UI_Frame_Icon_equip_purple";
                    break;
                case ItemQualityType.Orange:
                    Quality = "UI_Frame_Icon_equip_Orange";
                    break;
            }

            return Quality;
        }

        /// <summary>
        /// Same quality-to-frame mapping with the pet skill frame set; unknown qualities use the W
        /// frame.
        /// </summary>
        public static string GetPetSeekSkillAndAttrQualityImg(ItemQualityType _Quality)
        {
            string Quality = "Icon_Skill_Pet_Frame_W";

            switch (_Quality)
            {
                case ItemQualityType.White:
                    Quality = "Icon_Skill_Pet_Frame_W";
                    break;
                case ItemQualityType.Green:
                    Quality = "Icon_Skill_Pet_Frame_G";
                    break;
                case ItemQualityType.Blue:
                    Quality = "Icon_Skill_Pet_Frame_B";
                    break;
                case ItemQualityType.Purple:
                    Quality = "Icon_Skill_Pet_Frame_P";
                    break;
                case ItemQualityType.Orange:
                    Quality = "Icon_Skill_Pet_Frame_O";
                    break;
            }

            return Quality;
        }

        /// <summary>
        /// Unknown qualities use the white pet card frame.
        /// </summary>
        public static string GetPetQualityImg(ItemQualityType _Quality)
        {
            string Quality = "UI_Pet_CardFrame_White";

            switch (_Quality)
            {
                case ItemQualityType.White:
                    Quality = "UI_Pet_CardFrame_White";
                    break;
                case ItemQualityType.Green:
                    Quality = "UI_Pet_CardFrame_Green";
                    break;
                case ItemQualityType.Blue:
                    Quality = "UI_Pet_CardFrame_Blue";
                    break;
                case ItemQualityType.Purple:
                    Quality = "UI_Pet_CardFrame_Purple";
                    break;
                case ItemQualityType.Orange:
                    Quality = "UI_Pet_CardFrame_Orange";
                    break;
            }

            return Quality;
        }

        /// <summary>
        /// Returns the same names as GetPetQualityImg for every quality.
        /// </summary>
        public static string GetPetStarImg(ItemQualityType _Quality)
        {
            string Quality = "UI_Pet_CardFrame_White";

            switch (_Quality)
            {
                case ItemQualityType.White:
                    Quality = "UI_Pet_CardFrame_White";
                    break;
                case ItemQualityType.Green:
                    Quality = "UI_Pet_CardFrame_Green";
                    break;
                case ItemQualityType.Blue:
                    Quality = "UI_Pet_CardFrame_Blue";
                    break;
                case ItemQualityType.Purple:
                    Quality = "UI_Pet_CardFrame_Purple";
                    break;
                case ItemQualityType.Orange:
                    Quality = "UI_Pet_CardFrame_Orange";
                    break;
            }

            return Quality;
        }

        /// <summary>
        /// Uses the same frame names as GetQualityImg.
        /// </summary>
        public static string GetPetFoodQualityImg(ItemQualityType _Quality)
        {
            string Quality = "UI_Frame_Icon_equip_White";

            switch (_Quality)
            {
                case ItemQualityType.White:
                    Quality = "UI_Frame_Icon_equip_White";
                    break;
                case ItemQualityType.Green:
                    Quality = "UI_Frame_Icon_equip_Green";
                    break;
                case ItemQualityType.Blue:
                    Quality = "UI_Frame_Icon_equip_Blue";
                    break;
                case ItemQualityType.Purple:
                    Quality = "UI_Frame_Icon_equip_purple";
                    break;
                case ItemQualityType.Orange:
                    Quality = "UI_Frame_Icon_equip_Orange";
                    break;

            }

            return Quality;
        }

        /// <summary>
        /// Unlisted qualities return black; the others are built from 0 to 255 channel values
        /// divided by 255.
        /// </summary>
        public static Color GetQualityColor(ItemQualityType _Quality)
        {
            Color color = new Color(0f, 0f, 0f);

            switch (_Quality)
            {
                case ItemQualityType.White:
                    color = new Color(1f, 1f, 1f);
                    break;
                case ItemQualityType.Green:
                    color = new Color(0, 188f / 255, 84f / 255);
                    break;
                case ItemQualityType.Blue:
                    color = new Color(75f / 255, 171f / 255, 221f / 255);
                    break;
                case ItemQualityType.Purple:
                    color = new Color(221f / 255, 100f / 255, 229f / 255);
                    break;
                case ItemQualityType.Orange:
                    color = new Color(238f / 255, 116f / 255, 39f / 255);
                    break;
            }

            return color;
        }

        /// <summary>
        /// Each channel is scaled to 0 to 255, floored and printed as two upper-case hex digits.
        /// Example: a channel of 0.5 gives 127.5, floors to 127 and prints 7F.
        /// </summary>
        public static string RGBToHexColor(Color color)
        {
            string _r = string.Empty;

            _r = Mathf.FloorToInt(color.r * 255).ToString("X2");
            if (_r == "0")
            {
                _r = "00";
            }

            string _g = string.Empty;

            _g = Mathf.FloorToInt(color.g * 255).ToString("X2");
            if (_g == "0")
            {
                _g = "00";
            }

            string _b = Mathf.FloorToInt(color.b * 255).ToString("X2");
            if (_b == "0")
            {
                _b = "00";
            }

            string colorstr = "#" + _r + _g + _b;

            return colorstr;
        }

		/// <summary>
		/// Formats needed with GetAmountStyle and, when the current value of the condition is below
		/// needed, wraps it in the not-enough colour before setting the text on the holder's
		/// object.
		/// </summary>
		public static void SetCostTxt(int holderInsID,int txtObjID, ENUM_CONDITION cur, int needed)
        {
            string txt = string.Empty;
            if (DataGetHelper.GetConditionValue((int)cur) < needed)
            {
                txt = UIFeatureColor.NotEnoughItems(UIFeatureCommon.GetAmountStyle(needed));
            }
            else
            {
                txt = UIFeatureCommon.GetAmountStyle(needed);
            }
            UIHub.instance.GetHolder(holderInsID).SetText(txtObjID, txt);
        }

        /// <summary>
        /// Adds the first cost entry of each level from curLv up to tarLv - 1 for the player's
        /// career. Example: curLv 3 and tarLv 5 sum the costs for levels 3 and 4. A tarLv at or
        /// below curLv returns 0. Every level in the range needs a config for the career, and its
        /// levelup_cost must parse to at least one entry.
        /// </summary>
        public static int GetEquipLvUpCostAmount(int curLv, int tarLv)
        {
            character_info my = DataStorage.Instance.my_character_info;

            int cost = 0;
            List<equipslot_levelup_config> list1 =
                new List<equipslot_levelup_config>(PrototypeStorage.Instance.dict_equipslot_levelup_config.Values);
            int v = tarLv - curLv;

            for (int i = 0; i < v; i++)
            {
                equipslot_levelup_config config =
                    list1.Find(k => k.level == curLv + i && k.career == my.career);
                List<id_and_num> temp = DataParserHelper.getIdAndNumsFromString(config.levelup_cost);
                cost = cost + temp[0].num;
            }
            return cost;
        }

        /// <summary>
        /// Formats seconds as mm:ss with both parts zero-padded. Minutes are not wrapped at 60, so
        /// 3725 seconds prints as 62:05.
        /// </summary>
        public static string GetTimeStringNoMinutes(int Second)
        {
            int Minutes = (Second / 60);

            string time = string.Empty;
            if (Second < 60)
            {
                if (Second >= 10)
                {
                    time = "00:" + Second;
                }
                else
                {
                    time = "00:0" + Second;
                }
            }
            else
            {
                Second -= (Minutes * 60);
                string _Mintues = string.Empty;
                string _Second = string.Empty;

                if (Minutes >= 10)
                {
                    _Mintues = Minutes.ToString();
                }
                else
                {
                    _Mintues = "0" + Minutes;
                }
                if (Second >= 10)
                {
                    _Second = Second.ToString();
                }
                else
                {
                    _Second = "0" + Second;
                }
                time = _Mintues + ":" + _Second;
            }

            return time;
        }

        /// <summary>
        /// Formats seconds as hh:mm:ss. Example: 3725 gives 62 minutes, so Hour is 1, Minutes is
        /// (3725 - 3600) / 60 = 2 and Second is 5, printed as 01:02:05. Hours of 100 or more print
        /// with three digits.
        /// </summary>
        public static string GetTimeString(int Second)
        {
            int Minutes = (Second / 60);
            int Hour = 0;

            string time = string.Empty;
            if (Second < 60)
            {
                if (Second >= 10)
                {
                    time = "00:00:" + Second;
                }
                else
                {
                    time = "00:00:0" + Second;
                }
            }
            else if (Minutes >= 60)
            {
                Hour = (Minutes / 60);
                Minutes = (Second - (Hour * 60 * 60)) / 60;
                Second = (Second - (Hour * 60 * 60) - (Minutes * 60));
                string _Hour = string.Empty;
                string _Mintues = string.Empty;
                string _Second = string.Empty;
                if (Hour >= 10)
                {
                    _Hour = Hour.ToString();
                }
                else
                {
                    _Hour = "0" + Hour.ToString();
                }
                if (Minutes >= 10)
                {
                    _Mintues = Minutes.ToString();
                }
                else
                {
                    _Mintues = "0" + Minutes.ToString();
                }
                if (Second >= 10)
                {
                    _Second = Second.ToString();
                }
                else
                {
                    _Second = "0" + Second.ToString();
                }
                time = _Hour + ":" + _Mintues + ":" + _Second;
            }
            else
            {
                Second -= (Minutes * 60);
                string _Mintues = string.Empty;
                string _Second = string.Empty;

                if (Minutes >= 10)
                {
                    _Mintues = Minutes.ToString();
                }
                else
                {
                    _Mintues = "0" + Minutes.ToString();
                }
                if (Second >= 10)
                {
                    _Second = Second.ToString();
                }
                else
                {
                    _Second = "0" + Second.ToString();
                }
                time = "00:" + _Mintues + ":" + _Second;
            }
            return time;
        }

        /// <summary>
        /// Always prints day, hour, minute and second counts, each followed by its message text
        /// (4185, 4426, 4427, 4428), with no zero padding and zero-valued parts included.
        /// </summary>
        public static string GetTimeChString(int Second)
        {
            int Minutes = (Second / 60);
            int Hour = 0;
            int Day = 0;

            string time = string.Empty;
            if (Second < 60)
            {
                time = Day.ToString() + DataParserHelper.getMessage(4185) + Hour.ToString() + DataParserHelper.getMessage(4426) + Minutes.ToString() + DataParserHelper.getMessage(4427) + Second.ToString() + DataParserHelper.getMessage(4428);
            }
            else if (Minutes >= 60)
            {
                Hour = Minutes / 60;
                if (Hour >= 24)
                {
                    // Example: 90061 seconds gives Hour 25, so Day is 1, Hour (90061 - 86400) /
                    // 3600 = 1, Minutes 1 and Second 1.
                    Day = Hour / 24;
                    Hour = (Second - (Day * 24 * 60 * 60)) / 60 / 60;
                    Minutes = (Second - (Day * 24 * 60 * 60) - (Hour * 60 * 60)) / 60;
                    Second = (Second - (Day * 24 * 60 * 60) - (Hour * 60 * 60) - (Minutes * 60));
                    string _Day = string.Empty;
                    string _Hour = string.Empty;
                    string _Mintues = string.Empty;
                    string _Second = string.Empty;

                    _Day = Day.ToString() + DataParserHelper.getMessage(4185);
                    _Hour = Hour.ToString() + DataParserHelper.getMessage(4426);
                    _Mintues = Minutes.ToString() + DataParserHelper.getMessage(4427);
                    _Second = Second.ToString() + DataParserHelper.getMessage(4428);


                    time = _Day + _Hour + _Mintues + _Second;
                }
                else
                {
                    // Here Hour is between 1 and 23 and Day stays 0; minutes and seconds are taken
                    // from what is left after the whole hours.
                    Minutes = (Second - (Hour * 60 * 60)) / 60;
                    Second = (Second - (Hour * 60 * 60) - (Minutes * 60));
                    string _Hour = string.Empty;
                    string _Mintues = string.Empty;
                    string _Second = string.Empty;

                    _Hour = Hour.ToString() + DataParserHelper.getMessage(4426);
                    _Mintues = Minutes.ToString() + DataParserHelper.getMessage(4427);
                    _Second = Second.ToString() + DataParserHelper.getMessage(4428);
                    time = Day.ToString() + DataParserHelper.getMessage(4185) + _Hour + _Mintues + _Second;
                }
            }
            else
            {
                // Under one hour only minutes and seconds are non-zero; Day and Hour are still
                // printed as 0.
                Second -= (Minutes * 60);
                string _Mintues = string.Empty;
                string _Second = string.Empty;

                _Mintues = Minutes.ToString() + DataParserHelper.getMessage(4427);
                _Second = Second.ToString() + DataParserHelper.getMessage(4428);
                time = Day.ToString() + DataParserHelper.getMessage(4185) + Hour.ToString() + DataParserHelper.getMessage(4426) + _Mintues + _Second;
            }
            return time;
        }

        /// <summary>
        /// 根据dificunty获取Icon图片
        /// </summary>
        /// <param name="dificulty"></param>
        /// <returns></returns>
        public static string GetDificultyIcon(int dificulty)
        {
            // Difficulties 1 to 5 map to the star icon of the same number; any other value uses
            // star 1.
            if (dificulty == 1)
            {
                return "Icon_Card_star_1";
            }
            else if (dificulty == 2)
            {
                return "Icon_Card_star_2";
            }
            else if (dificulty == 3)
            {
                return "Icon_Card_star_3";
            }
            else if (dificulty == 4)
            {
                return "Icon_Card_star_4";
            }
            else if (dificulty == 5)
            {
                return "Icon_Card_star_5";
            }
            else
            {
                return "Icon_Card_star_1";
            }
        }

        /// <summary>
        /// Stars 1 to 7 map to icons of the same number; anything else, including 0, uses star 1.
        /// </summary>
        public static string GetStarIcon(int star)
        {
            if (star == 1)
            {
                return "Icon_Card_star_1";
            }
            else if (star == 2)
            {
                return "Icon_Card_star_2";
            }
            else if (star == 3)
            {
                return "Icon_Card_star_3";
            }
            else if (star == 4)
            {
                return "Icon_Card_star_4";
            }
            else if (star == 5)
            {
                return "Icon_Card_star_5";
            }
            else if (star == 6)
            {
                return "Icon_Card_star_6";
            }
            else if (star == 7)
            {
                return "Icon_Card_star_7";
            }
            else
            {
                return "Icon_Card_star_1";
            }
        }

        /// <summary>
        /// Scans every monster config for a matching id and returns null when none matches.
        /// </summary>
        public static monster_config GetMonsterByMonstreId(int monsterId)
        {
            monster_config config = new monster_config();
            foreach (monster_config conf in PrototypeStorage.Instance.dict_monster_config.Values)
            {
                if (conf.id == monsterId)
                {
                    config = conf;
                    return config;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the badge width from the digit count of num, keeping height 46. Example: 150 has
        /// three digits and gets width 70. Zero and negative numbers take the smallest width.
        /// </summary>
        public static void ReSizeNumberBg(int holdId, int objectId, int num)
        {
            if (num <= 9)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(48, 46));
            }
            else if (num > 9 && num <= 99)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(60, 46));
            }
            else if (num > 99 && num <= 999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(70, 46));
            }
            else if (num > 999 && num <= 9999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(82, 46));
            }
            else if (num > 9999 && num <= 99999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(96, 46));
            }
            else if (num > 99999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(108, 46));
            }
        }

        /// <summary>
        /// Same digit-count bands as ReSizeNumberBg with slightly different widths.
        /// </summary>
        public static void ReSizeNumberBgAddX(int holdId, int objectId, int num)
        {
            if (num <= 9)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(48, 46));
            }
            else if (num > 9 && num <= 99)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(62, 46));
            }
            else if (num > 99 && num <= 999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(70, 46));
            }
            else if (num > 999 && num <= 9999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(80, 46));
            }
            else if (num > 9999 && num <= 99999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(95, 46));
            }
            else if (num > 99999)
            {
                UILinker.instance.UpdateSize(holdId, objectId, new Vector2(105, 46));
            }
        }

        /// <summary>
        /// Merges entries with the same Id by adding stacks into a copy of the first Item, so the
        /// Item objects the bag holds keep their stacks. The first entry of an id with stack 0 or
        /// less is not added.
        /// With more than 5 distinct items, all equipment is folded into one entry named by message
        /// 4142 that uses the first equipment's icon.
        /// </summary>
        public static List<Item> GetTempBagItemList(TempBag Bag)
        {
            List<Item> Items = new List<Item>();
            List<Item> ItemsFinal = new List<Item>();
            Item newItem = new Item();
            newItem.IconName = string.Empty;
            bool bLog = false;
            // Merged entries are clones, so adding stacks below changes only the copy. Example:
            // two entries of the same id with stacks 0 and 3 give one clone with stack 3, since
            // the first is skipped and the second is then added.
            for(int i = 0; i < Bag.Items.Count; i++)
            {
                Item item = Bag.Items[i];
                bool bHave = false;
                // Items never holds two entries with the same id, so at most one entry matches
                // here.
                for(int j = 0; j < Items.Count; j++)
                {
                    if (item.Id == Items[j].Id)
                    {
                        bHave = true;
                        Items[j].Stack += item.Stack;
                    }
                }
                if (!bHave && item.Stack > 0)
                {
                    Items.Add(item.Clone());
                }
            }
            // The count includes equipment entries, so six distinct items trigger folding even if
            // only one of them is equipment.
            if (Items.Count > 5)
            {
                for(int j = 0; j < Items.Count; j++)
                {
                    if (Items[j].Type != ItemType.Equipment)
                    {
                        ItemsFinal.Add(Items[j]);
                    }
                    else
                    {
                        newItem.Name = DataParserHelper.getMessage(4142);
                        // The first equipment entry met supplies the icon; later ones only add
                        // their stack.
                        if (newItem.IconName == string.Empty)
                        {
                            newItem.IconName = Items[j].IconName;
                            newItem.Icon = Items[j].Icon;
                        }
                        newItem.Stack += Items[j].Stack;
                        bLog = true;
                    }
                }
                // The folded entry goes after all non-equipment entries, which keep their merged
                // order.
                if (bLog)
                {
                    ItemsFinal.Add(newItem);
                }
                return ItemsFinal;
            }
            return Items;
        }

        /// <summary>
        /// Copies the bag settings into a new bag with its own list, but the list holds the same
        /// Item objects, so changes to an item through either bag are seen by both.
        /// </summary>
        public static TempBag CopyTempBag(TempBag Bag)
        {
            TempBag newbag = new TempBag();
            newbag.SizeExpandCount = Bag.SizeExpandCount;
            newbag.SizePerExpand = Bag.SizePerExpand;
            newbag.ItemMaxBase = Bag.ItemMaxBase;
            newbag.ExpandCost = Bag.ExpandCost;
            newbag.Items = new List<Item>();
            for (int i = 0; i < Bag.Items.Count; i++)
            {
                newbag.Items.Add(Bag.Items[i]);
            }
            newbag.ItemCount = Bag.ItemCount;
            return newbag;
        }

        /// <summary>
        /// Returns configs whose catelog equals type, in the dictionary's enumeration order.
        /// </summary>
        public static List<battlepower_up_config> GetBattlePowerUpListByCatelog(int type)
        {
            List<battlepower_up_config> list = new List<battlepower_up_config>();
            foreach (battlepower_up_config config in PrototypeStorage.Instance.dict_battlepower_up_config.Values)
            {
                if (config.catelog == type)
                {
                    list.Add(config);
                }
            }
            return list;
        }
        /// <summary>
        /// Example: cur 3 and max 5 gives 3/5 in the not-enough colour; cur 5 or more gives plain
        /// text.
        /// </summary>
        public static string GetCountColorInfo(int cur, int max)
        {
            string num = string.Empty;
            if (cur < max)
            {
                num = UIFeatureColor.NotEnoughItems(cur + "/" + max);
            }
            else
            {
                num = cur.ToString() + "/" + max;
            }
            return num;
        }

        /// <summary>
        /// Returns the length of the ASCII encoding of text; text must not be null.
        /// </summary>
        public static int GetCharCount(string text)
        {
            return System.Text.Encoding.ASCII.GetBytes(text).Length;
        }

        #endregion
    }
}
