/*
 * Shows the rebirth panel: tab names and labels, and the local player's 3D character drawn into a
 * raw image. It adds the rebirth description from the current reborn config and the objectives of
 * the next evolve step, with level objectives filled from the player's level. OnStart selects tab
 * 0, and SelectTab maps tab 0 to group 2 and tab 1 to group 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.UI;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderCharaReborn : UIBinder
    {

        public UIBinderCharaReborn(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        private List<CommonObjective> _upConditionList { set { onUpdateLst(UIItemType.UIItemType_Item_TaskInfo, value); } }
        private string _upIntro { set { onUpdateTxt(UITextType.Label_IntroValue, value); } }
        private Character _char3DModule;
        private Character char3DModule
        {
            set
            {
                // Assigning the same Character again does nothing. A different one is stored and
                // drawn into Image_Model with the "CharacterStage" argument.
                if (value == _char3DModule) return;
                _char3DModule = value;
                onUpdateRImgByT(UIImageType.Image_Model, value, "CharacterStage");
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            SetLayout();

            if (PlayerManager.Instance != null && PlayerManager.Instance.player != null && PlayerManager.Instance.player.OwnerActor != null)
                char3DModule = PlayerManager.Instance.player.OwnerActor.Chara;

            reborn_config data = UIFeatureChara.GetCurRebornConfig();
            if (data != null)
                _upIntro = data.reborn_desc.Replace("\\n", "\n");

            UpdateQuests();
            onUpdateGroupIdx(UIStateGroupType.UIStateType_GroupSelect, 0);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        private void SetLayout()
        {
            onUpdateGroupNames(UIStateGroupType.UIStateType_GroupSelect, new List<string>() { DataParserHelper.getMessage(4746), DataParserHelper.getMessage(4747) });
            onUpdateTxt(UITextType.Text_Select1, DataParserHelper.getMessage(4746));
            onUpdateTxt(UITextType.Text_Select2, DataParserHelper.getMessage(4747));
            onUpdateTxt(UITextType.Text_Condition, DataParserHelper.getMessage(4748));
            onUpdateTxt(UITextType.Btn_Reborn, DataParserHelper.getMessage(4744));
            onUpdateTxt(UITextType.Label_Title, DataParserHelper.getMessage(4749));
        }

        /// <summary>
        /// Hides both groups and shows at most one; an idx other than 0 or 1 leaves both hidden.
        /// </summary>
        public void SelectTab(int idx)
        {
            onUpdateState(UIStateGroupType.UIStateType_Group1, UIStateType.Hide);
            onUpdateState(UIStateGroupType.UIStateType_Group2, UIStateType.Hide);
            if (idx == 0)
                onUpdateState(UIStateGroupType.UIStateType_Group2, UIStateType.Show);
            if (idx == 1)
                onUpdateState(UIStateGroupType.UIStateType_Group1, UIStateType.Show);
        }

        public void UpdateQuests()
        {
            List<CommonObjective> lst = PlayerManager.Instance.player.profession.NextEvolve.UpgradeQuest.Objectives.Objectives;

            // Each level objective gets Progress overwritten with the current level, so at level
            // 45 it shows 45. The objectives are changed in place, so the quest's own objects keep
            // that value afterwards.
            foreach (var obj in lst)
            {
                if (obj.ConditionEnum == ENUM_CONDITION.ENUM_CONDITION_LEVEL)
                    obj.Progress = PlayerManager.Instance.player.Level.Level;
            }
            _upConditionList = lst;
        }
    }
}
