/*
 * Fills the select-index dialog from the string list stored under "SelectRangeDialog_Lst". The
 * title is the current command's input description. Up to five options go to the SelectIndexButton
 * component, and any beyond the fifth go to SelectIndexList, which is shown only when such extra
 * options exist.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using WelriLix.Module.Data;
using WelriLix.Module.UI;


namespace WelriLix.Business.UI
{
    public class UIBinderSelectIndexDialog : UIBinder
    {
        private enum EUIComponentType
        {
            SelectIndexTitleTxt = 1,
            SelectIndexButton = 2,
            SelectIndexList = 3,
        }

        List<string> str = new List<string>();

        public UIBinderSelectIndexDialog(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            // Without the key, only base.OnStart runs, so the title and both option components
            // keep whatever they held before.
            if(TD.obj.ContainsKey("SelectRangeDialog_Lst") == false)
            {
                return;
            }

            str = (List<string>)TD.obj["SelectRangeDialog_Lst"];
            string tips = AutomationManager.Instance.getCommandInputDesc();
            onUpdateTxt((int)EUIComponentType.SelectIndexTitleTxt, tips);

            List<string> listOne = new List<string>();
            List<string> listTwo = new List<string>();
            //split to array
            if (str.Count > 5)
            {
                // For example, with eight options, indices 0 to 4 go to the button component and
                // indices 5 to 7 go to the list below.
                for (int i = 0; i < 5 && i < str.Count; i++)
                {
                    listOne.Add(str[i]);
                }
                
                onUpdateLst((int)EUIComponentType.SelectIndexButton, listOne);

                for(int i = 5; i < str.Count; i++)
                {
                    listTwo.Add(str[i]);
                }

                onUpdateLst((int)EUIComponentType.SelectIndexList, listTwo);
                onUpdateState((int)EUIComponentType.SelectIndexList, UIStateType.Show);

            }
            else
            {
                // With five or fewer options, including none, the whole list goes to the button
                // component and the extra list is hidden.
                onUpdateLst((int)EUIComponentType.SelectIndexButton, str);
                onUpdateState((int)EUIComponentType.SelectIndexList, UIStateType.Hide);
            }
        }

    }
}
