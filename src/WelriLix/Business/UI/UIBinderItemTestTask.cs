/*
 * Builds one entry in the task dictionary list from an automation_task_config. Catalog entries
 * (is_catalog 1) show the open button; other entries show the fold button with the command count
 * appended to the name. Clicking a catalog adds its id to the id path stored under
 * "AutomatedTest_TaskIdLine" and broadcasts "UpdateAutomatedTaskList". Clicking a task turns that
 * path into a display path, sets the task on AutomationManager, broadcasts "AutomationUpdate" and
 * closes the dictionary.
 */
using System.Collections.Generic;

using WelriLix.Module.Data;
using WelriLix.Module.UI;


namespace WelriLix.Business.UI
{
    public class UIBinderItemTestTask : UIBinder
    {
        private enum EUIComponentType
        {
            BtnFoldTask = 1,
            BtnOpenTask = 2,
            BtnFoldTaskText = 3,
        }

        private automation_task_config task = new automation_task_config();
        public UIBinderItemTestTask(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        { }

        public override void OnStart(object info)
        {
            base.OnStart(info);

            // The 'as' cast gives null for any other info type, and the is_catalog read below then
            // throws NullReferenceException.
            task = info as automation_task_config;

            if(task.is_catalog == 1)
            {
                onUpdateTxt((int)EUIComponentType.BtnFoldTaskText, task.name);
                onUpdateState((int)EUIComponentType.BtnFoldTask, UIStateType.Hide);
                onUpdateState((int)EUIComponentType.BtnOpenTask, UIStateType.Show);
            }
            else
            {
                // The count is concatenated directly after the name with no separator.
                onUpdateTxt((int)EUIComponentType.BtnFoldTaskText, task.name + AutomationManager.Instance.getCommandCount(task));
                onUpdateState((int)EUIComponentType.BtnFoldTask, UIStateType.Show);
                onUpdateState((int)EUIComponentType.BtnOpenTask, UIStateType.Hide);
            }
        }

        public void OnClickTask()
        {
            if (task.is_catalog == 1)
            {
                // The key must already hold a List<int>. The list is changed in place, so the
                // store again below writes back the same reference.
                List<int> idlist = (List<int>)TD.obj["AutomatedTest_TaskIdLine"];
                idlist.Add(task.id);
                TD.obj["AutomatedTest_TaskIdLine"] = idlist;
                UINotifyMgr.Broadcast("UpdateAutomatedTaskList");
            }
            else
            {
                List<int> idlist = (List<int>)TD.obj["AutomatedTest_TaskIdLine"];
                // The id list holds only the catalogs opened so far; the chosen task's own id is
                // not added before the path lookup.
                AutomationManager.Instance.setTask(task, AutomationManager.Instance.GetPathByTaskIdList(idlist));
                UINotifyMgr.Broadcast("AutomationUpdate");
                UIHub.instance.CloseUI(UIPanelType.AutomatedTestDict);

            }

        }
    }
}
