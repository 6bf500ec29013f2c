/*
 * Shows a compact card for a character_info passed to OnStart. Before drawing, it re-reads the
 * stored record for that id from DataStorage, then writes avatar, rebirth icon, VIP state, name,
 * power, level, career, online status and friendliness. ShowCharaInfo and ShowAvterByServerBack
 * work as a two-step request. The first marks the card and asks the server for character detail.
 * The second, called once the reply arrives, opens the social info panel only for the card that
 * asked.
 */
using WelriLix.Module.UI;
using GameSystem;
using WelriLix.Module.Data;
namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfoByChara : UIBinder
    {
        bool _IsVip { set { if (value) { onUpdateState((int)enUIBinder_CharaInfoByChara.VipIcon, UIStateType.Show); } else { onUpdateState((int)enUIBinder_CharaInfoByChara.VipIcon, UIStateType.Hide); } } }
        string _careerName { set { onUpdateTxt((int)enUIBinder_CharaInfoByChara.Career, value); } }
        string _rebirthIcon { set { onUpdateImg((int)enUIBinder_CharaInfoByChara.RebirthIcon, value); } }
        int _friendliness { set { onUpdateTxt((int)enUIBinder_CharaInfoByChara.Friendliness, value.ToString()); } }
        string _OnlineStatus { set { onUpdateTxt((int)enUIBinder_CharaInfoByChara.OnlineStatus, value.ToString()); } }
        /// <summary>
        /// Set by ShowCharaInfo and cleared by ShowAvterByServerBack, so each request opens the
        /// panel at most once; OnStart resets it.
        /// </summary>
        bool NeedShowCharaInfo = false;

        public UIBinderItemCharaInfoByChara(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        character_info charaInfo = null;
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // Any info that is not a character_info becomes null here, and the card is left
            // undrawn.
            charaInfo = info as character_info;
            if (charaInfo == null)
            {
                return;
            }
            UpdateCharaInfo();
            NeedShowCharaInfo = false;
        }
        public void UpdateCharaInfo()
        {
            // The passed record is used only for its id; every field shown afterwards comes from
            // the DataStorage copy.
            charaInfo = DataStorage.Instance.dict_character_info[charaInfo.id];
            onUpdateImg((int)enUIBinder_CharaInfoByChara.CharaIcon, charaInfo.avatar);
            if (DataStorage.Instance.dict_character_info[charaInfo.id] != null)
            {
                int rebirth = DataStorage.Instance.dict_character_info[charaInfo.id].reborn;
                // A reborn count of 1 gives "UI_Icon_Rebirth1" with the icon shown. A count of 0
                // or less clears and hides it, the same as a null entry.
                if (rebirth > 0)
                {
                    _rebirthIcon = "UI_Icon_Rebirth" + DataStorage.Instance.dict_character_info[charaInfo.id].reborn.ToString();
                    onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoByChara.RebirthIcon, true);
                }
                else
                {
                    _rebirthIcon = string.Empty;
                    onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoByChara.RebirthIcon, false);
                }
            }
            else
            {
                _rebirthIcon = string.Empty;
                onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoByChara.RebirthIcon, false);
            }
            _IsVip = UIFeatureChara.IsVip(charaInfo.id);
            onUpdateTxt((int)enUIBinder_CharaInfoByChara.CharaName, charaInfo.name);
            onUpdateTxt((int)enUIBinder_CharaInfoByChara.Power, DataParserHelper.getMessage(4352));
            onUpdateTxt((int)enUIBinder_CharaInfoByChara.PowerValue, charaInfo.battle_power.ToString());
            onUpdateTxt((int)enUIBinder_CharaInfoByChara.Exp, DataParserHelper.getMessage(10030));
            onUpdateTxt((int)enUIBinder_CharaInfoByChara.Level, charaInfo.level.ToString());
            var prof_cfg = UIFeatureChara.GetProfessionConfigByProfressionId(charaInfo.profession);
            if (prof_cfg != null)
            {
                onUpdateTxt((int)enUIBinder_CharaInfoByChara.Career, prof_cfg.name);
            }
            onUpdateTxt((int)enUIBinder_CharaInfoByChara.OnlineStatusTitle, DataParserHelper.getMessage(4454));
            // last_online is formatted for display by UIFeatureFriend.ShowOffLineTime.
            _OnlineStatus = UIFeatureFriend.ShowOffLineTime(DataStorage.Instance.dict_character_info[charaInfo.id].last_online);
            UpdateFriendliness();
        }

        /// <summary>
        /// Reads friendliness by the record id, and does nothing before OnStart has set a record.
        /// </summary>
        public void UpdateFriendliness()
        {
            if (charaInfo != null)
            {
                _friendliness = UIFeatureFriend.GetFriendness(charaInfo.id);
            }
        }

        public void ShowCharaInfo()
        {
            NeedShowCharaInfo = true;
            // Only starts the request; the panel opens when ShowAvterByServerBack runs after the
            // reply.
            Protocol_character.GetCharacterDetail(charaInfo.id);
        }

        public void ShowAvterByServerBack()
        {
            if (NeedShowCharaInfo)
            {
                // The flag is cleared before loading, so a second reply for the same request does
                // not open the panel again.
                NeedShowCharaInfo = false;
                TD.val["UserDetail_InCharaInfo"] = charaInfo.id;
                UIHub.instance.LoadUI(UIPanelType.CharaInfoSocialS);
            }
        }
    }
}
