/*
 * Fills one boss-skill row from a skill_config passed to OnStart, writing its description, its
 * name and a combined name-and-description line. A null or non-skill argument leaves the row
 * untouched.
 */
using WelriLix.Module.UI;
using GameSystem;
using TD=WelriLix.Module.Data.TD;

namespace WelriLix.Business.UI
{
    public class UIBinderItemBossSkill:UIBinder
    {
        private skill_config skill;
        public UIBinderItemBossSkill(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        #region Get And Set Variables
        private string _SkillDes
        {
            set
            {
                onUpdateTxt(1,value);
            }
        }
        private string _NameAndDes
        {
            set
            {
                onUpdateTxt(3,value);
            }
        }
        private string _Name
        {
            set
            {
                onUpdateTxt(2,value);
            }
        }
        #endregion
        public override void OnStart(object info)
        {
            base.OnStart(info);
            skill = info as skill_config;
            if(skill != null)
            {
                _SkillDes = skill.descripition;
                _Name = skill.name;
                // Message 10010 is a template whose %name% token is replaced by the skill name,
                // and the description is appended after the filled template.
                string desTail = DataParserHelper.getMessage(10010);
                _NameAndDes =  desTail.Replace("%name%", skill.name) + skill.descripition;
            }
        }
    }
}
