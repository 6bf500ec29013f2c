/*
 * Fills one arena reward row from a ladder_award_config: icon and description, a rank badge chosen
 * by the row's list position, and up to two item rewards parsed from the award string. Every badge
 * and reward slot is hidden first, and then only the ones that apply are shown, so a reused row
 * keeps nothing from its last entry.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderItemArenaAward : UIBinder
    {
        ladder_award_config award;
        public UIBinderItemArenaAward(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
            
        }

        /// <summary>
        /// Each setter pushes its value straight into the numbered slot of the bound view; nothing
        /// is stored on the binder.
        /// </summary>
        string _Icon { set { onUpdateImg(1, value); }}
        string _Des { set { onUpdateTxt(2, value); } }
        string _AwardIcon1 { set { onUpdateImg(3, value); } }
        int _AwardCount1 { set { onUpdateTxt(4, "" + value); } }
		int _AwardCount2 { set { onUpdateTxt(6, "" + value); } }
		string _AwardIcon2 { set { onUpdateImg(5, value); } }
		
        public override void OnStart(object info)
        {
            base.OnStart(info);
            award = info as ladder_award_config;
            
            _Icon = award.icon;
            _Des = award.description;
            
            // The award string is a run of "(id,count)" pairs joined by commas. For example,
            // "(101,5),(102,3)" splits on ')' into "(101,5", ",(102,3" and a trailing empty piece.
            string[] awards = award.award.Split(')');
            //components
			onUpdateState(7, UIStateType.Hide);
			onUpdateState(8, UIStateType.Hide);
			onUpdateState(9, UIStateType.Hide);
			onUpdateState(10, UIStateType.Hide);
			onUpdateState(11, UIStateType.Hide);
			
			// Position 0 to 2 shows badge 11, and positions in [8,9), [9,10), [10,11) and [11,12)
			// show badges 7 to 10. Any other position, such as 3 to 7, shows no badge.
			if(curIdxInList <= 2)
			{
				onUpdateState(11, UIStateType.Show);
			}
			else if(curIdxInList >= 8 && curIdxInList < 9)
			{
				onUpdateState(7, UIStateType.Show);
			}
			else if(curIdxInList >= 9 && curIdxInList < 10)
			{
				onUpdateState(8, UIStateType.Show);
			}
			else if(curIdxInList >= 10 && curIdxInList < 11)
			{
				onUpdateState(9, UIStateType.Show);
			}
			else if(curIdxInList >= 11 && curIdxInList < 12)
			{
				onUpdateState(10, UIStateType.Show);
			}
			//show award
			onUpdateState(3, UIStateType.Hide);
			onUpdateState(5, UIStateType.Hide);
			onUpdateState(4, UIStateType.Hide);
			onUpdateState(6, UIStateType.Hide);
			for(int i = 0; i < awards.Length; ++i)
			{
				// Stripping ",(" and then "(" turns both "(101,5" and ",(102,3" into plain
				// "id,count" text; the trailing empty piece gives a one-element split and is
				// skipped.
				awards[i] = awards[i].Replace(",(", string.Empty);
				awards[i] = awards[i].Replace("(", string.Empty);
				string[] str = awards[i].Split(',');
				if(2 == str.Length)
				{
					// Only the first two pairs are shown; a third or later pair is parsed but
					// never displayed. int.Parse throws on a non-numeric id or count.
					if(0 == i)//第一个奖励
					{
						onUpdateState(3, UIStateType.Show);
						onUpdateState(4, UIStateType.Show);
						onUpdateImg(3, UIFeatureCommon.GetItemIcon(int.Parse(str[0])));
						onUpdateTxt(4, int.Parse(str[1]).ToString());
					}
					if(1 == i)//第2个奖励
					{
						onUpdateState(5, UIStateType.Show);
						onUpdateState(6, UIStateType.Show);
						onUpdateImg(5, UIFeatureCommon.GetItemIcon(int.Parse(str[0])));
						onUpdateTxt(6, int.Parse(str[1]).ToString());
					}
				}
			}
        }
    }
}
