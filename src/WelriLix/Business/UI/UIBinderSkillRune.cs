/*
 * Runs the skill-rune panel. OnStart lists the player's learned skills for the current rebirth,
 * preselects the first one and shows the runes tied to it. The selected id passes through
 * TD.val["SkillRune_SelectedSkillId"], which is written here and by
 * UIBinderItemSkillSmall.SelectSkill and read by UpdateRunesLst. UpdateRune reacts to a successful
 * server result by showing a one-time tip for the rune stored in TD.obj.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public partial class UIBinderSkillRune : UIBinder
    {
        /// <summary>
        /// Reused on every UpdateRunesLst call instead of being rebuilt.
        /// </summary>
        List<Skill> runeskills = new List<Skill>();
        public UIBinderSkillRune( int uiPanelType, int instanceID ):base(uiPanelType, instanceID){ }

        public override void OnStart()
        {
            base.OnStart();

            onUpdateName( (int)Btn.Btn_Back, DataParserHelper.getMessage( 4314 ) );

            onUpdateTxt( (int)Txt.Txt_No_Skill, DataParserHelper.getMessage( 10047 ) );

            List<Skill> skills = new List<Skill>();
            foreach ( Skill skill in PlayerManager.Instance.player.SkillMgr.skillBag.GetSkillsByCurrentRebirth() )
            {
                // Normal attacks, unlearned (level 0) skills and ids up to 1000 are skipped; only
                // ids above 1000 are listed.
                if ( skill.SkillType == SkillType.NormalAttck ) continue;
                if ( skill.Level == 0 ) continue;
                if ( skill.Id > 1000 )
                {
                    skills.Add( skill );
                }
            }

            this.onUpdateLst<Skill>( (int)UIInfo.UIBinderItemSkillSmall_t, skills );
            onUpdateLstFocus.Invoke( (int)UIInfo.UIBinderItemSkillSmall_t, 0 );
            // With no skills listed, the selected id and the rune list keep whatever they held
            // before.
            if (skills.Count > 0)
            {
                TD.val["SkillRune_SelectedSkillId"] = skills[0].Id;
                UpdateRunesLst();
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
        }

        public void ClickLeftBtn()
        {
        }

        public void ClickRightBtn()
        {
        }

        /// <summary>
        /// Reads the selected id from TD.val, which throws if OnStart found no skills and no id was
        /// ever stored. It then shows that skill's name and lists every rune in the rune bag whose
        /// RelatedSkillId matches.
        /// </summary>
        public void UpdateRunesLst()
        {
            int skillid = (int)TD.val["SkillRune_SelectedSkillId"];
            if ( UIFeatureChara_Skill.GetSkillBySkillId( skillid ) != null )
            {
                onUpdateTxt( (int)Txt.Txt_SkillName, UIFeatureChara_Skill.GetSkillBySkillId( skillid ).name );
            }
            else
            {
                onUpdateTxt( (int)Txt.Txt_SkillName, string.Empty );
            }
            // Clearing the reused list drops the previous skill's runes before refilling.
            runeskills.Clear();
            foreach ( Skill skill in PlayerManager.Instance.player.SkillMgr.GetSkillBag( SkillCollectionType.SkillRuneBag ).Skills )
            {
                if ( skill.RelatedSkillId == skillid )
                {
                    runeskills.Add( skill );
                }
            }
            this.onUpdateLst<Skill>( (int)UIInfo.UIBinderItemSkillRune_t, runeskills );
        }

        public void UpdateRune( int errorcode )
        {
            if ( errorcode != 0 ) return;
            // The entry is removed after it is read, so the tip shows once per stored rune.
            if ( TD.obj.ContainsKey( "CharaSkill_UnLockRune_SkillRune" ) )
            {
                Skill runeskill = (Skill)TD.obj["CharaSkill_UnLockRune_SkillRune"];
                TD.obj.Remove( "CharaSkill_UnLockRune_SkillRune" );
                UIHudText_ValsChangeTip.instance.Show( runeskill.Name + DataParserHelper.getMessage( 4381 ), 400f );
            }
        }

    }
}
