/*
 * Search result panel that binds one guild to child item 2. It reads the result entries stored
 * under key 3, keeps the guild_id of the last entry and looks that guild up in dict_guild_info.
 * Without a key 3 entry it logs an error and binds an empty guild_info.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderGuildInfo_SearchResult : UIBinder
    {
        private string _title { set { onUpdateTxt(1, value); } }
        public UIBinderGuildInfo_SearchResult(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
            guild_info bind = new guild_info();
            // If the list under key 3 is empty, id stays 0 and the lookup below uses 0.
            int id = 0;
            if (DataStorage.Instance.dict_guild_result_info_arr.ContainsKey(3))
            {
                foreach (guild_result_info item in DataStorage.Instance.dict_guild_result_info_arr[3])
                {
                    // Each pass overwrites id, so only the last entry's guild_id is used.
                    id = item.guild_id;
                }
                bind = DataStorage.Instance.dict_guild_info[id];
            }
            else
            {
                Debug.LogError("Add Message Box here");
            }
            onUpdateSonItem(2, bind);
        }


        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
