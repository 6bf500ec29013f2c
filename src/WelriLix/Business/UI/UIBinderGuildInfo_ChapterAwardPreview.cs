/*
 * Shows the reward list of the guild chapter task whose id another panel left in TD.val under
 * "Guild_Chapter_Award_Taskid", and claims it on request. OnStart merges the task's award string
 * with its single item reward and fills list slot 1. CompleteGuildTask sends the claim and
 * subscribes to "Server_CompleteTask", and a zero error code then closes the panel, while OnEnd
 * drops that subscription.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI
{
    public class UIBinderGuildInfo_ChapterAwardPreview : UIBinder
    {
        /// <summary>
        /// Set once on the first claim so repeated taps do not add a second listener.
        /// </summary>
        private bool awardListening;

        public UIBinderGuildInfo_ChapterAwardPreview(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(2, DataParserHelper.getMessage(4507));//奖励预览
            onUpdateTxt(3, DataParserHelper.getMessage(4912));
            if (TD.val.ContainsKey("Guild_Chapter_Award_Taskid"))
            {
                int taskid = (int)TD.val["Guild_Chapter_Award_Taskid"];

                if (PrototypeStorage.Instance.dict_task_config.ContainsKey(taskid))
                {
                    var config = PrototypeStorage.Instance.dict_task_config[taskid];
                    // The parsed award string is extended with item_id and item_num when both are
                    // positive; e.g. two parsed rewards plus item 300 × 2 gives three entries.
                    List<id_and_num> reward = DataParserHelper.getIdAndNumsFromString(config.award);
                    if (config.item_id > 0 && config.item_num > 0)
                    {
                        id_and_num itemAward = new id_and_num();
                        itemAward.id = config.item_id;
                        itemAward.num = config.item_num;
                        reward.Add(itemAward);
                    }

                    // An empty reward list leaves list slot 1 untouched.
                    if (reward.Count > 0)
                    {
                        onUpdateLst(1, reward);
                    }
                }
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        //开启
        public void CompleteGuildTask()
        {
            if (TD.val.ContainsKey("Guild_Chapter_Award_Taskid"))
            {
                int taskid = (int)TD.val["Guild_Chapter_Award_Taskid"];
                // Sends the claim; the panel stays open until the server reply reaches
                // onAwardChest.
                Protocol_activity.CompleteTask(taskid, 7);

                if (!awardListening)
                {
                    awardListening = true;
                    UINotifyMgr.Register<int>(onAwardChest, "Server_CompleteTask");
                }
            }
        }

        public void onAwardChest(int errorCode)
        {
            // Closing goes through OnBtnClose, so a successful claim closes the panel the same way
            // the close button does.
            if (errorCode == 0)
            {
                OnBtnClose();
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            if (awardListening)
            {
                UINotifyMgr.Remove<int>(onAwardChest);
            }
        }
    }
}
