/*
 * Drives one row of the character skill list from the Skill passed to OnStart. It shows whether
 * the skill is locked, upgradable or at max level, the gold cost or level requirement, the in-use
 * marker and the new-item badges. UpdateItem recomputes the whole row, and UpdateSkillByServer
 * reruns it after a successful server reply, so every property setter here has to cope with
 * repeated calls. DoUpgrade and DoReplace send requests through Protocol_character. DoReplace and
 * UpdateReplaceBtn read the mode, the selected slot and the slot skill ids that
 * UIBinderItemSkillSlot writes into TD.val. OnEnd drops the badge registrations and marks any
 * pending tip as read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Module.Guide;
using GameSystem;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public partial class UIBinderItemSkill : UIBinder
    {
        /// <summary>
        /// Badge key registered against Img_New; it is kept so UpdateItem and OnEnd can later
        /// remove the same key they added.
        /// </summary>
        private string _SkillNewKey = string.Empty;
        /// <summary>
        /// Badge key on Img_New1; it stays empty until UpdateItem runs with level 0 or 1, and the
        /// empty checks before removal depend on that.
        /// </summary>
        private string _SkillNewKey1 = string.Empty;
        /// <summary>
        /// Backing value for SkillLevelUpState; the setter also updates the UI, so assign through
        /// the property.
        /// </summary>
        private int _SkillLevelUpState;
        private bool _CanReplace = false;
        private bool _IsSkillGet = false;
        private bool _ShowUpGrade = false;
        private Skill _skill = null;
        /// <summary>
        /// Gold price of the next level, taken in UpdateItem from the cost entry with CostId 1;
        /// DoUpgrade compares the player's gold with it. Nothing resets it, so a row with no such
        /// entry keeps the previous value (0 at start).
        /// </summary>
        private int CostNum = 0;
        /// <summary>
        /// Unlock config id for level + 1, used in the "8_" badge key and in tip-read requests; it
        /// is -1 until OnStart runs.
        /// </summary>
        private int Para = -1;
        /// <summary>
        /// Lets the guide step in OnOpen fire only once until OnEnd clears the flag.
        /// </summary>
        private bool hasTriggleGuide;
        public UIBinderItemSkill( int uiPanelType, int instanceID ):base(uiPanelType, instanceID){}

        /// <summary>
        /// Level-up UI state. 0 shows the level requirement, disables the button and hides the
        /// cost. 1 (enough gold) and 2 (not enough gold) both show the cost and enable the button;
        /// they differ only in the cost text styling that UpdateItem sets. Any other value only
        /// hides the requirement text.
        /// </summary>
        private int SkillLevelUpState
        {
            get
            {
                return _SkillLevelUpState;
            }
            set
            {
                _SkillLevelUpState = value;
                // The requirement text is hidden first so that only state 0 ends with it visible.
                onUpdateState( (int)Txt.Txt_LevelNeed, UIStateType.Hide );
                switch ( _SkillLevelUpState )
                {
                    case 0:
                        {
                            onUpdateState( (int)Txt.Txt_LevelNeed, UIStateType.Show );
                            onUpdateState( (int)Btn.Btn_LevelUp, UIStateType.Disable );
                            onUpdateState( (int)Btn.Img_Cost, UIStateType.Hide );
                        }
                        break;
                    case 1:
                        {
                            onUpdateState( (int)Btn.Img_Cost, UIStateType.Show );
                            onUpdateState( (int)Btn.Btn_LevelUp, UIStateType.Enable );
                        }
                        break;
                    case 2:
                        {
                            onUpdateState( (int)Btn.Img_Cost, UIStateType.Show );
                            onUpdateState( (int)Btn.Btn_LevelUp, UIStateType.Enable );
                        }
                        break;
                }

            }
        }

        private string _Cost
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_CostNum, value );
            }
        }

        private string _LevelNeed
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_LevelNeed, value );
            }
        }

        private bool CanReplace
        {
            get
            {
                return _CanReplace;
            }
            set
            {
                _CanReplace = value;
            }
        }

        /// <summary>
        /// An owned skill hides the unlock button; an unowned skill shows it.
        /// </summary>
        private bool IsSkillGet
        {
            get
            {
                return _IsSkillGet;
            }
            set
            {
                _IsSkillGet = value;
                if ( _IsSkillGet )
                {
                    onUpdateState( (int)Btn.Btn_UnLock, UIStateType.Hide );
                }
                else
                {
                    onUpdateState( (int)Btn.Btn_UnLock, UIStateType.Show );
                }
            }
        }

        /// <summary>
        /// Builds the unlock hint from two message entries around the level: for a value of 20, the
        /// result is the first message, a line break, "20", then the second message.
        /// </summary>
        private int _UnLockLevel
        {
            set
            {
                onUpdateTxt( (int)Txt.Txt_UnLockLevel, DataParserHelper.getMessage( 4234 ) + "\n" + value.ToString() + DataParserHelper.getMessage( 4235 ) );
            }
        }

        /// <summary>
        /// True shows the level-up button and hides the unlock-level text; false does the reverse.
        /// For a maxed skill, UpdateItem hides the button again after this runs.
        /// </summary>
        private bool ShowUpGrade
        {
            get
            {
                return _ShowUpGrade;
            }
            set
            {
                _ShowUpGrade = value;
                if ( _ShowUpGrade )
                {
                    onUpdateState( (int)Btn.Btn_LevelUp, UIStateType.Show );
                    onUpdateState( (int)Txt.Txt_UnLockLevel, UIStateType.Hide );
                }
                else
                {
                    onUpdateState( (int)Btn.Btn_LevelUp, UIStateType.Hide );
                    onUpdateState( (int)Txt.Txt_UnLockLevel, UIStateType.Show );
                }
            }
        }

        /// <summary>
        /// Toggles the in-use marker, which UpdateReplaceBtn sets when this row's skill is the
        /// currently selected one.
        /// </summary>
        private bool _HaveUsed
        {
            set
            {
                onUpdateState_ShowOrHide( (int)Img.Img_Replace, value );
            }
        }

        /// <summary>
        /// Expects a Skill as info; null or any other type leaves _skill null and the Para line
        /// throws. UpdateItem computes Para again, so the value set here only matters until that
        /// call.
        /// </summary>
        public override void OnStart( object info )
        {
            base.OnStart( info );
            onUpdateName( (int)Btn.Btn_LevelUp, DataParserHelper.getMessage( 4233 ) );
            _skill = info as Skill;
            Para = UIFeatureChara_Skill.GetSkillUnLockConfigId( _skill.Id, _skill.Level + 1 );
            UpdateItem( _skill.Id );
        }
        public override void OnOpen()
        {
            base.OnOpen();
            // Only the first row in the list advances the guide, and only once until OnEnd resets
            // the flag.
            if( curIdxInList==0&&!hasTriggleGuide )
            {
                hasTriggleGuide = true;
                Module_Guide.instance.GoNext( UIPanelType.CharaMain.ToString() , "Btn_Skill" );
            }
        }

        /// <summary>
        /// The skillid argument is not read; every value comes from _skill.
        /// </summary>
        public void UpdateItem( int skillid )
        {
            this.onUpdateSonItem( (int)UIInfo.UIBinderItemSkillInfo, _skill );
            // The old keys are removed before the new ones are computed, so a level change does
            // not leave stale badges registered on this item.
            UIFeatureNew.instance.Remove( _SkillNewKey, insID, (int)Img.Img_New , false );
            if ( _SkillNewKey1 != string.Empty )
            {
                UIFeatureNew.instance.Remove( _SkillNewKey1, insID, (int)Img.Img_New1 , false );
            }
            Para = UIFeatureChara_Skill.GetSkillUnLockConfigId( _skill.Id, _skill.Level + 1 );
            // From level 2 up, one badge is registered for the next level's unlock config. Levels
            // 0 and 1 also register a badge for the current level's config on Img_New1. Example:
            // at level 1 the row registers keys for the configs of levels 2 and 1.
            if ( _skill.Level > 1 )
            {
                _SkillNewKey = "8_" + Para.ToString();
                UIFeatureNew.instance.Add( _SkillNewKey, insID, (int)Img.Img_New , false );
            }
            else
            {
                _SkillNewKey = "8_" + Para.ToString();
                UIFeatureNew.instance.Add( _SkillNewKey, insID, (int)Img.Img_New , false );

                int para = UIFeatureChara_Skill.GetSkillUnLockConfigId( _skill.Id, _skill.Level );
                _SkillNewKey1 = "8_" + para.ToString();
                UIFeatureNew.instance.Add( _SkillNewKey1, insID, (int)Img.Img_New1 , false );
            }

            // The star marker is hidden by default; only the max-level branch below shows it
            // again.
            onUpdateState( (int)Btn.Btn_Star , UIStateType.Hide );

            // Level 0 means the skill is not learned: the row shows the unlock requirement and
            // allows neither replacement nor upgrade.
            if ( _skill.Level == 0 )
            {
                IsSkillGet = false;
                CanReplace = false;
                _HaveUsed = false;
                SkillLevelUpState = 0;
                ShowUpGrade = false;
                ObjectiveCollection levelcondition = SkillManager.Instance.GetSkillLevelupCondition( _skill.Id );
                if ( levelcondition != null )
                {
                    // Every level objective overwrites both texts, so when several exist the last
                    // one wins.
                    for ( int i = 0; i < levelcondition.Objectives.Count; i++ )
                    {
                        if ( levelcondition.Objectives[i].ConditionEnum == ENUM_CONDITION.ENUM_CONDITION_LEVEL )
                        {
                            string mes = DataParserHelper.getMessage( 4236 );
                            _LevelNeed = mes.Replace( "%num%", levelcondition.Objectives[i].CompleteValue.ToString() );
                            _UnLockLevel = levelcondition.Objectives[i].CompleteValue;
                        }
                    }
                }
                else
                {
                    // Without a condition only the requirement text is cleared; the unlock-level
                    // text keeps whatever it showed before.
                    _LevelNeed = string.Empty;
                }
            }
            else
            {
                IsSkillGet = true;
                ShowUpGrade = true;

                // This branch must run after ShowUpGrade = true, because that setter shows the
                // level-up button this branch hides again.
                if ( _skill.Level == _skill.LevelMax )
                {
                    onUpdateState( (int)Btn.Btn_LevelUp, UIStateType.Hide );
                    onUpdateState( (int)Btn.Btn_Star , UIStateType.Show );
                    onUpdateTxt( (int)Txt.Txt_Star , DataParserHelper.getMessage( 4402 ) );
                }
                else
                {
                    onUpdateState( (int)Btn.Btn_LevelUp, UIStateType.Show );
                    ObjectiveCollection levelupcondition = SkillManager.Instance.GetSkillLevelupCondition( _skill.Id );
                    if ( levelupcondition != null )
                    {
                        // The break at the end of the loop body means only objective 0 is
                        // examined; if it is not a level condition, the level-up state is left
                        // unchanged here.
                        for ( int i = 0; i < levelupcondition.Count; i++ )
                        {
                            if ( levelupcondition.Objectives[i].ConditionEnum == ENUM_CONDITION.ENUM_CONDITION_LEVEL )
                            {
                                // Level requirement met: the upgrade is priced from the first cost
                                // with CostId 1. Example: a cost of 500 with 800 gold gives state
                                // 1 and plain text; with 300 gold it gives state 2 and the
                                // not-enough styling.
                                if ( levelupcondition.Objectives[i].Completed )
                                {
                                    CostCollection costs = SkillManager.Instance.GetSkillLevelupCost( _skill.Id );
                                    if ( costs != null )
                                    {
                                        for ( int j = 0; j < costs.Costs.Count; j++ )
                                        {
                                            if ( costs.Costs[j].CostId == 1 )
                                            {
                                                CostNum = costs.Costs[j].Value;
                                                if ( PlayerManager.Instance.CurrencyMgr.GetCurrency( CurrencyType.Gold ).Stack >= costs.Costs[j].Value )
                                                {
                                                    SkillLevelUpState = 1;
                                                    _Cost = UIFeatureCommon.GetAmountStyle( costs.Costs[j].Value );
                                                }
                                                else
                                                {
                                                    SkillLevelUpState = 2;
                                                    _Cost = UIFeatureColor.NotEnoughItems( UIFeatureCommon.GetAmountStyle( costs.Costs[j].Value ) );
                                                }
                                                break;
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // Level requirement not met: state 0, with %num% in the
                                    // requirement message replaced by the required value.
                                    SkillLevelUpState = 0;
                                    string mes = DataParserHelper.getMessage( 4236 );
                                    _LevelNeed = mes.Replace( "%num%", levelupcondition.Objectives[i].CompleteValue.ToString() );
                                }
                            }
                            break;
                        }
                    }
                }
                // Only owned skills refresh the replace state here; the level-0 branch set it
                // directly above.
                UpdateReplaceBtn();
            }
        }

        /// <summary>
        /// Puts this skill into the selected slot of the current mode and sends all three slot ids.
        /// If the skill already sits in another slot, that slot receives the skill it displaces, so
        /// the same skill never fills two slots. Example: slots 5, 7, 9 with slot 0 selected and
        /// skill 9 become 9, 7, 5.
        /// </summary>
        public void DoReplace()
        {
            if ( CanReplace == false )
            {
                return;
            }

            // Marks the current-level badge tip as read before the slots change.
            if ( UIFeatureTips.getTipsValue( _SkillNewKey1 ) > 0 )
            {
                Protocol_character.TipsRead( 8, Convert.ToString( UIFeatureChara_Skill.GetSkillUnLockConfigId( _skill.Id, _skill.Level )));
            }

            // Mode 0 uses the PVE keys and sends 0 as the last argument; any other value uses the
            // PVP keys and sends 1.
            int skillmode = (int)TD.val["CharaSkill_CurrentSkillMode"];

            if ( skillmode == 0 )
            {
                int fs = (int)TD.val["CharaSkill_PVEFirstSkill"];
                int ss = (int)TD.val["CharaSkill_PVESecondSkill"];
                int ts = (int)TD.val["CharaSkill_PVEThirdSkill"];

                int selectslot = (int)TD.val["CharaSkill_Current_PVESelectedSkillSlot"];

                if ( selectslot == 0 )
                {
                    int replaceskill = _skill.Id;
                    if ( replaceskill == ss )
                    {
                        ss = fs;
                    }
                    else if ( replaceskill == ts )
                    {
                        ts = fs;
                    }
                    fs = replaceskill;
                }
                else if ( selectslot == 1 )
                {
                    int replaceskill = _skill.Id;
                    if ( replaceskill == fs )
                    {
                        fs = ss;
                    }
                    else if ( replaceskill == ts )
                    {
                        ts = ss;
                    }
                    ss = replaceskill;
                }
                else
                {
                    int replaceskill = _skill.Id;
                    if ( replaceskill == fs )
                    {
                        fs = ts;
                    }
                    else if ( replaceskill == ss )
                    {
                        ss = ts;
                    }
                    ts = replaceskill;
                }
                Protocol_character.UpdateSkillSlot( fs, ss, ts, 0, 0, 0 );
            }
            else
            {
                int fs = (int)TD.val["CharaSkill_PVPFirstSkill"];
                int ss = (int)TD.val["CharaSkill_PVPSecondSkill"];
                int ts = (int)TD.val["CharaSkill_PVPThirdSkill"];

                int selectslot = (int)TD.val["CharaSkill_Current_PVPSelectedSkillSlot"];

                if ( selectslot == 0 )
                {
                    int replaceskill = _skill.Id;
                    if ( replaceskill == ss )
                    {
                        ss = fs;
                    }
                    else if ( replaceskill == ts )
                    {
                        ts = fs;
                    }
                    fs = replaceskill;
                }
                else if ( selectslot == 1 )
                {
                    int replaceskill = _skill.Id;
                    if ( replaceskill == fs )
                    {
                        fs = ss;
                    }
                    else if ( replaceskill == ts )
                    {
                        ts = ss;
                    }
                    ss = replaceskill;
                }
                else
                {
                    int replaceskill = _skill.Id;
                    if ( replaceskill == fs )
                    {
                        fs = ts;
                    }
                    else if ( replaceskill == ss )
                    {
                        ss = ts;
                    }
                    ts = replaceskill;
                }
                Protocol_character.UpdateSkillSlot( fs, ss, ts, 0, 0, 1 );
            }
        }

        /// <summary>
        /// Compares gold with CostNum from the last UpdateItem. When gold is short it shows a tip,
        /// plays the fail sound and sends nothing. Otherwise it stores the skill in TD.obj, marks
        /// the next-level tip as read, requests level + 1, and plays the effect and sound without
        /// waiting for the reply.
        /// </summary>
        public void DoUpgrade()
        {
            if ( PlayerManager.Instance.CurrencyMgr.GetCurrency( CurrencyType.Gold ).Stack < CostNum )
            {
                UIHudText_ValsChangeTip.instance.Show( DataParserHelper.getMessage( 4407 ), 400f );
                AudioManager.Instance.PlayUISE( UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL );
                return;
            }
            TD.obj["CharaSkill_LearnSkill_Skill"] = _skill;
            Protocol_character.TipsRead( 8, Convert.ToString( Para ) );
            Protocol_character.LearnSkill( _skill.Id, _skill.Level + 1 );
            onPlayEfx( (int)Ani.Efx_Glod );
            AudioManager.Instance.PlayUISE( UIFmodEventEnum.UI_FMODEVENT_SKILL_LEVEL_UP );
        }

        /// <summary>
        /// Sets CanReplace and the in-use marker. It returns with both unchanged when TD has no
        /// selected-skill entry, or when it has a null selection and no mode entry.
        /// </summary>
        public void UpdateReplaceBtn()
        {
            if ( _skill.Level == 0 )
            {
                CanReplace = false;
                _HaveUsed = false;
                return;
            }
            if ( TD.obj.ContainsKey( "CharaSkill_Current_SelectedSkill" ) == false )
            {
                return;
            }
            // When a skill is selected, this row can replace it unless it is that same skill.
            Skill selectedskill = (Skill)TD.obj["CharaSkill_Current_SelectedSkill"];
            if ( selectedskill != null )
            {
                if ( _skill.Id == selectedskill.Id )
                {
                    CanReplace = false;
                    _HaveUsed = true;
                }
                else
                {
                    CanReplace = true;
                    _HaveUsed = false;
                }
            }
            else
            {
                // With no selected skill, replacement is allowed when the selected slot index fits
                // within bag.SkillMax. Example: SkillMax 2 allows slots 0 and 1; for slot 2 the
                // check is 2 >= 3, which is false.
                if ( TD.val.ContainsKey( "CharaSkill_CurrentSkillMode" ) == false )
                {
                    return;
                }
                int skillmode = (int)TD.val["CharaSkill_CurrentSkillMode"];
                _HaveUsed = false;
                SkillCollection bag = null;
                int selectslot = 0;
                if ( skillmode == 0 )
                {
                    bag = PlayerManager.Instance.player.SkillMgr.GetSkillBag( SkillCollectionType.PVESkillBag );
                    selectslot = (int)TD.val["CharaSkill_Current_PVESelectedSkillSlot"];
                }
                else
                {
                    bag = PlayerManager.Instance.player.SkillMgr.GetSkillBag( SkillCollectionType.PVPSkillBag );
                    selectslot = (int)TD.val["CharaSkill_Current_PVPSelectedSkillSlot"];
                }
                if ( bag.SkillMax >= selectslot + 1 )
                {
                    CanReplace = true;
                }
                else
                {
                    CanReplace = false;
                }
            }
        }

        /// <summary>
        /// Server callback; a nonzero code leaves the row unchanged.
        /// </summary>
        public void UpdateSkillByServer( int error_code )
        {
            if ( error_code!=0 )
            {
                return;
            }
            if ( _skill != null )
            {
                UpdateItem( _skill.Id );
            }
        }

        /// <summary>
        /// Resets the guide flag so a later OnOpen can trigger the guide again. It then drops both
        /// badge keys and, if the next-level tip still has a value, marks that tip as read.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            hasTriggleGuide = false;
            UIFeatureNew.instance.Remove( _SkillNewKey, insID, (int)Img.Img_New , false );
            if ( _SkillNewKey1 != string.Empty )
            {
                UIFeatureNew.instance.Remove( _SkillNewKey1, insID, (int)Img.Img_New1 , false );
            }
            if ( UIFeatureTips.getTipsValue( _SkillNewKey ) > 0 )
            {
                Protocol_character.TipsRead( 8, Convert.ToString( Para ) );
            }
        }
    }
}
