/*
 * Fills an arena summary card for one character id. It shows ladder tier icon and name, score
 * toward the next tier, win count, the score and coin gained for beating this character and
 * leaderboard rank. It also shows level, power, avatar, name, career, rebirth and VIP. OnStart
 * writes two caption texts and calls InitAllData, which runs setAreanInfo and then
 * SetStaticShowProps; RefreshAllData repeats that when CheckEnableRefresh allows it. Arena data
 * comes from my_character_challenge_info for the local player and from
 * dict_character_challenge_info for others. ShowCharaInfoInBattle and ShowAvterByServerBack
 * together request character detail and open the social panel once the reply arrives.
 */
using WelriLix.Module.UI;
using GameSystem;
using WelriLix.Module.Data;
namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfoInArenaMain : UIBinder
    {
        int _lv = 0;
        //角色信息
        string _charName { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.CharName, value); } }
        string _charAvatar { set { onUpdateImg((int)enUIBinder_CharaInfoInArenaMain.CharAvatar, value); } }
        /// <summary>
        /// The level text is written only when the value differs from the cached _lv.
        /// </summary>
        int lv { get { return _lv; } set { if (_lv != value) { _lv = value; onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.LvTip, value.ToString()); } } }
        int _force { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.Force, value.ToString()); } }
        bool _IsVip { set { if (value) { onUpdateState((int)enUIBinder_CharaInfoInArenaMain.VipIcon, UIStateType.Show); } else { onUpdateState((int)enUIBinder_CharaInfoInArenaMain.VipIcon, UIStateType.Hide); } } }
        string _ArenaLevelIcon { set { onUpdateImg((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreIcon, value); } }
        string _ArenaLevel { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaScore, value); } }
        /// <summary>
        /// The count is followed by message 4282. For example, 15 wins gives "15" followed by that
        /// message.
        /// </summary>
        int _ArenaSuccessCount { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaSuccessCount, value.ToString() + DataParserHelper.getMessage(4282)); } }
        string _ArenaScoreTitle { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreTitle, value); } }
        int _ArenaScore { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreValue, value.ToString()); } }
        string _ArenaScorePer { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaUpLevelPer, value); } }

        string _ArenaSuccessTitle { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaSuccessTitle, value); } }
        /// <summary>
        /// For example, a gain of 30 shows as "+30" followed by message 4283.
        /// </summary>
        int _ArenaSuccessAddScore { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaSuccessAddScore, "+" + value.ToString() + DataParserHelper.getMessage(4283)); } }
        string _ArenaCurrcyIcon { set { onUpdateImg((int)enUIBinder_CharaInfoInArenaMain.ArenaCurrcyIcon, value); } }
        int _ArenaSuccessAddCurrcy { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaSuccessAddCurrcy, value.ToString()); } }

        int _ArenaRank { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ArenaRankValue, value.ToString()); } }

        string _careerName { set { onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.Career, value); } }
        string _rebirthIcon { set { onUpdateImg((int)enUIBinder_CharaInfoInArenaMain.RebirthIcon, value); } }
        public UIBinderItemCharaInfoInArenaMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        int _charaId = 0;
        bool showAvter = false;
        /// <summary>
        /// Starts as true, so CheckEnableRefresh already refuses other characters before OnStart
        /// finishes.
        /// </summary>
        bool hasInit = true;
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // info must be a boxed int id, or this cast throws.
            _charaId = (int)info;
            showAvter = false;
            onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.LvTitle, DataParserHelper.getMessage(10030));
            onUpdateTxt((int)enUIBinder_CharaInfoInArenaMain.ForceTitle, DataParserHelper.getMessage(4643));

            InitAllData();
            hasInit = true;
        }

        /// <summary>
        /// Refresh is allowed only for the id that equals my_character_info.id; other characters'
        /// cards keep the data drawn in OnStart.
        /// </summary>
        bool CheckEnableRefresh()
        {
            bool isCanRefresh = true;
            if ((_charaId != DataStorage.Instance.my_character_info.id) && hasInit)
            {
                isCanRefresh = false;
            }
            return isCanRefresh;
        }

        public void RefreshAllData()
        {
            if (!CheckEnableRefresh())
            {
                return;
            }
            InitAllData();
        }

        public void InitAllData()
        {
            setAreanInfo();
            SetStaticShowProps();
        }

        /// <summary>
        /// If the matching challenge record is missing, this returns without touching any arena
        /// slot. InitAllData still goes on to SetStaticShowProps.
        /// </summary>
        public void setAreanInfo()
        {
            character_challenge_info challengeInfo = null;
            if (_charaId != GameSystem.PlayerManager.Instance.PlayerUID)
            {
                if (!DataStorage.Instance.dict_character_challenge_info.ContainsKey(_charaId))
                {
                    return;
                }

                challengeInfo = DataStorage.Instance.dict_character_challenge_info[_charaId];
            }
            else
            {
                if (DataStorage.Instance.my_character_challenge_info == null)
                {
                    return;
                }
                challengeInfo = DataStorage.Instance.my_character_challenge_info;
            }

            _ArenaLevelIcon = UIFeatureArena.GetArenaLevelGroupIcon(challengeInfo.ladder_level);

            _ArenaLevel = UIFeatureArena.GetArenaLevelGroup(challengeInfo.ladder_level);

            _ArenaScoreTitle = DataParserHelper.getMessage(4281);
            int cur_score = challengeInfo.ladder_score;
            // An up_score of 0 means no next tier: the progress bar is hidden and the raw score is
            // shown. Otherwise the bar is filled cur/up, and for example 350 of 500 also writes
            // "350/500".
            int up_score = UIFeatureArena.GetArenaUpCurrentLevelNeedScore(challengeInfo.ladder_level);
            if (up_score == 0)
            {
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreUpLevelTip, UIStateType.Hide);
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreValue, UIStateType.Show);
                _ArenaScore = cur_score;
            }
            else
            {
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreUpLevelTip, UIStateType.Show);
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreValue, UIStateType.Hide);
                onUpdateProgress((int)enUIBinder_CharaInfoInArenaMain.ArenaScoreUpLevelTip, cur_score, up_score);
                _ArenaScorePer = cur_score.ToString() + "/" + up_score.ToString();
            }

            _ArenaSuccessCount = challengeInfo.win_counts;

            _ArenaSuccessTitle = DataParserHelper.getMessage(4284);
            _ArenaSuccessAddScore = UIFeatureArena.GetArenaChallengeAddScore(_charaId);

            // A coin reward of 0 hides the currency icon, ArenaRumen and the amount. A nonzero
            // reward shows all three, and the reward is queried again to fill the amount.
            if (UIFeatureArena.GetArenaChallengeAddCoin(_charaId) == 0)
            {
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaCurrcyIcon, UIStateType.Hide);
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaRumen, UIStateType.Hide);
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaSuccessAddCurrcy, UIStateType.Hide);
            }
            else
            {
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaCurrcyIcon, UIStateType.Show);
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaSuccessAddCurrcy, UIStateType.Show);
                onUpdateState((int)enUIBinder_CharaInfoInArenaMain.ArenaRumen, UIStateType.Show);
                // The currency image comes from UIFeatureCommon.GetItemIcon for a fixed item id.
                _ArenaCurrcyIcon = UIFeatureCommon.GetItemIcon(6);
                _ArenaSuccessAddCurrcy = UIFeatureArena.GetArenaChallengeAddCoin(_charaId);
            }
            // Rank is written only when the leaderboard holds this id; otherwise the previous rank
            // text stays.
            if (DataStorage.Instance.dict_lb_ladder_info.ContainsKey(_charaId))
            {
                _ArenaRank = DataStorage.Instance.dict_lb_ladder_info[_charaId].order;
            }
        }

        void SetStaticShowProps()
        {
            // With no entry for the id, level, power, avatar, name, career, rebirth and VIP all
            // keep their previous values.
            if (DataStorage.Instance.dict_character_info.ContainsKey(_charaId))
            {
                //玩家基本信息
                lv = DataStorage.Instance.dict_character_info[_charaId].level;
                _force = DataStorage.Instance.dict_character_info[_charaId].battle_power;
                _charAvatar = DataStorage.Instance.dict_character_info[_charaId].avatar;
                _charName = DataStorage.Instance.dict_character_info[_charaId].name;

                profession_config cfg_prof = UIFeatureChara.GetProfessionConfigByProfressionId(DataStorage.Instance.dict_character_info[_charaId].profession);
                if (cfg_prof != null)
                {
                    _careerName = cfg_prof.name;
                }
                if (DataStorage.Instance.dict_character_info[_charaId] != null)
                {
                    int rebirth = DataStorage.Instance.dict_character_info[_charaId].reborn;
                    // A reborn count of 3 gives "UI_Icon_Rebirth3" with the icon shown. A count of
                    // 0 or less clears and hides it.
                    if (rebirth > 0)
                    {
                        _rebirthIcon = "UI_Icon_Rebirth" + DataStorage.Instance.dict_character_info[_charaId].reborn.ToString();
                        onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoInArenaMain.RebirthIcon, true);
                    }
                    else
                    {
                        _rebirthIcon = string.Empty;
                        onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoInArenaMain.RebirthIcon, false);
                    }
                }
                else
                {
                    _rebirthIcon = string.Empty;
                    onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoInArenaMain.RebirthIcon, false);
                }
                _IsVip = UIFeatureChara.IsVip(_charaId);
            }
        }

        /// <summary>
        /// Acts only after ShowCharaInfoInBattle has set showAvter, and clears it so a single
        /// request opens the panel once.
        /// </summary>
        public void ShowAvterByServerBack()
        {
            if (showAvter)
            {
                showAvter = false;
                // The id is written under "CharaInfo_CurCheck" before the social panel is loaded.
                TD.val["CharaInfo_CurCheck"] = _charaId;
                UIHub.instance.LoadUI(UIPanelType.CharaInfoSocial);
            }
        }

        public void ShowCharaInfoInBattle()
        {
            showAvter = true;
            Protocol_character.GetCharacterDetail(_charaId);
        }
    }
}
