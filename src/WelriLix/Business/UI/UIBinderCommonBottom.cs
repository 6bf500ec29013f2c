/*
 * Drives the lobby's bottom tab bar, whose tab group is Id2 with indices 0 to 4; the default
 * panels loaded for them are MajorMain, BagMain, none for battle, CharaMain and PetMain. OnStart
 * hooks feature-unlock and "new" markers to the buttons, enters the lobby scene, selects tab 2 and
 * shows system mail; OnEnd removes the same "new" markers. CheckMainMenu records the chosen tab in
 * _curMainMenuIdx, handles the battle transition, reloads that tab's default panel and broadcasts
 * the change. AdaptUIPanel maps an opened panel back to the tab it belongs to.
 */
using WelriLix.Module.Bubble;
using WelriLix.Module.Data;
using WelriLix.Module.Guide;
using WelriLix.Module.UI;
using WelriLix.Util.Log;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderCommonBottom : UIBinder
    {
        /// <summary>
        /// These keys are shared with UIFeatureNew. OnEnd must pass the same key, insID and widget
        /// id that OnStart used, or a marker is not removed.
        /// </summary>
        string _CommonBottomBagKey = "29";
        string _CommonBottomMajorKey = "1004";
        string _CommonBottomCharaKey = "1011";
        string _CommonBottomPetKey = "1016";
        string _CommonBottomCharaEquipKey = "1011_NewEquip";

        /// <summary>
        /// -1 means no tab has been chosen yet. OnEnd resets it, so a restarted binder treats its
        /// first selection as a change.
        /// </summary>
        int _curMainMenuIdx = -1;

        public UIBinderCommonBottom(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region IUIBinder

        public override void OnStart()
        {
            base.OnStart();
            UIFeatureUnlock.Add(1, insID, UIPComn.Id6, UIPComn.Id7);
            UIFeatureUnlock.Add(2, insID, UIPComn.Id8, UIPComn.Id9);
            UIFeatureUnlock.Add(3, insID, UIPComn.Id10, UIPComn.Id11);

            UIFeatureNew.instance.Add(_CommonBottomBagKey, insID, UIPComn.Id1);
            UIFeatureNew.instance.Add(_CommonBottomMajorKey, insID, UIPComn.Id3);
            UIFeatureNew.instance.Add(_CommonBottomCharaKey, insID, UIPComn.Id4);
            UIFeatureNew.instance.Add(_CommonBottomCharaEquipKey, insID, UIPComn.Id13);
            UIFeatureNew.instance.Add(_CommonBottomPetKey, insID, UIPComn.Id5);

            UIScene_Lobby.instance.OnEnter();
            // Index 2 selects the battle tab through the group widget.
            SimulateClickTabs(2);
            UIFeatureMail.ShowSysMail();
        }

        public override void OnOpen()
        {
            base.OnOpen();
            UIScene_Lobby.instance.bottomUIHasOpen = true;
            UIScene_Lobby.instance.CheckGuide4EquipSkill();
        }

        #endregion IUIBinder

        public void SimulateClickTabs(int idx)
        {
            onUpdateGroupIdx(UIPComn.Id2, idx);
        }

        public void CheckMainMenu(int idx)
        {
            // Choosing the current tab again only reloads its default panel. There is no battle
            // transition and no broadcast.
            if (_curMainMenuIdx != -1 && _curMainMenuIdx == idx)
            {
                ReloadMainMenuDefaultUI(idx);
                return;
            }

            CheckEnterOrExitBattle(idx);
            ReloadMainMenuDefaultUI(idx);
            // The field is updated before the broadcast, and the index is cast to UIEnum_MainMenu
            // for the listeners.
            _curMainMenuIdx = idx;
            UINotifyMgr.Broadcast("u2u_change-main-menu", (UIEnum_MainMenu)_curMainMenuIdx);
        }

        private void ReloadMainMenuDefaultUI(int idx)
        {
            // Everything except the scene's default panels is cleared first, so switching tabs
            // drops the panels opened from the previous tab.
            UIHub.instance.ClearExceptSceneDefault();
            switch (idx)
            {
                case 0: UIHub.instance.LoadUI(UIPanelType.MajorMain); break;
                case 1: UIHub.instance.LoadUI(UIPanelType.BagMain); break;
                // Tab 2 loads nothing here, because CheckEnterOrExitBattle shows and hides
                // BattleMain.
                case 2: break;
                case 3: UIHub.instance.LoadUI(UIPanelType.CharaMain); Module_Guide.instance.GoNext(UIPanelType.CommonBottom.ToString(), "Btn_Chara"); break;
                case 4: UIHub.instance.LoadUI(UIPanelType.PetMain); break;
                default: break;
            }
        }

        private void CheckEnterOrExitBattle(int newidx)
        {
            // Leaving battle is checked before entering it, and CheckMainMenu filters out calls
            // with the same index. Examples: 2 → 3 takes the first branch, 0 → 2 and the first
            // pick -1 → 2 take the second, and 0 → 1 takes neither.
            if (_curMainMenuIdx == 2)
            {
                UIHub.instance.HidePanel(UIPanelType.BattleMain);
                TD.val["ToMainTown"] = true;
                UIScene_Lobby.instance.ToggleBattleCamera(false);
                Module_Bubble.instance.isEnable = false;
            }
            else if (newidx == 2)
            {
                TD.val["ToMainTown"] = false;
                UIScene_Lobby.instance.ToggleBattleCamera(true);
                UIHub.instance.ShowPanel(UIPanelType.BattleMain);
                Module_Bubble.instance.isEnable = true;
                Module_Guide.instance.GoNext(UIPanelType.CommonBottom.ToString(), "Btn_Battle");
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            _curMainMenuIdx = -1;
            UIScene_Lobby.instance.bottomUIHasOpen = false;

            UIFeatureNew.instance.Remove(_CommonBottomBagKey, insID, UIPComn.Id1);
            UIFeatureNew.instance.Remove(_CommonBottomMajorKey, insID, UIPComn.Id3);
            UIFeatureNew.instance.Remove(_CommonBottomCharaKey, insID, UIPComn.Id4);
            UIFeatureNew.instance.Remove(_CommonBottomCharaEquipKey, insID, UIPComn.Id13);
            UIFeatureNew.instance.Remove(_CommonBottomPetKey, insID, UIPComn.Id5);
        }

        public void CreateTitle4MainTown()
        {
            var list = new System.Collections.Generic.List<UIEnum_MajorMenu>
            {
                UIEnum_MajorMenu.Mission,
                UIEnum_MajorMenu.Map_Tower,
                UIEnum_MajorMenu.Map_Arena,
                UIEnum_MajorMenu.Market,
                UIEnum_MajorMenu.Guild,
                UIEnum_MajorMenu.Friend,
                UIEnum_MajorMenu.Shop,
                UIEnum_MajorMenu.Mail,
                UIEnum_MajorMenu.Melt
            }
                ;
            // Binds nine major-menu entries to the Id12 list in this order.
            onUpdateLst(UIPComn.Id12, list);
        }

        public void AdaptUIPanel(UIPanelType panelTyp)
        {
            #region 不需要适配的
            // Global, special and scene-default panels leave the current tab as it is.
            if (UIHub.instance.CheckGlobalPanels(panelTyp) || UIHub.instance.CheckSpecialPanel(panelTyp) || UIScene.instance.IsSceneDefaultUI((int)panelTyp))
                return;
            #endregion

            // The panel's prefab class decides the tab. For example, a panel of class CharaSkill
            // gives idx 3, and SimulateClickTabs(3) selects the character tab.
            int panelCls = UILinker.instance.GetPrefabClass((int)panelTyp);
            int idx = -1;
            switch ((UIPanelClass)panelCls)
            {
                case UIPanelClass.Major:
                case UIPanelClass.MajorMain:
                case UIPanelClass.Sign:
                case UIPanelClass.Rank:
                case UIPanelClass.Activity:
                case UIPanelClass.Settings:
                case UIPanelClass.Map_Plunder:
                case UIPanelClass.Map_Tower:
                case UIPanelClass.Map_Arena:
                case UIPanelClass.Mission:
                case UIPanelClass.Macket:
                case UIPanelClass.Guild:
                case UIPanelClass.GuildPray:
                case UIPanelClass.GuildTraining:
                case UIPanelClass.GuildScience:
                case UIPanelClass.GuildCopy:
                case UIPanelClass.GuildShop:
                case UIPanelClass.GuildPet:
                case UIPanelClass.Friend:
                case UIPanelClass.RMBShop:
                case UIPanelClass.Mail:
                case UIPanelClass.Map_PVE:
                case UIPanelClass.Story:
                case UIPanelClass.Comn_Map:
                    idx = 0;
                    break;
                case UIPanelClass.Bag:
                case UIPanelClass.BagMain:
                case UIPanelClass.MeltShop:
                    idx = 1;
                    break;
                case UIPanelClass.Battle:
                    idx = 2;
                    break;
                case UIPanelClass.Chara:
                case UIPanelClass.CharaMain:
                case UIPanelClass.CharaProf:
                case UIPanelClass.CharaReborn:
                case UIPanelClass.CharaEquip:
                case UIPanelClass.CharaSkill:
                case UIPanelClass.StarArray:
                    idx = 3;
                    break;
                case UIPanelClass.Pet:
                case UIPanelClass.PetMain:
                    idx = 4;
                    break;
                default:
                    break;
            }

            // Classes that are not listed leave idx at -1, so the selected tab does not change.
            if (idx != -1)
                SimulateClickTabs(idx);
        }
    }

}
