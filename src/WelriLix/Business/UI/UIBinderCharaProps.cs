/*
 * Opens the character properties sub-item for the id left in TD.val under
 * "UserProDetail_InCharaInfo", removing the key after use. When no id was left, it falls back to
 * the local player's PlayerUID. The social card's ToDetailPro stores that key before loading this
 * panel.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderCharaProps : UIBinder
    {
        public UIBinderCharaProps(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        private string _panelTitle { set { onUpdateTxt(UITextType.Label_Title, value); } }
        public override void OnStart()
        {
            base.OnStart();
            _panelTitle = DataParserHelper.getMessage(4745);

            if ((TD.val.ContainsKey("UserProDetail_InCharaInfo")))
            {
                onUpdateSonItem(UIItemType.UIItemType_CharaPropsPro, (int)TD.val["UserProDetail_InCharaInfo"]);
                TD.val.Remove("UserProDetail_InCharaInfo");
            }
            else
                onUpdateSonItem(UIItemType.UIItemType_CharaPropsPro, PlayerManager.Instance.PlayerUID);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
