/*
 * Fills the guild prayer help popup with fixed texts: five message entries go to slots 1 to 5 and
 * one caption goes to slot 6. Closing the popup asks UIHub to close this instance.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;

    public class UIBinderGuildPray_Help : UIBinder
    {
        /// <summary>构造方法</summary>
        public UIBinderGuildPray_Help(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------
        /// <summary>
        /// 祈祷帮助
        /// </summary>
        string _detail
        {
            set { onUpdateTxt(1, value); }
        }

        string _box1
        {
            set { onUpdateTxt(2, value); }
        }

        string _box2
        {
            set { onUpdateTxt(3, value); }
        }

        string _box3
        {
            set { onUpdateTxt(4, value); }
        }

        string _box4
        {
            set { onUpdateTxt(5, value); }
        }

        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        public override void OnStart()
        {
            base.OnStart();
            // Message ids 8001 to 8005 map in order onto text slots 1 to 5 through the _detail and
            // _box properties. Slot 6 is written directly with message 4932.
            _detail = DataParserHelper.getMessage(8001);
            _box1 = DataParserHelper.getMessage(8002);
            _box2 = DataParserHelper.getMessage(8003);
            _box3 = DataParserHelper.getMessage(8004);
            _box4 = DataParserHelper.getMessage(8005);
            onUpdateTxt(6, DataParserHelper.getMessage(4932));
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            Module.UI.UIHub.instance.CloseUI(insID);
        }


        #endregion
    }
}
