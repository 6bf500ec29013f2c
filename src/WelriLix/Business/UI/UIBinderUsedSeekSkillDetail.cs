/*
 * Shows the active skills handed over under "PetAdventureActiveSkill_InHuntingMain". OnStart takes
 * and removes the dictionary, shows state 2 when it is empty, and copies each key with its list
 * into pairs for list 1.
 */
using System.Collections.Generic;

using UnityEngine;

using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
public class UIBinderUsedSeekSkillDetail : UIBinder
{
	private Dictionary<int,List<int>> activeSkills;
	private List<Pair<int,List<int>>> PetAndSkillList=new List<Pair<int, List<int>>>();
    public UIBinderUsedSeekSkillDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
    {
    }
 
	public override void OnStart()
	{
		base.OnStart();
		onUpdateTxt(3,DataParserHelper.getMessage(4525));
		// Without the entry, nothing is filled and state 2 is left unchanged.
		if (TD.obj.ContainsKey("PetAdventureActiveSkill_InHuntingMain"))
		{
		    activeSkills = (Dictionary<int,List<int>>) TD.obj["PetAdventureActiveSkill_InHuntingMain"];
			TD.obj.Remove("PetAdventureActiveSkill_InHuntingMain");

            onUpdateState_ShowOrHide(2, activeSkills.Count == 0);

			// Cleared before copying so that a repeated OnStart doesn't add duplicate rows.
			PetAndSkillList.Clear();
			foreach (var skillPair in  activeSkills)
			{
			    Pair<int, List<int>> Info=new Pair<int, List<int>>(skillPair.Key,skillPair.Value);
				PetAndSkillList.Add(Info);
			}

			onUpdateLst(1, PetAndSkillList);

		}
	}
	
	
	public override void OnBtnClose()
	{
		base.OnBtnClose();
		UIHub.instance.CloseUI(insID);
	}
	
}
}
