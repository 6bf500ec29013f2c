/*
 * Shows the local player's header in battle: avatar, name, career icon, rebirth, VIP, power, level
 * and an animated experience bar. Profile fields come from DataStorage my_character_info, and
 * power, level and experience come from PlayerManager's live player. RefreshExp compares the
 * player's required experience with the cached _maxExp. A changed amount snaps the bar to the
 * current value, while an unchanged one records a start and a target. OnUpdate then moves the bar
 * from start to target in _expStep steps, one every _interval seconds.
 */
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using UnityEngine;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfoInBattle : UIBinder
    {
        int _lv = 0;
        int lv { get {return _lv;} set{ if(_lv != value){_lv = value; onUpdateTxt((int)enUIBinder_CharaInfoInBattle.LvTip, value.ToString());}} }
        string _charName { set { onUpdateTxt((int)enUIBinder_CharaInfoInBattle.CharName, value); } }
        string _charAvatar { set { onUpdateImg((int)enUIBinder_CharaInfoInBattle.CharAvatar, value); } }
        int _force { set { onUpdateTxt((int)enUIBinder_CharaInfoInBattle.Force, value.ToString()); } }
        /// <summary>
        /// Cached required experience. The curExp setter stores the value and redraws the bar
        /// against the current _maxExp, so _maxExp must be assigned before curExp.
        /// </summary>
        int _maxExp = 0;
        int _curExp = 0;
        int curExp { set { _curExp = value; onUpdateProgress((int)enUIBinder_CharaInfoInBattle.ExpGo, value, _maxExp); } }

        bool _IsVip { set { if (value) { onUpdateState((int)enUIBinder_CharaInfoInBattle.VipIcon, UIStateType.Show); } else { onUpdateState((int)enUIBinder_CharaInfoInBattle.VipIcon, UIStateType.Hide); } } }

        /// <summary>
        /// Start and target both begin at -1, and OnUpdate animates only while they differ, so
        /// nothing moves until RefreshExp sets them apart.
        /// </summary>
        private int _expTarget = -1;
        string _careerIcon { set { onUpdateImg((int)enUIBinder_CharaInfoInBattle.Career, value); } }
        private int _expStart = -1;
        /// <summary>
        /// Each step fires once more than 0.05 seconds have built up, so ten steps take a little
        /// over half a second.
        /// </summary>
        private float _interval = 0.05f;
        private int _expStep = 10;
        private int _expCurrentStep = 0;
        string _rebirthIcon { set { onUpdateImg((int)enUIBinder_CharaInfoInBattle.RebirthIcon, value); } }
        private float _elapsedTime = 0.0f;

        public UIBinderItemCharaInfoInBattle(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        int _charaId = 0;
        bool showAvter = false;
        public override void OnStart(object info)
        {
            base.OnStart(info);
            _charaId = (int)info;
            showAvter = false;
            // UpdateMyCharaInfo already ends with RefreshExp. This second call sees the same
            // ExpRequired and sets the start and target both to the shown value, so no animation
            // plays on open.
            UpdateMyCharaInfo();
            RefreshExp();
        }

        public void UpdateMyCharaInfo()
        {
            if(DataStorage.Instance.my_character_info != null)
            {
                _charAvatar = DataStorage.Instance.my_character_info.avatar;
 
                // Name and profession are read only when my_character_info is set, like the avatar.
                _charName = DataStorage.Instance.my_character_info.name;
                profession_config cfg_prof = UIFeatureChara.GetProfessionConfigByProfressionId(DataStorage.Instance.my_character_info.profession);
                if (cfg_prof != null)
                {
                    _careerIcon = cfg_prof.icon;
                }
            }
            if (DataStorage.Instance.my_character_info != null)
            {
                int rebirth = DataStorage.Instance.my_character_info.reborn;
                if (rebirth > 0)
                {
                    _rebirthIcon = "UI_Icon_Rebirth" + DataStorage.Instance.my_character_info.reborn.ToString();
                    onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoInBattle.RebirthIcon, true);
                }
                else
                {
                    _rebirthIcon = string.Empty;
                    onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoInBattle.RebirthIcon, false);
                }
            }
            else
            {
                _rebirthIcon = string.Empty;
                onUpdateState_ShowOrHide((int)enUIBinder_CharaInfoInBattle.RebirthIcon, false);
            }

            _IsVip = UIFeatureChara.IsVip(_charaId);
            // Power is read from the live player object, not from DataStorage.
            _force = GameSystem.PlayerManager.Instance.player.Power;
            RefreshExp();
        }

        public void RefreshExp()
        {
            if (GameSystem.PlayerManager.Instance.player != null)
            {
                lv = GameSystem.PlayerManager.Instance.player.Level.Level;
                if (DataStorage.Instance.dict_character_info.ContainsKey(_charaId) && DataStorage.Instance.dict_character_info[_charaId] != null)
                {
                    int rebirth = DataStorage.Instance.dict_character_info[_charaId].reborn;
                    // At the level cap for this rebirth count, the bar is pinned full at 1/1 and
                    // the experience text shows message 4649.
                    if (UIFeatureChara.CheckHaveReachMaxLevel(lv, rebirth))
                    {
                        _maxExp = 1;
                        curExp = 1;
                        onUpdateTxt((int)enUIBinder_CharaInfoInBattle.ExpTip, DataParserHelper.getMessage(4649));
                    }
                    else if (_maxExp != GameSystem.PlayerManager.Instance.player.Level.ExpRequired)
                    {
                        // A changed required amount, as on the first call or after a level-up,
                        // jumps the bar straight to the current experience. Start equals target,
                        // so no animation plays.
                        _maxExp = GameSystem.PlayerManager.Instance.player.Level.ExpRequired;
                        curExp = GameSystem.PlayerManager.Instance.player.Level.ExpCurrent;
                        _expStart = _curExp;
                        _expTarget = _curExp;
                    }
                    else
                    {
                        // With the same required amount, the bar animates from the value now shown
                        // to the new experience, with step count and timer reset. For example,
                        // from 200 to 300 it shows 210, 220 and so on up to 300.
                        _maxExp = GameSystem.PlayerManager.Instance.player.Level.ExpRequired;
                        _expStart = _curExp;
                        _expTarget = GameSystem.PlayerManager.Instance.player.Level.ExpCurrent;
                        _expCurrentStep = 0;
                        _elapsedTime = 0f;
                    }
                }
            }
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            if ( _expStart != _expTarget)
            {
                _elapsedTime +=  Time.deltaTime;

                if (_elapsedTime > _interval)
                {
                    _elapsedTime = 0f;
                    _expCurrentStep++;
                    // Linear interpolation. With start 200, target 300 and step 4, the bar shows
                    // 200 + (100 / 10) * 4 = 240; the int cast truncates toward zero.
                    curExp = (int)((float)_expStart + ((float)(_expTarget - _expStart) / (float)_expStep) * (float)_expCurrentStep);
                }
                // After the last step, start is set to target to stop the animation, and the bar
                // is set exactly to target so truncation leaves no gap.
                if (_expCurrentStep >= _expStep)
                {
                    _expStart = _expTarget;
                    curExp = _expTarget;
                }
            }
        }
    }
}
