/*
 * Drives a panel whose OnStart reads an integer from the shared TD.val store under
 * "chara-equip-curcheckid". Its OnEnd removes that key, so the value has to be stored again before
 * each opening. The close button asks UIHub to close this instance by its insID.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderCharaEquipMain : UIBinder
    {
        public UIBinderCharaEquipMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        private string _icon { set { onUpdateImg(UIImageType.Image_Icon, value); } }
        private string _name { set { onUpdateTxt(UITextType.Label_Name, value); } }
        public override void OnStart()
        {
            base.OnStart();
            int curIdx = (int)TD.val["chara-equip-curcheckid"];

        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            TD.val.Remove("chara-equip-curcheckid");
        }
    }

}
