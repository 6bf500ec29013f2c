/*
 * Fills the boss detail panel from a Stage that the caller leaves in TD.obj under
 * "BossId_LevelInfo". OnStart reads that entry once and removes it, builds the boss through
 * CharacterManager, and writes the icon, name, level, the stage's suggested power and the boss
 * skill list into the panel's numbered widgets. A flag from UIFeatureBattle puts two widget groups
 * into opposite visibility states. Closing goes through OnBtnClose, which asks UIHub to close this
 * instance.
 */
using WelriLix.Module.UI;
using GameSystem;
using TD=WelriLix.Module.Data.TD;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderBossInfo:UIBinder
    {
        /// <summary>
        /// Taken from the stage in OnStart and used both to create the boss and to look up its
        /// skill list.
        /// </summary>
        private int BossId;

        public UIBinderBossInfo(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        #region Get And Set Variables
        private string _Icon
        {
            set
            {
                onUpdateImg(1,value);
            }
        }
        private string _Name
        {
            set
            {
                onUpdateTxt(2,value);
            }
        }
        private string _LevelTitle
        {
            set
            {
                onUpdateTxt(3,value);
            }
        }
        private string _Level
        {
            set
            {
                onUpdateTxt(4,value);
            }
        }
        private string _PowerTitle
        {
            set
            {
                onUpdateTxt(5,value);
            }
        }
        private int _Power
        {
            set
            {
                onUpdateTxt(6,value.ToString());
            }
        }
        private string _Skill
        {
            set
            {
                onUpdateTxt(7,value);
            }
        }
        #endregion
        
        #region Override Function
        public override void OnStart()
        {
            base.OnStart();
            Stage stage;
            
            // Without the stage entry the panel keeps its layout as is: no text, icon or list is
            // written.
            if(!TD.obj.ContainsKey("BossId_LevelInfo"))return;
            stage = (Stage)TD.obj["BossId_LevelInfo"];
            BossId = stage.BossId;
            bool blur = UIFeatureBattle.CheckStageCanShowBossInfo(stage.DisplayLevel);
            // The entry is removed once read, so a later open needs the caller to store a new
            // stage.
            TD.obj.Remove("BossId_LevelInfo");
            
            Monster boss = CharacterManager.CreateBoss(BossId);
            _Skill = DataParserHelper.getMessage(4158); 
            _LevelTitle = DataParserHelper.getMessage(4159);
            _PowerTitle = DataParserHelper.getMessage(4160);
            
            if(boss != null)
            {
                _Icon = boss.IconName;
                _Name = boss.Name;
                // Widgets 9, 10 and 11 get the inverse of blur, and widgets 4, 6 and 12 get blur
                // itself, so the two groups are always in opposite states.
                onUpdateState_ShowOrHide(9, !blur);
                onUpdateState_ShowOrHide(10, !blur);
                onUpdateState_ShowOrHide(11, !blur);
                
                onUpdateState_ShowOrHide(4, blur);
                onUpdateState_ShowOrHide(6, blur);
                onUpdateState_ShowOrHide(12, blur);
                
                
                // The level text is message 4227 with the number appended, so a level 30 boss
                // reads as that prefix plus "30".
                _Level = DataParserHelper.getMessage(4227) + boss.Level.Level;
                // The power shown is the stage's suggested power, not a value read from the boss.
                _Power = stage.SuggestPower;
                List<skill_config> skill_config_list = UIFeatureBoss.GetBossSkillListByBossInstanceId(BossId);
                onUpdateLst(8, skill_config_list);
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        #endregion
    }
}
