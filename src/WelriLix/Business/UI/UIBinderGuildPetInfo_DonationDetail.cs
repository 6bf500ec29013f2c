/*
 * Shows the detail popup for the player's own donation request: piece icon and name, progress as a
 * bar and as current/max text, and a log of who donated how much. The request is read from
 * Module.Data.TD.obj under ForMy_DonationDetail, which UIBinderItemGuildPetDonation writes when it
 * shows the player's own request.
 */
namespace WelriLix.Business.UI
{
    using System.Collections.Generic;
    using Util;
    using WelriLix.Module.UI;
    using GameSystem.ItemSystem;

    public class UIBinderGuildPetInfo_DonationDetail : UIBinder
    {
        int _progress;

        int _maxprogress;

        guild_request_info request;

        /// <summary>构造方法</summary>
        public UIBinderGuildPetInfo_DonationDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------
        /// <summary>
        /// 宠物介绍
        /// </summary>
        string _pet_name
        {
            set { onUpdateTxt(2, value); }
        }

        /// <summary>
        /// Setting Progress pushes the value together with _maxprogress, so _maxprogress must be
        /// assigned first or the bar uses a stale maximum.
        /// </summary>
        int Progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                onUpdateProgress(3, _progress, _maxprogress);
            }
        }

        string _percentage
        {
            set { onUpdateTxt(4, value); }
        }

        /// <summary>
        /// 捐赠日志
        /// </summary>
        string _donationStr
        {
            set { onUpdateTxt(5, value); }
        }

        List<Pair<string, string>> _donationLog
        {
            set { this.onUpdateLst(6, value); }
        }


        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        /// <summary>
        /// 初始化  丰富赋值
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(7, DataParserHelper.getMessage(4924));
            onUpdateTxt(8, DataParserHelper.getMessage(4926));

            if (Module.Data.TD.obj.ContainsKey("ForMy_DonationDetail"))
            {
                request = Module.Data.TD.obj["ForMy_DonationDetail"] as guild_request_info;
                Item item = GameSystem.ItemSystem.ItemManager.Instance.CreateItem(request.pet_piece_id);
                onUpdateSonItem(1, item);
                _pet_name = item.Name;
                // The order matters here: max is set before Progress. For example, current 3 and
                // max 10 give a bar at 3 of 10 and the text 3/10.
                _maxprogress = request.max;
                Progress = request.current;
                _percentage = Progress + "/" + _maxprogress;
            }

            List<guild_donate_info> guildDonateInfo = DataStorage.Instance.my_guild_donate_info_arr;
            List<Util.Pair<string, string>> donationLogs = new List<Util.Pair<string, string>>();
            // Each donate record whose request_id matches the request loaded above adds one row:
            // the member's name and a prefixed donated count. Records for other requests are
            // ignored.
            for (int i = 0; i < guildDonateInfo.Count; i++)
            {
                if (guildDonateInfo[i].request_id == request.id)
                {
                    guild_member_info info = UIFeatureGuild.GetGuildMember(guildDonateInfo[i].character_id);
                    donationLogs.Add(new Pair<string, string>(info.name,  DataParserHelper.getMessage(4357) + guildDonateInfo[i].num));
                }
            }

            // With no matching records the list slot is never set, so it keeps whatever it held
            // before.
            if (donationLogs.Count > 0)
                _donationLog = donationLogs;
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            Module.UI.UIHub.instance.CloseUI(insID);
        }
        #endregion
    }
}
