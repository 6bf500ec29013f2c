/*
 * Fills the shared skill-info widget from the Skill given to OnStart: icon, level, name with a
 * level suffix, cooldown, description and, when the skill has a rune, the rune's icon, name and
 * combined description. UIBinderItemSkill, UIBinderItemSkillSlot and UIBinderItemSkillSmall pass
 * their Skill to it as a child item.
 */
using System;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public partial class UIBinderItemSkillInfo : UIBinder
    {
        private Skill _skill = null;

        public UIBinderItemSkillInfo( int uiPanelType, int instanceID ):base(uiPanelType, instanceID){}

        private string _Icon
        {
            set
            {
                onUpdateImg( (int)Img.Img_Icon, value );
            }
        }

        private string _NameAndLevel
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_NameAndLevel, value );
            }
        }

        private string _Name
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_Name, value );
            }
        }

        private string _DesAndRuneDesInCharaSkill
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_DesAndRuneDesInCharaSkill, value );
            }
        }

        private string _Des
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_Des, value );
            }
        }

        /// <summary>
        /// Setting the cooldown also writes its label; the value is shown using float's default
        /// ToString.
        /// </summary>
        private float _CoolTime
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_CoolTimeName, DataParserHelper.getMessage( 4232 ) );
                onUpdateTxt( (int)Txt.Txt_CoolTime, value.ToString() );
            }
        }

        /// <summary>
        /// Shows the level after a fixed message prefix.
        /// </summary>
        private int _Level
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_Level, DataParserHelper.getMessage( 4227 ) + value.ToString() );
            }
        }

        private string _RuneIcon
        {
            set
            {
                onUpdateImg( (int)Img.Img_RuneIcon, value );
            }
        }

        private string _RuneName
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_RuneName, value );
            }
        }

        /// <summary>
        /// A non-Skill info leaves _skill null, and the first property read throws.
        /// </summary>
        public override void OnStart( object info )
        {
            base.OnStart( info );
            _skill = info as Skill;

            _Icon = _skill.IconName;

            _Level = _skill.Level;

            // Chooses the name suffix. At or above LevelMax it uses one fixed suffix; at level 0
            // it uses another and forces the shown level to 1. Otherwise %num% receives the level,
            // so level 3 gives the name followed by the message with 3.
            if ( _skill.Level >= _skill.LevelMax )
            {
                _NameAndLevel = _skill.Name + DataParserHelper.getMessage( 4728 );
            }
            else if ( _skill.Level == 0 )
            {
                _Level = 1;
                _NameAndLevel = _skill.Name + DataParserHelper.getMessage( 4729 );
            }
            else
            {
                string mes = DataParserHelper.getMessage( 4730 );
                mes = mes.Replace( "%num%", _skill.Level.ToString() );
                _NameAndLevel = _skill.Name + mes;
            }

            _Name = _skill.Name;

            _CoolTime = _skill.CD;

            _Des = _skill.Description;

            // With a rune, %num% receives the rune's description text, which is appended to the
            // skill description. Without a rune, the rune widgets are hidden and their texts
            // blanked, so a reused item shows nothing stale.
            if ( _skill.RuneSkill != null )
            {
                onUpdateState( (int)Img.Img_RuneIcon, UIStateType.Show );
                onUpdateState( (int)Txt.Txt_RuneName, UIStateType.Show );
                _RuneIcon = _skill.RuneSkill.IconName;

                _RuneName = _skill.RuneSkill.Name;

                string mes = DataParserHelper.getMessage( 4731 );
                mes = mes.Replace( "%num%", _skill.RuneSkill.Description );
                _DesAndRuneDesInCharaSkill = _skill.Description + mes;
                onUpdateTxt( (int)Txt.txt_Runename, DataParserHelper.getMessage( 10000 ) );

                onUpdateTxt( (int)Txt.Txt_CurrentRunename, _skill.RuneSkill.Description );
            }
            else
            {
                onUpdateState( (int)Img.Img_RuneIcon, UIStateType.Hide );
                onUpdateState( (int)Txt.Txt_RuneName, UIStateType.Hide );
                _DesAndRuneDesInCharaSkill = _skill.Description;
                onUpdateTxt( (int)Txt.txt_Runename, string.Empty );
                onUpdateTxt( (int)Txt.Txt_CurrentRunename, string.Empty );
            }
        }
    }
}
