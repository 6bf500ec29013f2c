/*
 * Drives the add-friend panel. It sends friend-search requests through
 * Protocol_utility.FriendSearch and fills the search list when UpdateSearchLst is called with the
 * result. An empty query asks for the recommend list in pages of _Count, starting at _StartIndex;
 * a typed name or id is always sent from index 1. SearchFriend marks a typed search by setting the
 * "FriendSearch" key in TD.val, and UpdateSearchLst removes that key to tell the two kinds of
 * result apart. Each request first clears DataStorage.Instance.dict_search_result_info_arr.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// UIBinderAddFriend.
    /// </summary>
    public class UIBinderAddFriend : UIBinder
    {
        public UIBinderAddFriend(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }


        private string _InputUserNameOrId;
        /// <summary>
        /// 1-based index of the next recommend page. OnStart resets it to 1 and each recommend
        /// result moves it on by _Count, so with _Count 10 the requests go 1, 11, 21.
        /// </summary>
        private int _StartIndex;
        private int _Count = 10;

        private string _Replace
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderAddFriend_Search, value);
            }
        }

        private string _PlaceHolder
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderAddFriend_Input_TextMeshPro, value);
            }
        }

        List<character_info> searchCharaLst;

        public override void OnStart()
        {
            base.OnStart();

            this._Replace = DataParserHelper.getMessage(4332);//"搜索"
            this._PlaceHolder = DataParserHelper.getMessage(4333);//"请输入玩家ID或用户名",
            _StartIndex = 1;
            DataStorage.Instance.dict_search_result_info_arr.Clear();//清理一下
            Protocol_utility.FriendSearch(string.Empty, _StartIndex, _Count);

        }

        /// <summary>
        /// 好友搜索事件。
        /// 错误码不等于0时，返回。
        /// 如果不包含好友搜索标记，说明是刷新推荐列表。
        /// 包标记则移除，刷新搜索列表。
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        public void UpdateSearchLst(int errorCode)
        {
            // A non-zero code leaves both the list and _StartIndex unchanged.
            if (errorCode != 0)
            {
                return;
            }
            else
            {
                // The key is present only after SearchFriend, so its absence means this result
                // answers an empty-query request from OnStart or ReplaceFriendLst.
                if (TD.val.ContainsKey("FriendSearch"))
                {
                    TD.val.Remove("FriendSearch");
                    searchCharaLst = UIFeatureFriend.GetSearchLst();
                    if (searchCharaLst.Count > 0)
                    {
                        this.onUpdateLst<character_info>(ListView.UIBinderAddFriend_SearchList, searchCharaLst);
                    }
                    else
                    {
                        // An empty search result keeps the current list on screen and only shows a
                        // floating tip.
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4331), 400);
                    }
                }
                else
                {
                    // Advances before showing the page, so the next ReplaceFriendLst asks for the
                    // page after the one just shown.
                    _StartIndex += _Count;
                    searchCharaLst = UIFeatureFriend.GetRecommendSearchLst();
                    this.onUpdateLst<character_info>(ListView.UIBinderAddFriend_SearchList, searchCharaLst);
                }
            }
        }


        #region UIBinderAddFriend
        /// <summary>
        /// Binder to close.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);//="向上"按钮关闭时，应访问本函数
        }

        /// <summary>
        /// Replaces the friend lst.
        /// </summary>
        public void ReplaceFriendLst()
        {
            DataStorage.Instance.dict_search_result_info_arr.Clear();//清理一下
            // Uses the _StartIndex already advanced by the last recommend result, so each press
            // pages forward.
            Protocol_utility.FriendSearch(string.Empty, _StartIndex, _Count);
        }

        /// <summary>
        /// Sets the name of the input.
        /// </summary>
        /// <param name="name">Name.</param>
        public void SetInputName(string name)
        {
            // Only stores the text; nothing is checked or sent until SearchFriend runs.
            _InputUserNameOrId = name;
        }

        /// <summary>
        /// Search this instance.
        /// </summary>
        public void SearchFriend()
        {
            //名字或ID超出限制时显示下文
            if (UIFeatureCommon.CalWordsLength(_InputUserNameOrId) <= 12 && UIFeatureCommon.CalWordsLength(_InputUserNameOrId) > 0)
            {
                // Accepted lengths are 1 to 12 as measured by UIFeatureCommon.CalWordsLength. An
                // empty or longer input shows the notice dialog instead and sends nothing. A typed
                // search starts at index 1 and leaves _StartIndex alone.
                DataStorage.Instance.dict_search_result_info_arr.Clear();//清理一下
                Protocol_utility.FriendSearch(_InputUserNameOrId, 1, _Count);
                TD.val["FriendSearch"] = 1;
            }
            else
            {
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4691), new Dictionary<UIEnum_CheckDlgBtnType, string> { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } });
            }
        }

        #endregion
    }
}
