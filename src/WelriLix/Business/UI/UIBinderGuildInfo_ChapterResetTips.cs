/*
 * Shows a chapter-reset notice whose text another panel leaves in TD.obj under "Guild_Reset_Desc",
 * with a confirm label. Closing or confirming calls UIFeatureGuild.ShowChapterResetDialog again
 * before closing this instance, the same call the copy chapter screen makes from Init.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderGuildInfo_ChapterResetTips : UIBinder
    {
        public UIBinderGuildInfo_ChapterResetTips(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        string _des { set { onUpdateTxt(1, value); } }
        string _comfirm { set { onUpdateTxt(2, value); } }

        public override void OnStart()
        {
            base.OnStart();
            // A missing or null description leaves text slot 1 as it was.
            if (TD.obj.ContainsKey("Guild_Reset_Desc") && TD.obj["Guild_Reset_Desc"] != null)
            {
                _des = (string)TD.obj["Guild_Reset_Desc"];
            }
            _comfirm = DataParserHelper.getMessage(4015);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            // Runs before CloseUI, so ShowChapterResetDialog is called while this panel is still
            // open.
            UIFeatureGuild.ShowChapterResetDialog();
            UIHub.instance.CloseUI(insID);
        }

        public void Comfirm()
        {
            // Confirm goes through OnBtnClose, so both buttons share the same close order.
            OnBtnClose();
        }
    }
}
