/*
 * Renders one skill in the rune panel's skill list. OnStart registers an "11_" plus skill id badge
 * and passes the skill to the info child, and OnEnd removes that badge. SelectSkill stores the id
 * under SkillRune_SelectedSkillId, which UIBinderSkillRune.UpdateRunesLst reads, and broadcasts a
 * selection notice.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public partial class UIBinderItemSkillSmall : UIBinder
    {
        private Skill _Skill = null;
        private string RuneSkillNewKey = string.Empty;
        public UIBinderItemSkillSmall( int uiPanelType, int instanceID ):base(uiPanelType, instanceID){}

        public override void OnStart( object info )
        {
            base.OnStart( info );
            // info must be a Skill; otherwise _skill is null and the next line throws.
            _Skill = info as Skill;
            RuneSkillNewKey = "11_" + _Skill.Id.ToString();
            UIFeatureNew.instance.Add( RuneSkillNewKey, insID, (int)Img.Img_New , false );
            this.onUpdateSonItem<Skill>( (int)UIInfo.UIBinderItemSkillInfo, _Skill );
        }

        public void SelectSkill()
        {
            TD.val["SkillRune_SelectedSkillId"] = _Skill.Id;
            UINotifyMgr.Broadcast( "UI_SelectSkill_SkillRune" );
        }

        public override void OnEnd()
        {
            _Skill = null;
            base.OnEnd();
            UIFeatureNew.instance.Remove( RuneSkillNewKey, insID, (int)Img.Img_New , false );
        }

    }
}
