/*
 * Renders one selectable guild icon from a dress_config: it builds an item from the config id and
 * shows its icon. The icon that matches the guild's current icon is marked in slot 2 and also
 * written to TD.obj["UI_Guild_ChangeNewIcon"], which ConfirmSelect overwrites with this row's
 * icon.
 */
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCommonItem_GuildAvatar : UIBinder
    {
        public UIBinderItemCommonItem_GuildAvatar(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        string _guildIcon { set { onUpdateImg(1, value); } }

        Item item;
        public override void OnStart(object info)
        {
            base.OnStart(info);
            //头像
            var config = info as dress_config;
            item = ItemManager.Instance.CreateItem(config.id);
            _guildIcon = item.IconName;

            // Preselects the current guild icon, so the shared choice starts as that icon before
            // the user picks.
            if (DataStorage.Instance.my_guild_info.icon == item.IconName)
            {
                //选中
                TD.obj["UI_Guild_ChangeNewIcon"] = item.IconName;
                onUpdateState(2, UIStateType.Show);
            }
        }

        //选择
        public void ConfirmSelect()
        {
            // Only records the choice in shared state; nothing is sent from here.
            TD.obj["UI_Guild_ChangeNewIcon"] = item.IconName;
        }
    }
}
