/*
 * Shows one opponent card in the arena map and starts a PVP arena match against that opponent.
 * OnStart labels the button and hands the opponent id to child slot 1. DoChallenge checks the
 * remaining daily attempts, a pending-challenge marker in TD.obj and how many PVP skills are
 * equipped before it calls Challenge. Challenge writes that marker, works out which of the four
 * match slots holds the opponent, and switches the game mode.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfo_InMapArena : UIBinder
    {
        character_challenge_info challengeInfo;
        public UIBinderItemCharaInfo_InMapArena(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
            
        }

        string _Challenge { set { onUpdateTxt(2, value); } }

        public override void OnStart(object info)
        {
            base.OnStart(info);
			
			_Challenge = DataParserHelper.getMessage(4276);
			
			challengeInfo = info as character_challenge_info;
			// An id not in the character dictionary leaves the child view unfilled, although the
			// button text is already set.
			if(!DataStorage.Instance.dict_character_info.ContainsKey(challengeInfo.id))
			{
				return;
			}
			this.onUpdateSonItem<int>(1, challengeInfo.id);
        }

        public void DoChallenge()
        {
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			// The remaining daily arena uses plus condition value 443 must be above zero before
			// any challenge goes ahead.
			if(0 < UIFeatureSysCost.GetLeftCanUseTime(ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_ARENA) + DataGetHelper.GetConditionValue(443))
			{
				// This key is written by Challenge, so while it is present a second tap shows
				// message 4277 and sends nothing.
				if(TD.obj.ContainsKey("ArenaChallengeInfo_InArena"))
				{//发送过协议了
					AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
					UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4277), string.Empty, 400f);
					return;
				}
				int equipSkillCount = 0;
				SkillCollection skillBag = PlayerManager.Instance.player.SkillMgr.GetSkillBag(SkillCollectionType.PVPSkillBag);
				// The count uses the stored skill list: a skill counts only if it is learned
				// (level above 0) and placed in a PVP slot. The PVP bag is read only for its
				// SkillMax.
				foreach (skill_info skill_info in DataStorage.Instance.my_skill_info_arr)
                {
                    if (skill_info.skill_level > 0 && skill_info.pvp_slot_id > 0)
                    {
                        ++equipSkillCount;
                    }
                }
				
				if(equipSkillCount >= skillBag.SkillMax)
				{
					Challenge();
					
					AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
				}
				else
				{
					AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
					// With a PVP bag that is not full, Confirm jumps elsewhere (JumpTo 27, 1)
					// instead of fighting, and Cancel goes ahead with the challenge anyway.
					UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(10055), new System.Collections.Generic.Dictionary<UIEnum_CheckDlgBtnType, string>(){{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(10057)}, {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(10056)}}, (UIEnum_CheckDlgBtnType btn) =>
                    {
						if(btn == UIEnum_CheckDlgBtnType.Confirm)
						{
							UIFeatureCommon.JumpTo(27, 1);
						}
						else if(btn == UIEnum_CheckDlgBtnType.Cancel)
						{
							Challenge();
						}
                    });
				}
			}
			else
			{
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4278), 400f);
			}
        }
		
		public void Challenge()
		{
			// The marker is written before the slot lookup, so it is set even when no match slot
			// holds this opponent.
			TD.obj["ArenaChallengeInfo_InArena"] = challengeInfo;
            int index = 0;
            // The checks run in order and are not exclusive, so if one id sat in several match
            // fields, the highest slot number would win. For example, matching match_id_3 gives
            // index 3.
            if (DataStorage.Instance.my_character_challenge_info.match_id_1 == challengeInfo.id)
            {
                index = 1;
            }
            if (DataStorage.Instance.my_character_challenge_info.match_id_2 == challengeInfo.id)
            {
                index = 2;
            }
            if (DataStorage.Instance.my_character_challenge_info.match_id_3 == challengeInfo.id)
            {
                index = 3;
            }
            if (DataStorage.Instance.my_character_challenge_info.match_id_4 == challengeInfo.id)
            {
                index = 4;
            }
            // An opponent not in any of the four match fields starts no match.
            if (index == 0)
            {
                return;
            }
			
            // The slot number travels in the start string, for example "ArenaStart,3". The arena
            // panel is then closed and the main menu is told to jump with value 2.
            GameManager.Instance.SetNextGameMode(GameModeType.PVPArena, 400001, challengeInfo.id, "ArenaStart," + index.ToString());
            MusicManager.Instance.StopBGM();
            UIHub.instance.CloseUI(UIPanelType.Map_ArenaMain);
            UINotifyMgr.Broadcast<int>("u2u_jump-to-mainmenu", 2);
		}
    }
}
