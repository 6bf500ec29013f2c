/*
 * Fills the rule panel by checking three flags in TD.val in a fixed order: friendship, star array,
 * then arena. The first flag present is removed, and it sets the title image in widget 1 and the
 * rule text in widget 2.
 */
using WelriLix.Module.UI;
using UnityEngine;
using TD = WelriLix.Module.Data.TD;

namespace WelriLix.Business.UI
{
    public class UIBinderRule:UIBinder
    {
        public UIBinderRule(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        public override void OnStart()
        {         
            base.OnStart();                    
            // Only one flag is consumed per call, so if two were set, the later one stays in
            // TD.val until the next call. With none set, the panel keeps its default content.
            if (TD.val.ContainsKey("FriendShipStrengthDes_FriendMain"))
            {
                TD.val.Remove("FriendShipStrengthDes_FriendMain");
                onUpdateImg(1,"Font_title_bar_YQQH");
                onUpdateTxt(2, DataParserHelper.getMessage(4138));
            }
            else if (TD.val.ContainsKey("StarArrayRule_StarArray"))
            { 
                TD.val.Remove("StarArrayRule_StarArray");    
                onUpdateImg(1,"Font_title_bar_XZGZSM");    
                onUpdateTxt(2, DataParserHelper.getMessage(8010));
               
            }
            else if (TD.val.ContainsKey("ArenaRule_ArenaMain"))
            { 
                TD.val.Remove("ArenaRule_ArenaMain");
                onUpdateImg(1,"Font_title_bar_JJCSM");
                onUpdateTxt(2, DataParserHelper.getMessage(9005));
              
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
