/*
 * Runs the celebration panel for the player's current profession. It takes the award row that
 * matches the character's reborn and profession values, toggles Id3 and Id4 by profession, renders
 * the player's 3D character into Id2 and plays one skill chosen by the character's class. OnStart
 * hides Id2 and Id8 to Id10 before it assigns char3DModule, because the setter shows Id2 again and
 * the class branch shows one of the others. Closing opens CharaMain, and CharaProfUp before it
 * when the checks allow. Skipping fast-forwards the Open animation and sets the model back to
 * Idle.
 */
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.Guide;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Util.Log;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderCelebrateChara : UIBinder
    {
        /// <summary>
        /// Holds the CharacterStage component of the rendered model. It stays null when no model is
        /// bound, and then the skill and Idle calls are skipped.
        /// </summary>
        private CharacterStage _ui3DModle;
        private GameObject _ui3DModleGO;
        private Character _char3DModule;
        /// <summary>
        /// Write-only. Assigning the same reference returns early, so assigning null while nothing
        /// is bound leaves Id2 hidden and _ui3DModle null.
        /// </summary>
        private Character char3DModule { set { if (value == _char3DModule) return; _char3DModule = value;
                onUpdateState(UIPComn.Id2, UIStateType.Show);
                _ui3DModleGO = onUpdateRImgByT(UIPComn.Id2, value, "CharacterStageFar");
                if (_ui3DModleGO != null) _ui3DModle = _ui3DModleGO.GetComponent<CharacterStage>();
            } }

        public UIBinderCelebrateChara(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
            profession_config matchingProfConfig = null;
            character_info character_Info = DataStorage.Instance.my_character_info;
            // Takes the first row whose reborn and profession_id both match. If no row matches,
            // matchingProfConfig stays null and Id5 and Id7 keep their prefab content.
            foreach (var item in PrototypeStorage.Instance.dict_profession_config.Values)
            {
                if (item.reborn == character_Info.reborn && item.profession_id == character_Info.profession)
                {
                    matchingProfConfig = item;
                    break;
                }
            }

            // Tests the last two digits of profession. For 201, 201 % 100 == 1, so Id4 is shown
            // and Id3 hidden; 202 gives 2, so Id3 is shown instead.
            if (character_Info.profession % 100 == 1)
            { onUpdateState_ShowOrHide(UIPComn.Id4, true); onUpdateState_ShowOrHide(UIPComn.Id3, false); }
            else { onUpdateState_ShowOrHide(UIPComn.Id4, false); onUpdateState_ShowOrHide(UIPComn.Id3, true); }

            if (matchingProfConfig != null) { onUpdateImg(UIPComn.Id5, matchingProfConfig.award_icon); onUpdateTxt(UIPComn.Id7, matchingProfConfig.award_type + ":" + matchingProfConfig.award_desc); }

            onUpdateState(UIPComn.Id2, UIStateType.Hide);
            onUpdateState(UIPComn.Id8, UIStateType.Hide);
            onUpdateState(UIPComn.Id9, UIStateType.Hide);
            onUpdateState(UIPComn.Id10, UIStateType.Hide);

            if (PlayerManager.Instance != null && PlayerManager.Instance.player != null && PlayerManager.Instance.player.OwnerActor != null)
                char3DModule = PlayerManager.Instance.player.OwnerActor.Chara;

            if (_ui3DModle != null)
            {
                // CharaClass holds a single value, so at most one of these three branches shows
                // its marker and casts its skill.
                if (PlayerManager.Instance.player.profession.CharaClass == CharacterClassType.Warrior)
                {
                    onUpdateState(UIPComn.Id8, UIStateType.Show);
                    _ui3DModle.CastSkill(207);
                }
                if (PlayerManager.Instance.player.profession.CharaClass == CharacterClassType.Mage)
                {
                    onUpdateState(UIPComn.Id9, UIStateType.Show);
                    _ui3DModle.CastSkill(208);
                }
                if (PlayerManager.Instance.player.profession.CharaClass == CharacterClassType.Assassin)
                {
                    onUpdateState(UIPComn.Id10, UIStateType.Show);
                    _ui3DModle.CastSkill(209);
                }
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
            // Uses the same last-two-digits test as OnStart. For example, profession 202 with a
            // false result from CheckCurProfessionTheLastOfBirth opens CharaProfUp before
            // CharaMain.
            if (DataStorage.Instance.my_character_info.profession % 100 != 1 && !UIFeatureChara.CheckCurProfessionTheLastOfBirth())
            {
                UIHub.instance.ShowPanel(UIPanelType.CharaProfUp);
            }
            UIHub.instance.ShowPanel(UIPanelType.CharaMain);
        }

        public void OnBtnSkip()
        {
            UIStateAnimator aniControl = UIHub.instance.GetHolder(insID).gameObject.GetComponent<UIStateAnimator>();
            if (aniControl != null)
            {
                aniControl.Skip(UIStateType.Open);
            }
            if (_ui3DModle != null)
            {
                _ui3DModle.PlayAnimationState("Idle");
            }
        }
    }
}
