/*
 * Performs Click commands by locating UI buttons and invoking OnAction on the first one that is
 * active and enabled. With one argument the button is looked up by name with no panel; with two or
 * three, the arguments name a panel, a button and a list index. getButtonsByName resolves the
 * panel type and an event id from the event names that UIHandler exposes through reflection. It
 * then collects matching buttons from the panel's holders, or matches them by GameObject name when
 * no event id is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

public class AutomationCommandUIClick
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;

        failed = ExecuteString(command.command_string);

        if (failed)
        {
            CommandDone();
        }

        return failed;
    }

    public static bool ExecuteString(string str)
    {
        bool failed = false;
        string command_name = AutomationCommandHelper.parseCommandBody(str);
        var command_args = AutomationCommandHelper.parseCommandArgs(str);

        // A placeholder can put text with spaces into the parsed name, for example a stored "Click
        // Main,Ok". The name is then parsed again as a whole command.
        if (command_name.Contains(" "))
        {
            var temp_command_str = command_name;
            command_name = AutomationCommandHelper.parseCommandBody(temp_command_str);
            command_args = AutomationCommandHelper.parseCommandArgs(temp_command_str);
        }

        if (command_name == "Click")
        {
            //点击默认窗口
            if (command_args.Count == 1)
            {
                var targetEvtUIObjs = getButtonsByName(string.Empty, command_args[0]);
                foreach (var targetEvtUIObj in targetEvtUIObjs)
                {
                    if (targetEvtUIObj.isActiveAndEnabled)
                    {
                        failed = true;
                        targetEvtUIObj.OnAction();
                        // At most one button is clicked per command.
                        break;
                    }
                }
            }

            //点击指定窗口
            if (command_args.Count >= 2)
            {
                string ui_name = command_args[0];
                string evt_name = command_args[1];
                int target_idx = -1;
                if (command_args.Count >= 3)
                {
                    // An unparseable index becomes 0; only -999 turns off the holder index filter.
                    int.TryParse(command_args[2], out target_idx);
                }
                
                var targetEvtUIObjs = getButtonsByName(ui_name, evt_name, target_idx);
                foreach (var targetEvtUIObj in targetEvtUIObjs)
                {
                    if (targetEvtUIObj.isActiveAndEnabled)
                    {
                        failed = true;
                        targetEvtUIObj.OnAction();
                        break;
                    }
                }
            }
        }

        return failed;
    }

    public static List<UIButton> getButtonsByName(string panelName, string btnName, int index = -1)
    {
        List<UIButton> results = new List<UIButton>();
        int numPanelName = -1;
        int numBtnName = -1;
        int target_index = index;

        UIPanelType panelTypeID = UIPanelType.None;
        // A numeric panel name is cast straight to UIPanelType; any other name is looked up
        // through UILinker.
        if (int.TryParse(panelName, out numPanelName))
        {
            panelTypeID = (UIPanelType) (numPanelName);
        }
        else
        {
            panelTypeID = WelriLix.Module.UI.UILinker.instance.GetPanelTypeByName(panelName);
        }

        List<string> curEvtsNameList = GetEventsNameList(panelTypeID);

        int evtID = -1;

        if (int.TryParse(btnName, out numBtnName))
        {
            evtID = numBtnName;
        }
        else
        {
            // A numeric button name is used directly as the event id. Otherwise the id is the
            // name's position in the panel's event name list, or -1 when the name is absent.
            evtID = curEvtsNameList.IndexOf(btnName);
        }

        if (evtID >= 0)
        {
            List<UIHolder> list = UIHub.instance.GetHolders(panelTypeID);

            foreach (UIHolder holder in list)
            {
                if (target_index != -999)
                {
                    if (holder.curIdxInList != target_index)
                    {
                        continue;
                    }
                }

                GameObject evtObj = holder.GetEvt(evtID);
                if (evtObj != null)
                {
                    // GetComponent gives null when the event object has no UIButton, and that null
                    // is still added to the list.
                    results.Add(evtObj.GetComponent<UIButton>());
                }
            }
        }
        else
        {
            List<UIHolder> list = UIHub.instance.GetHolders(panelTypeID);

            foreach (UIHolder holder in list)
            {
                if (target_index != -999)
                {
                    if (holder.curIdxInList != target_index)
                    {
                        continue;
                    }
                }

                // The holder argument converts to true through Unity's Object-to-bool conversion,
                // so inactive buttons are collected as well; ExecuteString skips them through
                // isActiveAndEnabled.
                UIButton[] buttons = holder.GetComponentsInChildren<UIButton>(holder);

                foreach (UIButton button in buttons)
                {
                    if (button.gameObject.name == btnName)
                    {
                        results.Add(button);
                    }
                }
            }
        }

        // With no panel, an object of that name anywhere in the scene is also added when it
        // has a UIButton.
        if (panelName == string.Empty)
        {
            // GameObject.Find returns only active objects, and this match is added after any
            // holder matches.
            GameObject go = GameObject.Find(btnName);
            if (go)
            {
                UIButton button = go.GetComponent<UIButton>();
                if (button != null)
                {
                    results.Add(button);
                }
            }
        }

        return results;
    }

    static bool isNumberic(string message, out int result)
    {
        // Only all-digit text matches, so a sign or a space leaves result at -1 and returns false.
        // Digits beyond int range make int.Parse throw.
        Regex rex = new Regex(@"^\d+$");
        result = -1;
        if (rex.IsMatch(message))
        {
            result = int.Parse(message);
            return true;
        }
        else
            return false;
    }

    static List<string> GetEventsNameList(WelriLix.Business.UI.UIPanelType panelTypeID)
    {
        var type = typeof(WelriLix.Business.UI.UIHandler);
        List<string> evt_names = new List<string>();
        foreach (MethodInfo mi in type.GetMethods())
        {
            foreach (EvtsAtt4UIInspector atts in mi.GetCustomAttributes(typeof(EvtsAtt4UIInspector), false))
            {
                // When several methods carry the attribute for this panel, the last one found
                // supplies the names. With none, the list stays empty and every name lookup gives
                // -1.
                if (panelTypeID == atts.uiPanelType)
                {
                    if (mi != null)
                    {
                        // The method is invoked on UIHandler.instance with no arguments, and its
                        // result is read as a list of strings.
                        evt_names = mi.Invoke(UIHandler.instance, null) as List<string>;
                    }
                }
            }
        }

        return evt_names;
    }

    private static void CommandDone()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.SUCCESS,
            string.Empty);
    }

    private static void CommandFailed()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.ERROR, string.Empty);
    }
}
