/*
 * Builds and handles the pet-piece picker used to open a guild donation request. OnStart collects
 * the donate configs the player can ask for and binds them to list slot 1. A row's Select stores a
 * piece id in Module.Data.TD.val, and Confirm reads that id back to send GuildDonateRequest.
 */
namespace WelriLix.Business.UI
{
    using System.Collections.Generic;
    using System.Linq;
    using Util;
    using WelriLix.Module.UI;
    using GameSystem.ItemSystem;

    public class UIBinderGuildPetInfo_ApplySelect : UIBinder
    {
        //全局变量
        List<guild_donate_config> myList_CanDonate = new List<guild_donate_config>();

        /// <summary>
        /// Holds a piece id and current piece count for each pet the player owns.
        /// GetMy_Donate_Config clears and rebuilds it.
        /// </summary>
        List<Pair<int, int>> piece_num = new List<Pair<int, int>>();

        /// <summary>构造方法</summary>
        public UIBinderGuildPetInfo_ApplySelect(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------


        /// <summary>
        /// 列表
        /// </summary>
        List<guild_donate_config> _petSelectlist
        {
            set { this.onUpdateLst(1, value); }
        }

        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        /// <summary>
        /// 初始化  丰富赋值
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(2, DataParserHelper.getMessage(4015));

            GetMy_Donate_Config();

            _petSelectlist = myList_CanDonate;

        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            Module.UI.UIHub.instance.CloseUI(insID);
        }

        //拿到背包可以捐赠的列表
        public void GetMy_Donate_Config()
        {
            //先拿到玩家拥有宠物和宠物碎片
            List<pet_info> my_pet_info_arr = DataStorage.Instance.my_pet_info_arr;
            piece_num.Clear();
            
            // Only pets whose friend_id is 0 are counted; all other entries are skipped.
            for (int i = 0; i < my_pet_info_arr.Count; i++)
            {
                if (my_pet_info_arr[i].friend_id == 0)
                {  //0表示玩家自己 其他编号为好友代理
                    int pieceId = Business.UI.UIFeaturePet.GetPetPieceId(my_pet_info_arr[i].pet_id);
                    int pieceNum = Business.UI.UIFeaturePet.GetPetPieceCount(pieceId);
                    Pair<int, int> pair = new Pair<int, int>(pieceId, pieceNum);
                    piece_num.Add(pair);
                }
            }

            // A config is kept if the player already holds pieces of its id. Failing that, it is
            // kept if its id is the piece id of an owned pet, so a pet with zero pieces still lets
            // its piece be requested.
            foreach (var donation in PrototypeStorage.Instance.dict_guild_donate_config.Values)//捐赠申请配置表 可申请的宠物
            {
                if (Business.UI.UIFeaturePet.GetPetPieceCount(donation.id) > 0)
                {
                    myList_CanDonate.Add(donation);
                }
                else
                {
                    for (int i = 0; i < piece_num.Count; i++)
                    {
                        if (piece_num[i].first == donation.id)
                            myList_CanDonate.Add(donation);
                    }
                }
            }

            // OrderByDescending is stable, so configs with equal rare keep the dictionary's
            // enumeration order. ToList produces the new list that OnStart then binds.
            myList_CanDonate = myList_CanDonate.OrderByDescending(i => i.rare).ToList(); //列表排序  优先级-RARE
        }

        public void Confirm() {
            // The default click sound is suppressed so that only one of the two sounds below
            // plays.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // The key exists only after a row's Select has run. Without it no request is sent and
            // the fail sound plays instead.
            if (Module.Data.TD.val.ContainsKey("PieceId_GuildPetApplySelect")) {
                int pieceId = (int)Module.Data.TD.val["PieceId_GuildPetApplySelect"];
                Protocol_guild.GuildDonateRequest(pieceId);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }
        #endregion
    }
}
