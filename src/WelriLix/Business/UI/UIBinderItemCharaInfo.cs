/*
 * Fills a character-info panel item for one character id. OnStart picks a Player object: the live
 * local player for the own id, or one built by CharacterManager.CreatePlayer for any other id. It
 * then writes the caption texts and the character's data into the bound UI slots. Each setter-only
 * property pushes its value straight into one slot of enUIBinder_CharaInfo, so assigning the
 * property is the whole update. The model slot is filled through char3DModule, which keeps the
 * CharacterStage that Rotate3DModel and PlayAnim3DModel drive later. RefreshAllData repeats the
 * fill only when CheckEnableRefresh allows it, and OnEnd recycles the Player only when it was
 * created here.
 */
using System;
using UnityEngine;
using WelriLix.Module.UI;
using GameSystem;
using WelriLix.Util;
namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfo : UIBinder
    {
        /// <summary>
        /// Stays null until char3DModule gets a GameObject back from the render slot; rotate and
        /// animation calls do nothing while it is null.
        /// </summary>
        private CharacterStage _ui3DModle = null;
        private GameObject _ui3DModleGO = null;
        private GameSystem.Character _char3DModule = null;
        //玩家信息
        string _charName { set { onUpdateTxt((int)enUIBinder_CharaInfo.CharName, value); } }
        string _charAvatar { set { onUpdateImg((int)enUIBinder_CharaInfo.CharAvatar, value); } }
        /// <summary>
        /// Returns early when the same Character is assigned again, so refreshes with an unchanged
        /// model don't rebuild the slot. If onUpdateRImgByT returns null, _ui3DModleGO becomes null
        /// but the previous _ui3DModle is kept.
        /// </summary>
        GameSystem.Character char3DModule
        {
            set 
            {
                if (value == this._char3DModule) { return; }
                this._char3DModule = value;
                _ui3DModleGO = this.onUpdateRImgByT((int)enUIBinder_CharaInfo.Chara, value, "CharacterStage");
                if(_ui3DModleGO != null)
                {
                    _ui3DModle = _ui3DModleGO.GetComponent<CharacterStage>();
                }
            } 
        }
        int _lv = 0;
        /// <summary>
        /// Writes the level text only when the value differs from the cached one. For example, a
        /// refresh at level 25 updates the text once, and a second refresh at 25 writes nothing.
        /// </summary>
        int lv { get { return _lv; } set { if (_lv != value) { _lv = value; onUpdateTxt((int)enUIBinder_CharaInfo.Lv, value.ToString()); } } }
        int _force { set { onUpdateTxt((int)enUIBinder_CharaInfo.Force, value.ToString()); } }
        string _levelProg { set { onUpdateTxt((int)enUIBinder_CharaInfo.LevelProg, value); } }
        string _guild { set { onUpdateTxt((int)enUIBinder_CharaInfo.Guild, value); } }
        int _friendliness { set { onUpdateTxt((int)enUIBinder_CharaInfo.Friendliness, value.ToString()); } }

        bool _IsVip { set { if (value) { onUpdateState((int)enUIBinder_CharaInfo.VipIcon, UIStateType.Show); } else { onUpdateState((int)enUIBinder_CharaInfo.VipIcon, UIStateType.Hide); } } }


        string _careerName { set { onUpdateTxt((int)enUIBinder_CharaInfo.Career, value); } }
        string _rebirthIcon { set { onUpdateImg((int)enUIBinder_CharaInfo.RebirthIcon, value); } }
        public UIBinderItemCharaInfo(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// charaInfo is null until OnStart resolves it. hasInit turns true only after a complete
        /// first fill.
        /// </summary>
        Player charaInfo = null;
        int _charaId = 0;
        bool hasInit = false;
        bool showAvter = false;

        public override void OnStart(object info)
        {
            base.OnStart(info);
            // info must be a boxed int id; any other object makes this unboxing cast throw.
            _charaId = (int)info;
            // A Player created here for another id is owned by this binder and recycled in OnEnd.
            if (_charaId != GameSystem.PlayerManager.Instance.PlayerUID)
            {
                charaInfo = GameSystem.CharacterManager.CreatePlayer(_charaId);
            }
            else
            {
                charaInfo = GameSystem.PlayerManager.Instance.player;
            }
            // With no Player nothing is drawn and hasInit stays false, so a later RefreshAllData
            // is also refused by CheckEnableRefresh.
            if(charaInfo == null)
            {
                return;
            }
            showAvter = false;
            SetLayout();
            InitAllData();
            hasInit = true;
        }

        /// <summary>
        /// Fixed caption texts looked up by message id; only the value slots change on refresh.
        /// </summary>
        void SetLayout()
        {
            onUpdateTxt((int)enUIBinder_CharaInfo.GuildTip, DataParserHelper.getMessage(10039));
            onUpdateTxt((int)enUIBinder_CharaInfo.ForceTip, DataParserHelper.getMessage(10036));
            onUpdateTxt((int)enUIBinder_CharaInfo.LevelTip, DataParserHelper.getMessage(10038));
            onUpdateTxt((int)enUIBinder_CharaInfo.CareerTip, DataParserHelper.getMessage(10037));
            onUpdateTxt((int)enUIBinder_CharaInfo.FriendlyTip, DataParserHelper.getMessage(10040));
            onUpdateTxt((int)enUIBinder_CharaInfo.LevelProgTip, DataParserHelper.getMessage(4646));
        }

        /// <summary>
        /// A null Player never refreshes. Before hasInit is set, any Player passes. After it is
        /// set, only the one whose PlayerUID equals DataStorage my_character_info.id passes, so
        /// other characters' panels keep the data drawn in OnStart.
        /// </summary>
        bool CheckEnableRefresh()
        {
            bool isCanRefresh = true;
            if (charaInfo == null)
            {
                isCanRefresh = false;
            }
            else if (charaInfo.PlayerUID != DataStorage.Instance.my_character_info.id && hasInit)
            {
                isCanRefresh = false;
            }
            return isCanRefresh;
        }

        /// <summary>
        /// Draws the static fields first, then power, friendliness, stage progress and guild.
        /// Neither step checks charaInfo for null; OnStart and CheckEnableRefresh ensure it is set
        /// first.
        /// </summary>
        public void InitAllData()
        {
            SetStaticShowProps();
            SetProfileProps();
        }

        public void RefreshAllData()
        {
            if (!CheckEnableRefresh())
            {
                return;
            }
            InitAllData();
        }

        void SetStaticShowProps()
        {
            //玩家基本信息
            if (DataStorage.Instance.dict_character_info.ContainsKey(_charaId) && DataStorage.Instance.dict_character_info[_charaId] != null)
            {
                // This block runs only when dict_character_info holds a non-null entry for
                // _charaId. Otherwise avatar, model, name, level, career, rebirth and VIP slots
                // keep what they showed before.
                _charAvatar = DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].avatar;

                // For the local player with a spawned actor, the actor's own Character becomes the
                // model. For any other character, the current stage is released and the Player
                // itself is assigned.
                if (GameSystem.PlayerManager.Instance != null
                    && GameSystem.PlayerManager.Instance.player != null
                    && GameSystem.PlayerManager.Instance.player.OwnerActor != null
                    && charaInfo.PlayerUID == GameSystem.PlayerManager.Instance.PlayerUID
                    )
                {
                    char3DModule = GameSystem.PlayerManager.Instance.player.OwnerActor.Chara;
                }
                else if (charaInfo != null && charaInfo.PlayerUID != GameSystem.PlayerManager.Instance.PlayerUID)
                {
                    if (_ui3DModle != null)
                    {
                        _ui3DModle.Release();
                    }
                    char3DModule = charaInfo;
                }

                _charName = charaInfo.Name;
                lv = charaInfo.Level.Level;

                profession_config cfg = UIFeatureChara.GetProfessionConfigByProfressionId(charaInfo.ProfessionId);
                if (cfg != null)
                {
                    _careerName = cfg.name;
                }
                // A reborn count of 2 gives the image name "UI_Icon_Rebirth2" and shows the icon.
                // A count of 0 or less clears the image and hides it.
                int rebirth = DataStorage.Instance.dict_character_info[_charaId].reborn;
                if (rebirth > 0)
                {
                    _rebirthIcon = "UI_Icon_Rebirth" + DataStorage.Instance.dict_character_info[_charaId].reborn.ToString();
                    onUpdateState_ShowOrHide((int)enUIBinder_CharaInfo.RebirthIcon, true);
                }
                else
                {
                    _rebirthIcon = string.Empty;
                    onUpdateState_ShowOrHide((int)enUIBinder_CharaInfo.RebirthIcon, false);
                }

                _IsVip = UIFeatureChara.IsVip(_charaId);
            }
        }


        /// <summary>
        /// Power and friendliness are written every time. Stage progress and guild text are written
        /// only when dict_character_info has an entry for _charaId.
        /// </summary>
        void SetProfileProps()
        {
            _force = charaInfo.Power;
            UpdateFriendliness();

            if (DataStorage.Instance.dict_character_info.ContainsKey(_charaId))
            {
                // The stored stage value is turned into a Stage, and its DisplayLevel replaces
                // "%num%" in the tip. For example, DisplayLevel 12 turns "%num%" into "12". A null
                // stage leaves the old progress text.
                GameSystem.Stage scns = GameSystem.StageManager.CreateStage(DataStorage.Instance.dict_character_info[_charaId].stage);
                if (scns != null)
                {
                    string tip = DataParserHelper.getMessage(4651);
                    tip = tip.Replace("%num%", scns.DisplayLevel.ToString());
                    string str_cur_progress = tip;

                    _levelProg = str_cur_progress;
                }
                // A guild_id of 0 keeps the default message text as the name; otherwise guild_name
                // is used. Either one is put into the "%name%" placeholder of the guild tip.
                string guild = DataParserHelper.getMessage(4008);
                if (DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].guild_id != 0)
                {
                    guild = DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].guild_name;
                }
                string guildTip = DataParserHelper.getMessage(4652);
                guildTip = guildTip.Replace("%name%", guild);

                _guild = guildTip;
            }
        }

        /// <summary>
        /// Public so friendliness can be redrawn alone; it does nothing until OnStart has set
        /// charaInfo.
        /// </summary>
        public void UpdateFriendliness()
        {
            if(charaInfo != null)
            {
                _friendliness = UIFeatureFriend.GetFriendness(charaInfo.PlayerUID);
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Only a Player built by CreatePlayer is recycled; the shared local player object is
            // left alone.
            if (charaInfo != null && _charaId != GameSystem.PlayerManager.Instance.PlayerUID)
            {
                charaInfo.Recycle();
            }
        }

        public void Rotate3DModel(float deltaRotate)
        {
            if (_ui3DModle != null)
            {
                _ui3DModle.RotateActor(deltaRotate, true);
            }
        }
        public void PlayAnim3DModel()
        {
            if (_ui3DModle != null)
            {
                _ui3DModle.TriggerAnimation();
            }
        }
    }
}
