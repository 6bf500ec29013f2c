/*
 * Shows one skill entry in the arena shop, with icon, level, name, an owned-runes count and a
 * child list of that skill's rune offers. The skill is passed in as a Skill, and its id is kept so
 * the count can be rebuilt later. onShowSkill stores the skill in TD.obj before opening the detail
 * panel, and OnEnd drops the reference.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using System.Collections.Generic;
using GameSystem.SkillSystem;
using System;

namespace WelriLix.Business.UI
{
    public class UIBinderItemSkillInfo_InArenaShop : UIBinder
    {
        Skill skill;
        int skillid;
        public UIBinderItemSkillInfo_InArenaShop(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
            
        }

        string _Icon { set { onUpdateImg(2, value); } }
        int _Level { set { onUpdateTxt(3, DataParserHelper.getMessage(4227) + value.ToString()); } }
        string _Name { set { onUpdateTxt(4, value); } }
        string Own { set { onUpdateTxt(5, value); } }
        
        public override void OnStart(object info)
        {
            base.OnStart(info);
			
            skill = info as Skill;
            skillid = skill.Id;

            _Icon = skill.IconName;
            _Level = skill.Level;
            _Name = skill.Name;
            // An unlearned skill (level 0) is shown as level 1, with the tag in slot 6 showing
            // message 4461.
            if( skill.Level == 0 )
            {
                _Level = 1;
                onUpdateState_ShowOrHide(6, true);
                onUpdateTxt(6, DataParserHelper.getMessage(4461));
            }
            else
            {
                onUpdateState_ShowOrHide(6, false);
            }
            List<ladder_shop_config> runeShops = UIFeatureArena.GetSkillRuneInShop(skillid);
            int ownedRuneCount = UIFeatureArena.GetRuneOwnedCount(skillid);
            string message = DataParserHelper.getMessage(4462);
            // For example, 2 owned runes out of 5 shop offers turns "%str%" into "2/5".
            message = message.Replace("%str%", ownedRuneCount.ToString() + "/" + runeShops.Count.ToString());
            Own = message;
            this.onUpdateLst<ladder_shop_config>(1, runeShops);
        }

        /// <summary>
        /// The skill is stored in TD.obj before the panel loads, under the key the panel is given.
        /// </summary>
        public void onShowSkill()
        {
            //show
            WelriLix.Module.Data.TD.obj["ShowSkillInfo_InArenaShop"] = skill;
            WelriLix.Module.UI.UIHub.instance.LoadUI(UIPanelType.ShowSkillInfo, null);
        }

        /// <summary>
        /// Only the count text is rebuilt; the rune list bound in OnStart is not rebound. A nonzero
        /// error code changes nothing.
        /// </summary>
        public void UpdateOwnedStatus(int errorCode)
        {
            if( errorCode != 0 )
            {
                return;
            }
            List<ladder_shop_config> runeShops = UIFeatureArena.GetSkillRuneInShop(skillid);
            int ownedRuneCount = UIFeatureArena.GetRuneOwnedCount(skillid);
            string message = DataParserHelper.getMessage(4462);
            message = message.Replace("%str%", ownedRuneCount.ToString() + "/" + runeShops.Count.ToString());
            Own = message;
        }
		
		//===========================onEnd
		public override void OnEnd() 
		{ base.OnEnd();
			skill = null;
		}
    }
}
