/*
 * Shows one arena daily task: description, reward item and count, and a status of not reached,
 * claimable or claimed. The status comes from today's ladder score and the task's finished flag.
 * OnStart registers a "new" marker for the task and OnEnd removes it with the same key and
 * arguments.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderItemDailyAward : UIBinder
    {
        task_config task;
		string _NewKey = string.Empty;
        public UIBinderItemDailyAward(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
            
        }

        string _Des { set { onUpdateTxt(1, value); } }
        string _AwardIcon { set { onUpdateImg(2, value); } }
        int _AwardCount { set { onUpdateTxt(3, "" + value); } }
		string _NotReach { set { onUpdateTxt(4, value); } }
		
        public override void OnStart(object info)
        {
            base.OnStart(info);
			
			task = info as task_config;
            _Des = task.task_desc;
			//new-数据
			_NewKey = "39_" + task.id.ToString();
			UIFeatureNew.instance.Add(_NewKey, insID, 8, false);
			
			_NotReach = DataParserHelper.getMessage(4285);
			onUpdateName(5, DataParserHelper.getMessage(4255));
			onUpdateTxt(7, DataParserHelper.getMessage(4286));
			
            _AwardCount = task.item_num;
            _AwardIcon = UIFeatureCommon.GetItemIcon(task.item_id);

            UpdateTaskStatus();
        }

        public void UpdateTaskStatus()
        {
			// Reaching condition_num decides between the claim button (5) and the claimed mark
			// (6); falling below it shows only the not-reached text (4).
			if(DataStorage.Instance.my_character_daily_info.task_ladder_score >= task.condition_num)
			{
				onUpdateState(5, UIStateType.Show);
				//符合领奖条件
				if (UIFeatureArena.CheckTaskFinished(task.id))
				{
					onUpdateState(5, UIStateType.Hide);
					onUpdateState(6, UIStateType.Show);
				}
				else
				{
					onUpdateState(6, UIStateType.Hide);
					onUpdateState(5, UIStateType.Show);
				}
				onUpdateState(4, UIStateType.Hide);
			}
			else
			{
				onUpdateState(5, UIStateType.Hide);
				onUpdateState(4, UIStateType.Show);
				onUpdateState(6, UIStateType.Hide);
			}
        }

        public void GetAward()
        {
            // It only sends the claim request; the row's status changes when UpdateTaskStatus is
            // called again.
            Protocol_activity.CompleteTask(task.id, 8);
        }
		
		//===========================onEnd
		public override void OnEnd() 
		{ base.OnEnd();
			//new-数据
			UIFeatureNew.instance.Remove(_NewKey, insID, 8, false);
		}
    }
}
