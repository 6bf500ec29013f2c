/*
 * One selectable row in the donation picker. OnStart takes a guild_donate_config and shows its
 * item icon, its name and the player's piece count. Select records the config id under
 * PieceId_GuildPetApplySelect, where the picker's Confirm reads it.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;
    using GameSystem.ItemSystem;

    public class UIBinderGuildPetInfo_ItemApplySelect : UIBinder
    {
        guild_donate_config config;

        public UIBinderGuildPetInfo_ItemApplySelect(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------
        /// <summary>
        /// 宠物名字
        /// </summary>
        string _name
        {
            set { onUpdateTxt(2, value); }
        }

        string _num
        {
            set { onUpdateTxt(3, value); }
        }

        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        public override void OnStart(object info)
        {
            base.OnStart(info);
            config = info as guild_donate_config;

            Item item = GameSystem.ItemSystem.ItemManager.Instance.CreateItem(config.id);
            onUpdateSonItem(1, item);
            _name = item.Name;
            _num = DataParserHelper.getMessage(4923) + Business.UI.UIFeaturePet.GetPetPieceCount(config.id);
        }

        public void Select(bool isSelect) {
            // The isSelect flag is not read, so any call overwrites the stored id with this row's
            // id, and the last row called wins.
            Module.Data.TD.val["PieceId_GuildPetApplySelect"] = config.id;
        }
        #endregion
    }
}
