/*
 * Fills the profession advance panel: title and condition labels, a sub-item for the current
 * profession, and the professions of the current birth. Those professions are placed in one of
 * three layout groups according to how many there are. It also shows the objective list of the
 * next evolve step. RefreshProfInfo redraws both lists and can be called again after a change.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.UI;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderCharaProfUp : UIBinder
    {

        public UIBinderCharaProfUp(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// All three groups are hidden first, then one is shown by list size. Size 3 uses group 1,
        /// and a null or empty value also uses group 1 with a fresh empty list. Size 2 uses group 2
        /// and size 1 uses group 3. Any other count, such as 4, leaves every group hidden and no
        /// list updated.
        /// </summary>
        private List<Evolve> _jobLvList
        {
            set
            {
                onUpdateState(UIStateGroupType.UIStateType_Group1, UIStateType.Hide);
                onUpdateState(UIStateGroupType.UIStateType_Group2, UIStateType.Hide);
                onUpdateState(UIStateGroupType.UIStateType_Group3, UIStateType.Hide);
                if (value == null || value.Count == 0)
                {
                    onUpdateState(UIStateGroupType.UIStateType_Group1, UIStateType.Show);
                    onUpdateLst(UIItemType.UIItemType_JobLv_1, new List<Evolve>());
                }
                else if (value.Count == 3)
                {
                    onUpdateState(UIStateGroupType.UIStateType_Group1, UIStateType.Show);
                    onUpdateLst(UIItemType.UIItemType_JobLv_1, value);
                }
                else if (value.Count == 2)
                {
                    onUpdateState(UIStateGroupType.UIStateType_Group2, UIStateType.Show);
                    onUpdateLst(UIItemType.UIItemType_JobLv_2, value);
                }
                else if (value.Count == 1)
                {
                    onUpdateState(UIStateGroupType.UIStateType_Group3, UIStateType.Show);
                    onUpdateLst(UIItemType.UIItemType_JobLv_3, value);
                }
            }
        }

        private List<CommonObjective> _jobUpConditionList
        {
            set
            {
                onUpdateLst(UIItemType.UIItemType_Item_TaskInfo, value);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(UITextType.Label_Title, DataParserHelper.getMessage(4314));         //职业升阶
            onUpdateTxt(UITextType.Text_JobUpCondition, DataParserHelper.getMessage(4743));         //职业升阶条件
            if (PlayerManager.Instance != null)
            {
                onUpdateSonItem(UIItemType.UIItemType_Item_JobInfo, DataStorage.Instance.my_character_info.id);//当前转职
                RefreshProfInfo();
            }
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        public void RefreshProfInfo()
        {
            _jobLvList = UIFeatureChara.GetCurBirthProfessions();   //显示同一转的所有职业
            RefreshQuestInfo();
        }
        public void RefreshQuestInfo()
        {
            // The path profession, NextEvolve, UpgradeQuest, Objectives is not null-checked, so
            // every link must be non-null when this runs.
            List<CommonObjective> lst = PlayerManager.Instance.player.profession.NextEvolve.UpgradeQuest.Objectives.Objectives;
            _jobUpConditionList = lst;
        }

    }
}
