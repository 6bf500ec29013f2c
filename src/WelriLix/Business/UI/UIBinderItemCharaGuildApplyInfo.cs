/*
 * Renders one guild join request row from a guild_received_application_info passed to OnStart,
 * registering a red-dot key built from the applicant's character id. Tapping the avatar requests
 * character details and opens the social info panel once the reply has stored them. MemberToggle
 * and onSelectAll keep the local _isSelect flag, the shared
 * UIFeatureGuild.cacheCurSelectApplyMember set of request ids and toggle slot 8 in step. OnEnd
 * removes the red-dot key.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaGuildApplyInfo : UIBinder
    {
        public UIBinderItemCharaGuildApplyInfo(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private bool _isSelect;
        string _NewKey = string.Empty;

        string _level { set { onUpdateTxt(2, value); } }
        string _name { set { onUpdateTxt(3, value); } }
        string _fight { set { onUpdateTxt(4, value); } }
        string _reborn { set { onUpdateTxt(5, value); } }
        string _avatar { set { onUpdateImg(6, value); } }

        private guild_received_application_info member;
        public override void OnStart(object info)
        {
            base.OnStart(info);

            // Each row starts unselected, matching a row that is not yet in the shared selection
            // cache.
            _isSelect = false;

            //注册newkey
            member = info as guild_received_application_info;
            // Key format "24_" plus the character id, e.g. 1234 becomes "24_1234"; OnEnd removes
            // it with the same slot 7.
            _NewKey = "24_" + member.character_id.ToString();
            UIFeatureNew.instance.Add(_NewKey, insID, 7);

            //vip
            if (member.is_vip == 1)
            {
                onUpdateState(1, UIStateType.Show);
            }
            else
            {
                onUpdateState(1, UIStateType.Hide);
            }
            //名字
            _name = member.character_name;
            //等级
            _level = (member.raw_level % 1000).ToString();
            //战力
            _fight = member.battle_power.ToString();
            //转生
            var reborn = UIFeatureCommon.GetReBornIcon(member.reborn);
            // An empty icon name hides slot 5; otherwise the slot is shown and given the icon.
            if (reborn != string.Empty)
            {
                onUpdateState(5, UIStateType.Show);
                onUpdateImg(5, reborn);
            }
            else
            {
                onUpdateState(5, UIStateType.Hide);
            }
            //头像
            _avatar = member.avatar;
        }

        //玩家头像
        public void GetCharaInfo()
        {
            //发包
            Protocol_character.GetCharacterDetail(member.character_id);

            // Registers ShowCharaInfo as the callback for the request just sent.
            ProtocolManager.SetHttpCallback(ShowCharaInfo, null);
        }

        public void ShowCharaInfo()
        {
            //显示玩家局部信息
            if (!DataStorage.Instance.dict_character_info.ContainsKey(member.character_id))
            {
                return;
            }

            TD.val["UserDetail_InCharaInfo"] = member.character_id;
            UIHub.instance.LoadUI(UIPanelType.CharaInfoSocialS);
        }

        //选中
        public void MemberToggle()
        {
            // Flips the selection and mirrors it into the shared cache of request ids.
            _isSelect = !_isSelect;

            if (_isSelect)
            {
                UIFeatureGuild.cacheCurSelectApplyMember.Add(member.id);
            }
            else
            {
                UIFeatureGuild.cacheCurSelectApplyMember.Remove(member.id);
            }

            onUpdateToggle(8, _isSelect);
        }

        //对外接口
        public void onSelectAll(bool isselect)
        {
            // Sets the state directly rather than flipping it; whether a repeated Add keeps a
            // duplicate id depends on the collection type of cacheCurSelectApplyMember.
            _isSelect = isselect;

            if (_isSelect)
            {
                UIFeatureGuild.cacheCurSelectApplyMember.Add(member.id);
            }
            else
            {
                UIFeatureGuild.cacheCurSelectApplyMember.Remove(member.id);
            }

            onUpdateToggle(8, isselect);
        }

        //卸载
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_NewKey, insID, 7);
        }
    }
}
