/*
 * Routes UI callbacks for celebration popups, the common top, bottom and left bars, the menu
 * background, dialog and power-up notices, and several character-info items to the binder objects
 * that drive each panel. Methods tagged UIBinderAtt build a new binder for a panel type and
 * instance ID. Methods tagged UIActionAtt take an object array, unbox an instance ID from it,
 * fetch that one binder through the UIHub.instance singleton and call it. Each
 * Events4NotifyAtt(true) method registers handlers with UINotifyMgr under string event names, and
 * its Events4NotifyAtt(false) partner removes every one of them; those handlers fan out to all
 * binders of their panel type.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public sealed partial class UIHandler
    {
        /// <summary>
        /// Action slot 1 of CelebrateChara. arr[0] must be a boxed int holding the panel instance
        /// ID. Unboxing any other type throws InvalidCastException, and an empty array throws
        /// IndexOutOfRangeException. Most action handlers below follow this same arr[0] rule.
        /// </summary>
        [UIActionAtt(1, UIPanelType.CelebrateChara)]
        public void Close_CelebrateChara(params object[] arr)
        {
            // The binder returned by GetBinder is used without a check, so a binder must already
            // exist for this instance ID when the action fires.
            UIHub.instance.GetBinder<UIBinderCelebrateChara>(((int)arr[0]), false).OnBtnClose();
        }

        /// <summary>
        /// Slot 2 sends the same instance ID to the skip handler instead of the close handler.
        /// </summary>
        [UIActionAtt(2, UIPanelType.CelebrateChara)]
        public void SkipAnim_CelebrateChara(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCelebrateChara>(((int)arr[0]), false).OnBtnSkip();
        }

        [UIBinderAtt(UIPanelType.CelebratePetStar)]
        public UIBinder GetUIData4CelebratePetStar(int instanceID)
        {
            // Builds a new binder on every call. The first constructor argument is a fixed value
            // for this panel type, and the second ties the binder to the requesting instance.
            return new UIBinderCelebratePetStar(0xb7, instanceID);
        }

        [UIActionAtt(1, UIPanelType.CelebratePetStar)]
        public void Close1_CelebratePetStar(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCelebratePetStar>(((int)arr[0]), false).OnBtnClose();
        }

        /// <summary>
        /// Slots 1 and 2 of CelebratePetStar both end in OnBtnClose, so either button closes the
        /// panel the same way.
        /// </summary>
        [UIActionAtt(2, UIPanelType.CelebratePetStar)]
        public void Close2_CelebratePetStar(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCelebratePetStar>(((int)arr[0]), false).OnBtnClose();
        }

        [UIBinderAtt(UIPanelType.CelebratePetUnlock)]
        public UIBinder GetUIData4CelebratePetUnlock(int instanceID)
        {
            return new UIBinderCelebratePetUnlock(0xb6, instanceID);
        }

        [UIActionAtt(1, UIPanelType.CelebratePetUnlock)]
        public void Close2_CelebratePetUnlock(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCelebratePetUnlock>(((int)arr[0]), false).OnBtnClose();
        }

        /// <summary>
        /// Slot 2 skips the unlock animation, while slot 1 above closes the panel. Both read the
        /// instance ID from arr[0].
        /// </summary>
        [UIActionAtt(2, UIPanelType.CelebratePetUnlock)]
        public void SkipAnim_CelebratePetUnlock(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCelebratePetUnlock>(((int)arr[0]), false).OnBtnSkip();
        }

        [UIBinderAtt(UIPanelType.CelebrateUpgrade)]
        public UIBinder GetUIData4CelebrateUpgrade(int instanceID)
        {
            return new UIBinderCelebrateUpgrade(0xb8, instanceID);
        }

        /// <summary>
        /// CelebrateUpgrade has a single action slot here, and it closes the panel.
        /// </summary>
        [UIActionAtt(1, UIPanelType.CelebrateUpgrade)]
        public void Close2_CelebrateUpgrade(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCelebrateUpgrade>(((int)arr[0]), false).OnBtnClose();
        }

        [UIBinderAtt(UIPanelType.CommonBottom)]
        public UIBinder GetUIData4CommonBottom(int instanceID)
        {
            return new UIBinderCommonBottom(0x97, instanceID);
        }

        /// <summary>
        /// Registers three handlers under string event names. Each one is an instance method, so
        /// the delegate captures this UIHandler as its target.
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CommonBottom()
        {
            // The type argument fixes the payload type, so whoever publishes
            // "u2u_jump-to-mainmenu" must send an int tab index.
            UINotifyMgr.Register<int>(new Action<int>(this.Go_CommonBottom), "u2u_jump-to-mainmenu");
            UINotifyMgr.Register(new Action(this.CreateTitle4MainTown_CommonBottom), "UI_MainTownSpawn");
            UINotifyMgr.Register<UIPanelType>(new Action<UIPanelType>(this.LoadLobbyUI_CommonBottom), "UI_LoadUIPanel4LobbyMainMenu");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CommonBottom()
        {
            // Remove gets new delegate objects and no event names. C# delegates that wrap the same
            // target and method compare equal, which lets each one match its registration above.
            // The generic argument must match the one used in Register.
            UINotifyMgr.Remove<int>(new Action<int>(this.Go_CommonBottom));
            UINotifyMgr.Remove(new Action(this.CreateTitle4MainTown_CommonBottom));
            UINotifyMgr.Remove<UIPanelType>(new Action<UIPanelType>(this.LoadLobbyUI_CommonBottom));
        }

        private void Go_CommonBottom(int idx)
        {
            // Applies the tab index to every open CommonBottom binder, and does nothing when none
            // is open. For example, a notification carrying 2 calls SimulateClickTabs(2) on each
            // binder.
            UIHub.instance.GetBinders<UIBinderCommonBottom>(UIPanelType.CommonBottom).ForEach(delegate (UIBinderCommonBottom i)
            {
                i.SimulateClickTabs(idx);
            });
        }

        private void CreateTitle4MainTown_CommonBottom()
        {
            UIHub.instance.GetBinders<UIBinderCommonBottom>(UIPanelType.CommonBottom).ForEach(delegate (UIBinderCommonBottom i)
            {
                i.CreateTitle4MainTown();
            });
        }

        /// <summary>
        /// Each CommonBottom binder receives the panel type carried by the notification and adapts
        /// to it.
        /// </summary>
        private void LoadLobbyUI_CommonBottom(UIPanelType uiPanelTyp)
        {
            UIHub.instance.GetBinders<UIBinderCommonBottom>(UIPanelType.CommonBottom).ForEach(delegate (UIBinderCommonBottom i)
            {
                i.AdaptUIPanel(uiPanelTyp);
            });
        }

        /// <summary>
        /// Unlike most actions, this one reads two ints. arr[1] is the instance ID used for the
        /// lookup, and arr[0] is passed on to CheckMainMenu. For example, arr = {3, 42} looks up
        /// instance 42 and calls CheckMainMenu(3).
        /// </summary>
        [UIActionAtt(1, UIPanelType.CommonBottom)]
        public void CheckCommonBottom(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCommonBottom>(((int)arr[1]), false).CheckMainMenu(((int)arr[0]));
        }

        [UIBinderAtt(UIPanelType.CommonLeft)]
        public UIBinder GetUIData4CommonLeft(int instanceID)
        {
            return new UIBinderCommonLeft(160, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CommonLeft()
        {
            // "show_system_unlock" carries a string key, which every CommonLeft binder receives in
            // UnlockQuickFight.
            UINotifyMgr.Register<string>(new Action<string>(this.Unlock_CommonLeft), "show_system_unlock");
            UINotifyMgr.Register<int>(new Action<int>(this.QuickBattle_CommonLeft), "Server_QuickBattle");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CommonLeft()
        {
            UINotifyMgr.Remove<string>(new Action<string>(this.Unlock_CommonLeft));
            UINotifyMgr.Remove<int>(new Action<int>(this.QuickBattle_CommonLeft));
        }

        private void Unlock_CommonLeft(string key)
        {
            UIHub.instance.GetBinders<UIBinderCommonLeft>(UIPanelType.CommonLeft).ForEach(delegate (UIBinderCommonLeft i)
            {
                i.UnlockQuickFight(key);
            });
        }

        private void QuickBattle_CommonLeft(int errcode)
        {
            // Only errcode 0 counts as success. Any other code leaves every CommonLeft binder
            // untouched.
            if (errcode == 0)
            {
                UIHub.instance.GetBinders<UIBinderCommonLeft>(UIPanelType.CommonLeft).ForEach(delegate (UIBinderCommonLeft i)
                {
                    i.SuccQuickFight();
                });
            }
        }

        [UIActionAtt(1, UIPanelType.CommonLeft)]
        public void PVE_CommonLeft(params object[] arr)
        {
            // Ignores arr and opens the PVEMain panel with a null second argument, so no instance
            // ID is needed.
            UIHub.instance.LoadUI(UIPanelType.PVEMain, null);
        }

        [UIActionAtt(2, UIPanelType.CommonLeft)]
        public void QuickFight_CommonLeft(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCommonLeft>(((int)arr[0]), false).ClickQuickBattle();
        }

        [UIActionAtt(3, UIPanelType.CommonLeft)]
        public void OnHookSetting_CommonLeft(params object[] arr)
        {
            // Like the PVE action, this one ignores arr and opens the OnHookSetting panel.
            UIHub.instance.LoadUI(UIPanelType.OnHookSetting, null);
        }

        [UIBinderAtt(UIPanelType.CommonMenuBg)]
        public UIBinder GetUIData4CommonMenuBg(int instanceID)
        {
            return new UIBinderCommonMenuBg(0x9c, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CommonMenuBg()
        {
            // The payload type UIEnum_MainMenu must match what the sender posts under
            // "u2u_change-main-menu".
            UINotifyMgr.Register<UIEnum_MainMenu>(new Action<UIEnum_MainMenu>(this.ChangeMainMenu_CommonMenuBg), "u2u_change-main-menu");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CommonMenuBg()
        {
            UINotifyMgr.Remove<UIEnum_MainMenu>(new Action<UIEnum_MainMenu>(this.ChangeMainMenu_CommonMenuBg));
        }

        private void ChangeMainMenu_CommonMenuBg(UIEnum_MainMenu menuType)
        {
            // Every open CommonMenuBg binder receives the new menu type.
            UIHub.instance.GetBinders<UIBinderCommonMenuBg>(UIPanelType.CommonMenuBg).ForEach(delegate (UIBinderCommonMenuBg i)
            {
                i.SetMenuType(menuType);
            });
        }

        [UIBinderAtt(UIPanelType.CommonTop)]
        public UIBinder GetUIData4CommonTop(int instanceID)
        {
            return new UIBinderCommonTop(150, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CommonTop()
        {
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CommonTop()
        {
        }

        private void HP_CommonTop(int curHP)
        {
        }

        [UIActionAtt(1, UIPanelType.CommonTop)]
        public void CheckCommonTop(params object[] arr)
        {
            // arr[0] is the instance ID, and CheckDetail runs only on that binder.
            UIHub.instance.GetBinder<UIBinderCommonTop>(((int)arr[0]), false).CheckDetail();
        }

        [UIBinderAtt(UIPanelType.DialogMode)]
        public UIBinder GetUIData4DialogMode(int instanceID)
        {
            return new UIBinderDialogMode(0xab, instanceID);
        }

        [UIActionAtt(1, UIPanelType.DialogMode)]
        public void MakeSure_DialogMode(params object[] arr)
        {
            // Both DialogMode slots, confirm and close, call OnBtnClose, so this handler gives
            // confirm no separate path.
            UIHub.instance.GetBinder<UIBinderDialogMode>(((int)arr[0]), false).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.DialogMode)]
        public void Close_DialogMode(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderDialogMode>(((int)arr[0]), false).OnBtnClose();
        }

        [UIBinderAtt(UIPanelType.FightPowerLevelUpNotify)]
        public UIBinder GetUIData4FightPowerLevelUpNotify(int instanceID)
        {
            return new UIBinderFightPowerLevelUpNotify(0xac, instanceID);
        }

        [UIActionAtt(1, UIPanelType.FightPowerLevelUpNotify)]
        public void Close_FightPowerLevelUpNotify(params object[] arr)
        {
            // Slot 1 closes the binder named by arr[0].
            UIHub.instance.GetBinder<UIBinderFightPowerLevelUpNotify>(((int)arr[0]), false).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.FightPowerLevelUpNotify)]
        public void Tog_Notice_FightPowerLevelUpNotify(params object[] arr)
        {
            // Here the instance ID comes from arr[1]. arr[0] is never read, but callers must still
            // pass at least two entries. For example, arr = {x, 7} toggles the notice on instance
            // 7.
            UIHub.instance.GetBinder<UIBinderFightPowerLevelUpNotify>(((int)arr[1]), false).Tog_Notice();
        }

        [UIBinderAtt(UIPanelType.ItemBattlePowerUp)]
        public UIBinder GetUIData4ItemBattlePowerUp(int instanceID)
        {
            return new UIBinderItemBattlePowerUp(0xad, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemBattlePowerUp)]
        public void Jump_ItemBattlePowerUp(params object[] arr)
        {
            // ToJump runs on the ItemBattlePowerUp binder whose instance ID is in arr[0].
            UIHub.instance.GetBinder<UIBinderItemBattlePowerUp>(((int)arr[0]), false).ToJump();
        }

        [UIBinderAtt(UIPanelType.ItemCharaIcon)]
        public UIBinder GetUIData4ItemRoleIcon(int instanceID)
        {
            return new UIBinderItemCharaIcon(0x99, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemCharaIcon)]
        public void CheckItemRoleIcon(params object[] arr)
        {
            // SelectIcon runs on the ItemCharaIcon binder whose instance ID is in arr[0].
            UIHub.instance.GetBinder<UIBinderItemCharaIcon>(((int)arr[0]), false).SelectIcon();
        }

        [UIBinderAtt(UIPanelType.ItemCharaInfo)]
        public UIBinder GetUIData4ItemCharaInfo(int instanceID)
        {
            return new UIBinderItemCharaInfo(0x7d, instanceID);
        }

        /// <summary>
        /// ItemCharaInfo listens to five events: two data refreshes and three pointer events for
        /// its 3D model. Other panels below register the same event names, so one notification
        /// reaches several panel types.
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfo()
        {
            UINotifyMgr.Register(new Action(this.Update_ItemCharaInfo), "Storage_my_character_info");
            UINotifyMgr.Register(new Action(this.UpdateFriendNess_ItemCharaInfo), "Storage_my_friends_info_arr");
            // ItemCharaInfoInCharaMain also registers the three "u2u_hero_model" events, so one
            // click or drag reaches binders of both panel types.
            UINotifyMgr.Register<PointerEventData>(new Action<PointerEventData>(this.OnPointerClick_ItemCharaInfo), "u2u_hero_model_click");
            UINotifyMgr.Register<PointerEventData>(new Action<PointerEventData>(this.OnDragModel_ItemCharaInfo), "u2u_hero_model_drag");
            UINotifyMgr.Register<PointerEventData>(new Action<PointerEventData>(this.OnDragModelEnd_ItemCharaInfo), "u2u_hero_model_dragend");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfo()
        {
            UINotifyMgr.Remove(new Action(this.Update_ItemCharaInfo));
            UINotifyMgr.Remove(new Action(this.UpdateFriendNess_ItemCharaInfo));
            UINotifyMgr.Remove<PointerEventData>(new Action<PointerEventData>(this.OnPointerClick_ItemCharaInfo));
            UINotifyMgr.Remove<PointerEventData>(new Action<PointerEventData>(this.OnDragModel_ItemCharaInfo));
            UINotifyMgr.Remove<PointerEventData>(new Action<PointerEventData>(this.OnDragModelEnd_ItemCharaInfo));
        }

        private void Update_ItemCharaInfo()
        {
            UIHub.instance.GetBinders<UIBinderItemCharaInfo>(UIPanelType.ItemCharaInfo).ForEach(delegate (UIBinderItemCharaInfo i)
            {
                // A "Storage_my_character_info" notification makes every ItemCharaInfo binder run
                // a full RefreshAllData.
                i.RefreshAllData();
            });
        }

        private void UpdateFriendNess_ItemCharaInfo()
        {
            UIHub.instance.GetBinders<UIBinderItemCharaInfo>(UIPanelType.ItemCharaInfo).ForEach(delegate (UIBinderItemCharaInfo i)
            {
                // A "Storage_my_friends_info_arr" notification updates only the friendliness
                // display, not the whole panel.
                i.UpdateFriendliness();
            });
        }

        public void OnPointerClick_ItemCharaInfo(PointerEventData _data)
        {
            // The click's pointer data is not read. Every ItemCharaInfo binder plays its model
            // animation.
            UIHub.instance.GetBinders<UIBinderItemCharaInfo>(UIPanelType.ItemCharaInfo).ForEach(delegate (UIBinderItemCharaInfo i)
            {
                i.PlayAnim3DModel();
            });
        }

        public void OnDragModel_ItemCharaInfo(PointerEventData _data)
        {
            // Rotation uses only the horizontal drag delta, negated. For example, dragging right
            // by 12 pixels calls Rotate3DModel(-12) on each binder.
            UIHub.instance.GetBinders<UIBinderItemCharaInfo>(UIPanelType.ItemCharaInfo).ForEach(delegate (UIBinderItemCharaInfo i)
            {
                i.Rotate3DModel(-_data.delta.x);
            });
        }

        public void OnDragModelEnd_ItemCharaInfo(PointerEventData _data)
        {
            // Drag end repeats the rotation with the final event's delta, so the last movement is
            // applied as well.
            UIHub.instance.GetBinders<UIBinderItemCharaInfo>(UIPanelType.ItemCharaInfo).ForEach(delegate (UIBinderItemCharaInfo i)
            {
                i.Rotate3DModel(-_data.delta.x);
            });
        }

        [UIBinderAtt(UIPanelType.ItemCharaInfoByChara)]
        public UIBinder GetUIData4ItemLoginCharaInfoByChara(int instanceID)
        {
            return new UIBinderItemCharaInfoByChara(0x4d, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemCharaInfoByChara)]
        public void ShowCharaInfo_ItemCharaInfoByChara(params object[] arr)
        {
            // ShowCharaInfo runs on the binder whose instance ID is in arr[0].
            UIHub.instance.GetBinder<UIBinderItemCharaInfoByChara>(((int)arr[0]), false).ShowCharaInfo();
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfoByChara()
        {
            // Shares the friends-info event with ItemCharaInfo and the character-detail event with
            // ItemCharaInfoInArenaMain.
            UINotifyMgr.Register(new Action(this.UpdateFriendNess_ItemCharaInfoByChara), "Storage_my_friends_info_arr");
            UINotifyMgr.Register<int>(new Action<int>(this.ShowAvter_ItemCharaInfoByChara), "Server_GetCharacterDetail");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfoByChara()
        {
            UINotifyMgr.Remove(new Action(this.UpdateFriendNess_ItemCharaInfoByChara));
            UINotifyMgr.Remove<int>(new Action<int>(this.ShowAvter_ItemCharaInfoByChara));
        }

        private void UpdateFriendNess_ItemCharaInfoByChara()
        {
            // Walks this panel type's holders rather than its binders, and finds each binder by
            // the holder's insID.
            using (List<UIHolder>.Enumerator enumerator = UIHub.instance.GetHolders(UIPanelType.ItemCharaInfoByChara).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UIHolder uiObj = enumerator.Current;
                    // A holder with no binder for its insID is skipped. The lookup runs a second
                    // time on the next line to make the call.
                    if (UIHub.instance.GetBinder<UIBinderItemCharaInfoByChara>(uiObj.insID, false) != null)
                    {
                        UIHub.instance.GetBinder<UIBinderItemCharaInfoByChara>(uiObj.insID, false).UpdateFriendliness();
                    }
                }
            }
        }

        private void ShowAvter_ItemCharaInfoByChara(int errcode)
        {
            // The character-detail reply rebuilds the avatar only when errcode is 0. The binders
            // are found through the holder walk with the same null skip as above.
            if (errcode == 0)
            {
                using (List<UIHolder>.Enumerator enumerator = UIHub.instance.GetHolders(UIPanelType.ItemCharaInfoByChara).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        UIHolder uiObj = enumerator.Current;
                        if (UIHub.instance.GetBinder<UIBinderItemCharaInfoByChara>(uiObj.insID, false) != null)
                        {
                            UIHub.instance.GetBinder<UIBinderItemCharaInfoByChara>(uiObj.insID, false).ShowAvterByServerBack();
                        }
                    }
                }
            }
        }

        [UIBinderAtt(UIPanelType.ItemCharaInfoInArenaMain)]
        public UIBinder GetUIData4ItemCharaInfoInArenaMain(int instanceID)
        {
            return new UIBinderItemCharaInfoInArenaMain(120, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemCharaInfoInArenaMain)]
        public void ShowCharaInfo_ItemCharaInfoInArenaMain(params object[] arr)
        {
            // arr[0] names the instance, and the binder opens its in-battle character view.
            UIHub.instance.GetBinder<UIBinderItemCharaInfoInArenaMain>(((int)arr[0]), false).ShowCharaInfoInBattle();
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfoInArenaMain()
        {
            UINotifyMgr.Register(new Action(this.Update_ItemCharaInfoInArenaMain), "Storage_my_character_info");
            UINotifyMgr.Register<int>(new Action<int>(this.ShowAvterItemCharaInfoInArenaMain_ItemCharaInfoInArenaMain), "Server_GetCharacterDetail");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfoInArenaMain()
        {
            UINotifyMgr.Remove(new Action(this.Update_ItemCharaInfoInArenaMain));
            UINotifyMgr.Remove<int>(new Action<int>(this.ShowAvterItemCharaInfoInArenaMain_ItemCharaInfoInArenaMain));
        }

        private void Update_ItemCharaInfoInArenaMain()
        {
            // Every ItemCharaInfoInArenaMain binder reloads all its data when the character info
            // changes.
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInArenaMain>(UIPanelType.ItemCharaInfoInArenaMain).ForEach(delegate (UIBinderItemCharaInfoInArenaMain i)
            {
                i.RefreshAllData();
            });
        }

        private void ShowAvterItemCharaInfoInArenaMain_ItemCharaInfoInArenaMain(int errorcode)
        {
            // The same "Server_GetCharacterDetail" reply also reaches ItemCharaInfoByChara. On
            // code 0, both panel types refresh their avatars from it.
            if (errorcode == 0)
            {
                UIHub.instance.GetBinders<UIBinderItemCharaInfoInArenaMain>(UIPanelType.ItemCharaInfoInArenaMain).ForEach(delegate (UIBinderItemCharaInfoInArenaMain i)
                {
                    i.ShowAvterByServerBack();
                });
            }
        }

        [UIBinderAtt(UIPanelType.ItemCharaInfoInBattle)]
        public UIBinder GetUIData4ItemCharaInfoInBattle(int instanceID)
        {
            // The battle variant has no action slots here. It is driven only by the two
            // notifications registered below.
            return new UIBinderItemCharaInfoInBattle(0x76, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfoInBattle()
        {
            UINotifyMgr.Register(new Action(this.Update_ItemCharaInfoInBattle), "Storage_my_character_info");
            // "game_player_exp_update" refreshes only the experience display. The broader
            // character-info event runs a full UpdateMyCharaInfo.
            UINotifyMgr.Register(new Action(this.UpdateExp_ItemCharaInfoInBattle), "game_player_exp_update");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfoInBattle()
        {
            UINotifyMgr.Remove(new Action(this.Update_ItemCharaInfoInBattle));
            UINotifyMgr.Remove(new Action(this.UpdateExp_ItemCharaInfoInBattle));
        }

        private void Update_ItemCharaInfoInBattle()
        {
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInBattle>(UIPanelType.ItemCharaInfoInBattle).ForEach(delegate (UIBinderItemCharaInfoInBattle i)
            {
                i.UpdateMyCharaInfo();
            });
        }

        private void UpdateExp_ItemCharaInfoInBattle()
        {
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInBattle>(UIPanelType.ItemCharaInfoInBattle).ForEach(delegate (UIBinderItemCharaInfoInBattle i)
            {
                i.RefreshExp();
            });
        }

        [UIBinderAtt(UIPanelType.ItemCharaInfoInCharaMain)]
        public UIBinder GetUIData4ItemCharaInfoInCharaMain(int instanceID)
        {
            return new UIBinderItemCharaInfoInCharaMain(0x79, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfoInCharaMain()
        {
            // Equipment changes re-run SetEquips. Character-info changes call InitAllData, not a
            // refresh method.
            UINotifyMgr.Register(new Action(this.SetEquips_ItemCharaInfoInCharaMain), "UpdateUI_EquipedEquipment");
            UINotifyMgr.Register(new Action(this.Update_ItemCharaInfoInCharaMain), "Storage_my_character_info");
            UINotifyMgr.Register<PointerEventData>(new Action<PointerEventData>(this.OnPointerClick_ItemCharaInfoInCharaMain), "u2u_hero_model_click");
            UINotifyMgr.Register<PointerEventData>(new Action<PointerEventData>(this.OnDragModel_ItemCharaInfoInCharaMain), "u2u_hero_model_drag");
            UINotifyMgr.Register<PointerEventData>(new Action<PointerEventData>(this.OnDragModelEnd_ItemCharaInfoInCharaMain), "u2u_hero_model_dragend");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfoInCharaMain()
        {
            UINotifyMgr.Remove(new Action(this.SetEquips_ItemCharaInfoInCharaMain));
            UINotifyMgr.Remove(new Action(this.Update_ItemCharaInfoInCharaMain));
            UINotifyMgr.Remove<PointerEventData>(new Action<PointerEventData>(this.OnPointerClick_ItemCharaInfoInCharaMain));
            UINotifyMgr.Remove<PointerEventData>(new Action<PointerEventData>(this.OnDragModel_ItemCharaInfoInCharaMain));
            UINotifyMgr.Remove<PointerEventData>(new Action<PointerEventData>(this.OnDragModelEnd_ItemCharaInfoInCharaMain));
        }

        private void SetEquips_ItemCharaInfoInCharaMain()
        {
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInCharaMain>(UIPanelType.ItemCharaInfoInCharaMain).ForEach(delegate (UIBinderItemCharaInfoInCharaMain i)
            {
                i.SetEquips();
            });
        }

        private void Update_ItemCharaInfoInCharaMain()
        {
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInCharaMain>(UIPanelType.ItemCharaInfoInCharaMain).ForEach(delegate (UIBinderItemCharaInfoInCharaMain i)
            {
                i.InitAllData();
            });
        }

        public void OnPointerClick_ItemCharaInfoInCharaMain(PointerEventData _data)
        {
            // As in ItemCharaInfo, the click ignores its pointer data and plays the model
            // animation on each binder.
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInCharaMain>(UIPanelType.ItemCharaInfoInCharaMain).ForEach(delegate (UIBinderItemCharaInfoInCharaMain i)
            {
                i.PlayAnim3DModel();
            });
        }

        public void OnDragModel_ItemCharaInfoInCharaMain(PointerEventData _data)
        {
            // Uses the same rule as ItemCharaInfo: the negated horizontal delta is applied on both
            // drag and drag end. A delta.x of -5 rotates by 5.
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInCharaMain>(UIPanelType.ItemCharaInfoInCharaMain).ForEach(delegate (UIBinderItemCharaInfoInCharaMain i)
            {
                i.Rotate3DModel(-_data.delta.x);
            });
        }

        public void OnDragModelEnd_ItemCharaInfoInCharaMain(PointerEventData _data)
        {
            UIHub.instance.GetBinders<UIBinderItemCharaInfoInCharaMain>(UIPanelType.ItemCharaInfoInCharaMain).ForEach(delegate (UIBinderItemCharaInfoInCharaMain i)
            {
                i.Rotate3DModel(-_data.delta.x);
            });
        }

        [UIBinderAtt(UIPanelType.ItemCharaInfoInProp)]
        public UIBinder GetUIData4ItemCharaInfoInProp(int instanceID)
        {
            return new UIBinderItemCharaInfoInProp(0x77, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfoInProp()
        {
            // Registers a single handler for the character-info event, which the paired method
            // below removes.
            UINotifyMgr.Register(new Action(this.Update_ItemCharaInfoInProp), "Storage_my_character_info");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfoInProp()
        {
            UINotifyMgr.Remove(new Action(this.Update_ItemCharaInfoInProp));
        }
    }
}
