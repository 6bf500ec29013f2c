/*
 * Takes a skill id, looks up the matching Skill and passes that same object to both child slots 1
 * and 2. OnEnd clears the reference.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemSkill_InArenaShop : UIBinder
    {
        int skillid;
        Skill skill;
        public UIBinderItemSkill_InArenaShop(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
            
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
			
			// info must be a boxed int; any other type makes this cast throw.
			skillid = (int)info;
			skill = UIFeatureArena.GetSkillBySkillId(skillid);
			
			this.onUpdateSonItem<Skill>(1, skill);
			this.onUpdateSonItem<Skill>(2, skill);
        }
		
		//===========================onEnd
		public override void OnEnd() 
		{ base.OnEnd();
			skill = null;
		}
    }
}
