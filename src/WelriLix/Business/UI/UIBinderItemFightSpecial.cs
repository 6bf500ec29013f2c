/*
 * Fills one row for a pet's special skill from a pet_special_config. It shows the icon, the
 * description, a combined name with level, and the name and level as separate texts.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFightSpecial : UIBinder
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
        string _Des
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }
        string _Name
        {
            set
            {
                this.onUpdateTxt(4, value);
            }
        }
        string _Level
        {
            set
            {
                this.onUpdateTxt(5, value);
            }
        }
        #endregion
        pet_special_config _FightSpecial;
        public UIBinderItemFightSpecial(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        public override void OnStart(object info)
        {
            base.OnStart(info);
            this._FightSpecial = info as pet_special_config;
            // A null or wrong-type info writes no text at all, so the row's slots keep their
            // previous contents.
            if (_FightSpecial != null)
            {
                this._Icon = _FightSpecial.icon;
                // For example, a name "Guard" at level 3 gives "Guard(" plus the level prefix plus
                // "3)".
                this._NameAndLevel = _FightSpecial.name + "(" + DataParserHelper.getMessage(4227) + _FightSpecial.skill_level.ToString() + ")";
                this._Des = _FightSpecial.descripition;
                this._Name = _FightSpecial.name;
                this._Level = DataParserHelper.getMessage(4227) + _FightSpecial.skill_level.ToString();
            }
        }
    }
}
