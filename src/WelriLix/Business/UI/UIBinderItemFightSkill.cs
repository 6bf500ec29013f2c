/*
 * Fills one entry of a pet's fight skill list from a pet_battle_skill_config. The icon, name,
 * level and description are shown both combined and as separate texts. A title is chosen from the
 * entry's position in the list. A skill instance is created only to read its cooldown, which is
 * shown when the skill exists, and the instance is then recycled.
 */
using System;
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFightSkill : UIBinder
    {
        #region properties
        string _Icon
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }
        string _NameAndLevel
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }
        string _Name
        {
            set
            {
                this.onUpdateTxt(5, value);
            }
        }
        string _Level
        {
            set
            {
                this.onUpdateTxt(6, value);
            }
        }
        string _Des
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }
        string _Title
        {
            set
            {
                this.onUpdateTxt(7, value);
            }
        }
        float _CoolDownTime
        {
            set
            {
                string txt = DataParserHelper.getMessage(4343);
                txt = txt.Replace("%num%", value.ToString());
                this.onUpdateTxt(4, txt);
            }
        }
        #endregion
        pet_battle_skill_config _FightSkill;
        public UIBinderItemFightSkill(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // Only the first three list positions get a title. At any later position the title
            // slot is not written, so it keeps whatever text it already had.
            if (this.curIdxInList == 0)
            {
                this._Title = DataParserHelper.getMessage(4344);
            }
            if (this.curIdxInList == 1)
            {
                this._Title = DataParserHelper.getMessage(4345);
            }
            if (this.curIdxInList == 2)
            {
                this._Title = DataParserHelper.getMessage(4346);
            }
            this._FightSkill = info as pet_battle_skill_config;
            this._Icon = _FightSkill.icon;
            // For example, a name "Bite" with level 2 gives "Bite" plus the level prefix plus "2".
            this._NameAndLevel = _FightSkill.name + DataParserHelper.getMessage(4227) + _FightSkill.skill_level.ToString();
            this._Name =  _FightSkill.name;
            this._Level = DataParserHelper.getMessage(4227) + _FightSkill.skill_level.ToString();
            this._Des = _FightSkill.descripition;
            
            
            //技能冷却时间
            GameSystem.SkillSystem.Skill skill = GameSystem.SkillSystem.SkillManager.CreateSkill(this._FightSkill.skill_id);
            // With no skill for this id, the cooldown slot is hidden. Otherwise it shows the CD
            // value put into the "%num%" placeholder.
            if (skill != null)
            {
                this._CoolDownTime = skill.CD;
                this.onUpdateState(4, UIStateType.Show);
            }
            else
                this.onUpdateState(4, UIStateType.Hide);
            if(skill != null) skill.Recycle();
        }
    }
}
