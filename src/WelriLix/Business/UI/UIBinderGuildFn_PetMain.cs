/*
 * Drives the guild pet-donation main panel. OnStart writes the fixed captions, empties the shared
 * request list in DataStorage and asks the server for a fresh one with GuildDonateGetList. Init
 * then reads that list, moves the current character's own request into its own item slot and binds
 * the remaining requests as the list. OnEnd sends a read notice for tip 54 only while that tip
 * still has a value above zero.
 */
namespace WelriLix.Business.UI
{
    using System.Collections.Generic;
    using Util;
    using WelriLix.Module.UI;

    public class UIBinderGuildFn_PetMain : UIBinder
    {
        /// <summary>构造方法</summary>
        public UIBinderGuildFn_PetMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------

        /// <summary>
        /// 已经处理好的申请
        /// </summary>
        string _donationNum
        {
            set { this.onUpdateTxt(5, value);  }
        }

        /// <summary>
        /// 请求列表
        /// </summary>
        List<guild_request_info> _petApplylist
        {
            set { this.onUpdateLst(4, value); }
        }
        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        /// <summary>
        /// 初始化  丰富赋值
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            //static--标题
            onUpdateTxt(9, DataParserHelper.getMessage(4918));
            onUpdateTxt(10, DataParserHelper.getMessage(4919));
            onUpdateTxt(11, DataParserHelper.getMessage(4921));           
            
            onUpdateTxt(2, DataParserHelper.getMessage(4920));
            //按钮
            onUpdateName(7, DataParserHelper.getMessage(4314));
            onUpdateName(8, DataParserHelper.getMessage(4922));

            // Because the list is cleared here, Init sees an empty list and shows the empty-state
            // slot 2 until something refills it with the new server data.
            DataStorage.Instance.my_guild_request_info_arr.Clear();

            Protocol_guild.GuildDonateGetList();
        }
        
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            Module.UI.UIHub.instance.CloseUI(insID);
        }

        public void Init() {

            // requestList is a reference to the shared DataStorage list. The Remove below changes
            // what every other reader sees, and a repeat call would no longer find the own
            // request.
            List<guild_request_info> requestList = DataStorage.Instance.my_guild_request_info_arr;

            character_info  my = DataStorage.Instance.my_character_info;

            guild_request_info request = requestList.Find(i => i.character_id == my.id);

            // Both slots are hidden first so that at most one outcome is shown. Slot 6 appears
            // only for an own request that has not run out, and slot 1 only when there is no own
            // request.
            onUpdateState(6, UIStateType.Hide);
            onUpdateState(1, UIStateType.Hide);

            if (request != null)
            {
                requestList.Remove(request);
                onUpdateSonItem(3, request);
                if (UIFeatureGuild.CheckTargetIsOverTime(request.end_time)) {
                    onUpdateState(6, UIStateType.Hide);
                }
                else {
                    onUpdateState(6, UIStateType.Show);
                }
            }
            else {
                onUpdateState(1, UIStateType.Show);
            }

            if (requestList.Count > 0)
            {
                onUpdateState(2, UIStateType.Hide);
            }
            else {
                onUpdateState(2, UIStateType.Show);
            }
            // The count leaves out the player's own request. For example, three requests that
            // include the player's, with member_max 30, give the prefix text followed by 2/30.
            _donationNum = DataParserHelper.getMessage(4891) + requestList.Count + "/" + DataStorage.Instance.my_guild_info.member_max;

            _petApplylist = requestList;

        }

        public override void OnEnd()
        {
            base.OnEnd();
            if (UIFeatureTips.getTipsValue("54") > 0)
                Protocol_character.TipsRead(54, string.Empty);
        }
        #endregion
    }
}
