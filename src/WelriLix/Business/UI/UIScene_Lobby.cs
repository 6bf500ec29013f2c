/*
 * Drives the lobby scene as a lazily created singleton that UIScene holds as its current scene.
 * OnEnter is guarded by hasEnter, so its setup runs once per visit. That setup enables the HUD
 * texts, loads the MainTown model, applies the auto-skill setting, registers and possibly triggers
 * the welcome guide, points the camera and subscribes to game and server notifications. OnExit
 * undoes this: it clears hasEnter, unsubscribes, destroys the model, disables and clears the HUD
 * texts, updates default panels, broadcasts a scene-enter event and hands control to the login
 * scene.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.Asset;
    using WelriLix.Module.Cameras;
    using WelriLix.Module.Guide;
    using WelriLix.Module.UI;
    using WelriLix.Util.Log;
    using WelriLix.Util.Timers;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class UIScene_Lobby : IScene
    {
        private static UIScene_Lobby _instance;
        private GameObject uiMainTown;
        public bool bottomUIHasOpen;
        public bool hasEnter;

        private UIScene_Lobby()
        {
        }

        /// <summary>
        /// When isAdd is true, each handler is subscribed to its named notification; when false,
        /// the same handlers are removed. OnEnter and OnExit make these two calls as a pair.
        /// </summary>
        private void HandleNotify(bool isAdd)
        {
            if (isAdd)
            {
                UINotifyMgr.Register(new Action<int>(this.NotifySuccBagExpand), "Server_BagExpand");
                UINotifyMgr.Register(new Action<GameSystem.LevelUpEventArgs>(UIFeatureChara.CompareOldProps_LvUp), "game_player_levelup");
                UINotifyMgr.Register(new Action<GameSystem.ItemSystem.TempBag>(UIFeatureCommon.ShowAward), "game_obtain_items");
                UINotifyMgr.Register(new Action<GameSystem.CharacterStatsChangeArg>(UIFeatureChara.CompareOldPet_LvUp), "game_player_Pet_change");
                UINotifyMgr.Register(new Action(UIFeatureCommon.ShowModifiedAttributePairStrings), "game_player_stats_change");
                UINotifyMgr.Register(new Action<int>(UIFeatureBattle.ServerUpdateSkillSlots_BattleMain), "Server_UpdateSkillSlot");
                UINotifyMgr.Register(new Action<GameSystem.SkillSystem.EquipableSkillBag>(UIFeatureBattle.UpdateMapSkills_BattleMain), "game_player_init_skillbag");
                UINotifyMgr.Register(new Action<int>(UIFeatureBattle.ServerUpdateSkillSlots2_BattleMain), "Server_Reborn");
                UINotifyMgr.Register(new Action<GameSystem.GameBattleEventArgs>(UIFeatureCommon.UpdateFightStageIdFlag), "game_battle_end");
                UINotifyMgr.Register(new Action(UIFeatureCommon.ShowBattleCompleteAward), "game_level_complete_show_end");
            }
            else
            {
                UINotifyMgr.Remove(new Action<int>(this.NotifySuccBagExpand));
                UINotifyMgr.Remove(new Action<GameSystem.LevelUpEventArgs>(UIFeatureChara.CompareOldProps_LvUp));
                UINotifyMgr.Remove(new Action(UIFeatureCommon.ShowModifiedAttributePairStrings));
                UINotifyMgr.Remove(new Action<GameSystem.ItemSystem.TempBag>(UIFeatureCommon.ShowAward));
                UINotifyMgr.Remove(new Action<GameSystem.CharacterStatsChangeArg>(UIFeatureChara.CompareOldPet_LvUp));
                UINotifyMgr.Remove(new Action(UIFeatureCommon.ShowModifiedAttributePairStrings));
                UINotifyMgr.Remove(new Action<int>(UIFeatureBattle.ServerUpdateSkillSlots_BattleMain));
                UINotifyMgr.Remove(new Action<GameSystem.SkillSystem.EquipableSkillBag>(UIFeatureBattle.UpdateMapSkills_BattleMain));
                UINotifyMgr.Remove(new Action<int>(UIFeatureBattle.ServerUpdateSkillSlots2_BattleMain));
                UINotifyMgr.Remove(new Action<GameSystem.GameBattleEventArgs>(UIFeatureCommon.UpdateFightStageIdFlag));
                UINotifyMgr.Remove(new Action(UIFeatureCommon.ShowBattleCompleteAward));
            }
        }

        private bool CheckTheFirstChara()
        {
            // Sorts the character ids ascending and reports whether the current character has the
            // smallest one. For example, keys {7, 3, 12} sort to {3, 7, 12}, and only id 3 returns
            // true. The dictionary needs at least one entry, or list[0] throws.
            List<int> list = new List<int>(DataStorage.Instance.dict_character_info.Keys);
            list = list.OrderBy<int, int>(delegate (int i)
            {
                return i;
            }).ToList<int>();
            return (DataStorage.Instance.my_character_info.id == list[0]);
        }

        private bool CheckShowSkipAllGuideDlg()
        {
            // For any character other than the first, the skip-all guide check runs and true is
            // returned, so OnEnter does not trigger the welcome guide.
            if (!this.CheckTheFirstChara())
            {
                Module_Guide.instance.isCheckSkipAll = true;
                Module_Guide.instance.CheckSkipAllGuide();
                return true;
            }
            return false;
        }

        public bool IsMainMenuDefaultPanel(int tpy)
        {
            // Only these four panel ids count as default panels for this scene.
            switch (tpy)
            {
                case 201:
                case 302:
                case 501:
                case 601:
                    return true;
            }
            return false;
        }

        private bool TriggerGuideCondition_BattleMain_Welcome()
        {
            // Always true, so this condition never holds back the welcome guide.
            return true;
        }

        public void OnEnter()
        {
            // current is set on every call, even when hasEnter skips the setup below.
            UIScene.instance.current = this;
            if (!this.hasEnter)
            {
                this.hasEnter = true;
                UIHudText_ValsChangeTip.instance.isEnable = true;
                UIHudText_CacheTwo.instance.SetEnable(true);
                this.uiMainTown = Module_Asset.instance.LoadModel("MainTown");
                this.SetDefaultAutoSkillBtn();
                // The guide event is registered before the skip check, so the TriggerEvt below
                // finds its condition.
                Module_Guide.instance.RegisterEvt("Guide_BattleMain_Welcome", new Func<bool>(this.TriggerGuideCondition_BattleMain_Welcome));
                if (!this.CheckShowSkipAllGuideDlg())
                {
                    Module_Guide.instance.TriggerEvt("Guide_BattleMain_Welcome");
                }
                if (Module_Camera.instance != null)
                {
                    Module_Camera.instance.SetLobbyBattleCamera(CameraManager.Instance.mainCamera.mainCamera);
                }
                UIFeatureChara.CheckVipOutdate();
                GameSystem.TipsManager.Instance.CreateTipsDict();
                // Notifications are subscribed last, after the model, guide and camera are in
                // place.
                this.HandleNotify(true);
            }
        }

        public void OnExit()
        {
            // Clearing hasEnter lets the next OnEnter run the full setup again.
            this.hasEnter = false;
            this.HandleNotify(false);
            if (this.uiMainTown != null)
            {
                UnityEngine.Object.Destroy(this.uiMainTown.gameObject);
            }
            UIHudText_ValsChangeTip.instance.isEnable = false;
            UIHudText_CacheTwo.instance.SetEnable(false);
            UIHudText_CacheTwo.instance.ClearAll();
            // approve_version above zero swaps the second default panel id; the login scene uses
            // the same switch to choose its _BS panels.
            if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
            {
                UIScene.instance.UpdateDefaultPanels(2, new List<int> { 2304, 2311 });
            }
            else
            {
                UIScene.instance.UpdateDefaultPanels(2, new List<int> { 2304, 2301 });
            }
            UINotifyMgr.Broadcast("*_UIScene-Enter", 2);
            // Reading UIScene_Login.instance creates that singleton on first use, and its
            // constructor registers its server handlers.
            UIScene.instance.current = UIScene_Login.instance;
        }

        private void NotifySuccBagExpand(int errorCode)
        {
            // Only error code 0 shows the expansion tip; other codes are ignored.
            if (errorCode == 0)
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(0x1112), 400f);
            }
        }

        public void ToggleBattleCamera(bool isActive)
        {
            // One flag drives the camera, the battle sound effects and the music: true picks
            // BATTLE_BGM, false picks MAINTOWN_BGM.
            CameraManager.Instance.SetActive(isActive);
            AudioManager.Instance.SetBattleSoundEffectOnOff(isActive);
            AudioManager.Instance.SwitchBGMType(isActive ? BGMTypeEnum.BATTLE_BGM : BGMTypeEnum.MAINTOWN_BGM);
        }

        private void SetDefaultAutoSkillBtn()
        {
            if (GameSystem.ActorManager.Instance.player != null)
            {
                AISystem.AI_Normal aI = GameSystem.ActorManager.Instance.player.AI as AISystem.AI_Normal;
                if (aI != null)
                {
                    // The stored auto-skill setting is read into the player's AI and written back.
                    // Nothing happens when there is no player or when its AI is not AI_Normal.
                    aI.AutoCastSkill = Feature_Settings.GetSetting_SkillAuto();
                    Feature_Settings.SetSetting_SkillAuto(aI.AutoCastSkill);
                }
            }
        }

        public void CheckGuide4EquipSkill()
        {
            // The stage config is looked up by the character's current stage; a null entry ends
            // the check.
            stage_config config = PrototypeStorage.Instance.dict_stage_config[DataStorage.Instance.my_character_info.stage];
            if (config == null)
            {
                return;
            }
            // The equip-skill guide fires only when all of these hold: a level has started, the
            // stage has reborn 0 and progress 2, and the singleton's bottom UI is open.
            if (GameEntry.instance.isLevelHasStart && (config.reborn == 0) && (config.progress == 2) && instance.bottomUIHasOpen)
            {
                Module_Guide.instance.TriggerEvt("Guide_MainMenu_Chara4Skill");
            }
        }

        public static UIScene_Lobby instance
        {
            get
            {
                // The constructor is private, so this getter creates the single instance on first
                // access and returns it on later calls.
                if (_instance == null)
                {
                    _instance = new UIScene_Lobby();
                }
                return _instance;
            }
        }
    }
}
