/*
 * Drives a panel that browses automation tasks as a tree. The navigation path is kept as a stack
 * of task ids in the shared TD.obj dictionary under "AutomatedTest_TaskIdLine", where 0 stands for
 * the root level. OnStart seeds that stack with 0 or reuses an existing one, then UpdateList lists
 * root tasks or the children of the top id, with a path label. The close button pops one level,
 * and it closes the panel only at the root.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderAutomatedTestDict : UIBinder
    {
        List<automation_task_config> ret = new List<automation_task_config>();
        List<int> TaskidLine = new List<int>();

        public UIBinderAutomatedTestDict(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart()
        {
            base.OnStart();
            if (!TD.obj.ContainsKey("AutomatedTest_TaskIdLine"))
            {
                TaskidLine.Add(0);
                TD.obj["AutomatedTest_TaskIdLine"] = TaskidLine;
            }
            else
            {
                TaskidLine = (List<int>)TD.obj["AutomatedTest_TaskIdLine"];
            }
            UpdateList();
        }

        /// <summary>
        /// 点击查看子任务后刷新列表
        /// </summary>
        public void UpdateList()
        {
            if (TaskidLine.Count < 1)
            {
                return;
            }
            // Rereads the shared stack so that changes stored in TD.obj by other code are picked
            // up.
            TaskidLine = (List<int>)TD.obj["AutomatedTest_TaskIdLine"];
            int TaskId = TaskidLine[TaskidLine.Count - 1];
            if (TaskId == 0)
            {
                onUpdateTxt(2, DataParserHelper.getMessage(4314));
                onUpdateTxt(3, string.Empty);
                ret = AutomationManager.Instance.getRootTask();
            }
            else
            {
                onUpdateTxt(2, DataParserHelper.getMessage(4956));
                onUpdateTxt(3, AutomationManager.Instance.GetPathByTaskIdList(TaskidLine));
                ret = AutomationManager.Instance.getChildrenTask(TaskId);
            }
            onUpdateLst(1, ret);
        }
        //确认按钮的操作
        public override void OnBtnClose()
        {
            TaskidLine = (List<int>)TD.obj["AutomatedTest_TaskIdLine"];
            if (TaskidLine.Count < 1)
            {
                return;
            }
            int TaskId = TaskidLine[TaskidLine.Count - 1];
            if (TaskId == 0)
            {
                WelriLix.Module.UI.UIHub.instance.CloseUI(UIPanelType.AutomatedTestDict);
            }
            else
            {
                // For example, [0, 12, 30] becomes [0, 12], and the list then shows the children
                // of 12.
                TaskidLine.Remove(TaskId);
                TD.obj["AutomatedTest_TaskIdLine"] = TaskidLine;
                UpdateList();
            }
        }
    }
}
