/*
 * Fills one row of a pet's fight skill list in the pet detail view from a FightSkillLearn_result.
 * The row shows the skill's icon, name, level and description. It shows or hides slots 4 and 6 by
 * whether the skill is learned, and it shows the unlock star count. A skill instance is created
 * only to read its cooldown and is then recycled.
 */
using System;
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFightSkilInPetDetail : UIBinder
    {
        #region properties
        string _Icon
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }
        string _Name
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }
        int _Level
        {
            set
            {
                // The level text is a fixed message prefix followed by the number, for example
                // prefix plus "3".
                this.onUpdateTxt(3, DataParserHelper.getMessage(4227) + value.ToString());
            }
        }
        string _Des
        {
            set
            {
                this.onUpdateTxt(4, value);
            }
        }
        float _CoolDownTime
        {
            set
            {
                string txt = DataParserHelper.getMessage(4984);
                txt = txt.Replace("%num%", value.ToString());
                this.onUpdateTxt(5, txt);
            }
        }
        #endregion
        UIFeaturePet.FightSkillLearn_result _FightSkillResult;
        public UIBinderItemFightSkilInPetDetail(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        public override void OnStart(object info)
        {
            base.OnStart(info);
            this._FightSkillResult = info as UIFeaturePet.FightSkillLearn_result;
            this._Icon = _FightSkillResult.skillConfig.icon;
            this._Level = _FightSkillResult.skillConfig.skill_level;
            this._Name = _FightSkillResult.skillConfig.name;
            this._Des = _FightSkillResult.skillConfig.descripition;
            // Slots 4 and 6 are always in opposite states, so exactly one of them shows for any
            // learned value.
            this.onUpdateState_ShowOrHide(4, this._FightSkillResult.learned);
            this.onUpdateState_ShowOrHide(6, !this._FightSkillResult.learned);

            string txt = DataParserHelper.getMessage(4983);
            // The "%num%" placeholder in the message is replaced by the star count needed to
            // unlock the skill.
            this.onUpdateTxt(7, txt.Replace("%num%",this._FightSkillResult.unLockstar.ToString()));

            //技能冷却时间
            GameSystem.SkillSystem.Skill skill = GameSystem.SkillSystem.SkillManager.CreateSkill(this._FightSkillResult.skillConfig.skill_id);
            // When no skill can be created from the id, the cooldown slot is hidden rather than
            // left with old text.
            if (skill != null)
            {
                this._CoolDownTime = skill.CD;
                this.onUpdateState(5, UIStateType.Show);
            }
            else
                this.onUpdateState(5, UIStateType.Hide);
            if(skill != null) skill.Recycle();
        }
    }
}
