/*
 * Fills one boss row from a boss_config passed to OnStart. Its monster_id is looked up through
 * UIFeatureCommon; that monster config supplies the icon and name, and the boss config supplies
 * the level.
 */
using WelriLix.Module.UI;
using GameSystem;
using TD=WelriLix.Module.Data.TD;

namespace WelriLix.Business.UI
{
    public class UIBinderItemBossInfo:UIBinder
    {
        private boss_config boss;
        public UIBinderItemBossInfo(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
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
                onUpdateTxt(3,value);
            }
        }
        private int _Level
        {
            set
            {
                // The level text is message 4227 followed by the number.
                onUpdateTxt(2,DataParserHelper.getMessage(4227)+value.ToString());
            }
        }
        #endregion
        
        public override void OnStart(object info)
        {
            base.OnStart(info);
            boss = info as boss_config;
            
            monster_config monster_conf = UIFeatureCommon.GetMonsterByMonstreId(boss.monster_id);
            // If no monster config matches, none of the three fields is written.
            if(monster_conf != null)
            {
                _Icon = monster_conf.icon;
                _Name = monster_conf.name;
                _Level = boss.level;
            }
        }
    }
}
