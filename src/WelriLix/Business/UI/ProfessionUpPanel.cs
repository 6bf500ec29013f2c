/*
 * Fills character-info widgets through the base UIBinder update calls, each addressed by a numeric
 * slot. The stat-panel binder takes a character id and uses either the local player or a player
 * built by CharacterManager. It builds label/value lists of stats once in SetLayout, then
 * refreshes their values by display name and pushes them as lists. The login binder takes a
 * PlayerManager and fills name, avatar, level, profession, reborn icon, power and stage progress.
 * The profession-up binder shows a 3D model, profession text and the next-profession award, and
 * recycles any player it built when it ends. In each binder OnStart must run first, because it
 * sets the character that every other method reads.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;
using GameSystem;
using WelriLix.Util;



namespace WelriLix.Business.UI
{
    /// <summary>
    /// Stat-panel binder. OnStart's info must be a boxed int character id, because the direct cast
    /// throws for any other type.
    /// </summary>
    public class UIBinderItemCharaInfoInProp : UIBinder
    {
        /// <summary>
        /// Cached level, so the lv setter writes text slot 5 only when the value changes. Because
        /// it starts at 0, a first level of 0 is never pushed.
        /// </summary>
        int _lv = 0;

        /// <summary>
        /// Write-only setters store nothing. Assigning one forwards the value straight to text slot
        /// 1 or image slot 2.
        /// </summary>
        string _charName { set { onUpdateTxt(1, value); } }
        string _charAvatar { set { onUpdateImg(2, value); } }

        int lv
        {
            get { return _lv; }
            set
            {
                if (_lv != value)
                {
                    _lv = value;
                    onUpdateTxt(5, value.ToString());
                }
            }
        }

        /// <summary>
        /// Write-only flag. True shows slot 11 and false hides it.
        /// </summary>
        bool _IsVip
        {
            set
            {
                if (value)
                {
                    onUpdateState(11, UIStateType.Show);
                }
                else
                {
                    onUpdateState(11, UIStateType.Hide);
                }
            }
        }
        /// <summary>
        /// These setters forward directly to image slot 4, text slot 3 and image slot 12, with no
        /// caching, so every assignment updates the widget.
        /// </summary>
        string _careerIcon { set { onUpdateImg(4, value); } }
        string _careerName { set { onUpdateTxt(3, value); } }
        string _rebirthIcon { set { onUpdateImg(12, value); } }

        //属性明细
        List<Pair<string, string>> _baiscPropList = null;
        //属性细节
        List<Pair<string, string>> _battlePropList = null;
        private Player charaInfo;
        private int _charaId;
        bool showAvter = false;
        public UIBinderItemCharaInfoInProp(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {

        }
        /// <summary>
        /// The order matters. charaInfo is set first, SetLayout then creates both lists, and
        /// InitAllData's setters walk those lists afterwards, so SetLayout must precede
        /// InitAllData.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            _charaId = (int)info;
           
            // Any id other than the local player's gets a player built by CharacterManager. The
            // local id reuses the existing PlayerManager player object.
            if (_charaId != PlayerManager.Instance.PlayerUID)
            {
                charaInfo = CharacterManager.CreatePlayer(_charaId);

            }
            else
            {
                charaInfo = PlayerManager.Instance.player;
            }

         

            showAvter = false;

            SetLayout();
            InitAllData();
        }

        /// <summary>
        /// Writes the static header texts to slots 6, 8 and 10, then builds the two lists. In each
        /// Pair, first is the stat's display name used as the label, and second is the formatted
        /// value. List order here is the order the widgets display.
        /// </summary>
        void SetLayout()
        {
            if (charaInfo == null)
            {
                return;
            }
            onUpdateTxt(6, DataParserHelper.getMessage(10030));//角色属性

            onUpdateTxt(8, DataParserHelper.getMessage(4641));
            onUpdateTxt(10, DataParserHelper.getMessage(4642));
            
            CharacterStats cs = charaInfo.Stats;
            ActorAttribute strength = cs.GetStat<ActorAttribute>(ActorStatType.Strength);
            ActorAttribute speed = cs.GetStat<ActorAttribute>(ActorStatType.Agility);
            ActorAttribute wisdom = cs.GetStat<ActorAttribute>(ActorStatType.Intellegence);
            ActorAttribute endurance = cs.GetStat<ActorAttribute>(ActorStatType.Endurance);

            // Four base attributes, each value formatted by ShowInt and then ToString.
            _baiscPropList = new List<Pair<string, string>>()
            {
                new Pair<string, string>(strength.DisplayName,strength.StatValue.ShowInt().ToString()),
                 new Pair<string, string>(speed.DisplayName, speed.StatValue.ShowInt().ToString()),
                 new Pair<string, string>(wisdom.DisplayName,wisdom.StatValue.ShowInt().ToString()),
                 new Pair<string, string>(endurance.DisplayName,endurance.StatValue.ShowInt().ToString()),  
            };


            //属性细节
            ActorAttribute hp = cs.GetStat<ActorAttribute>(ActorStatType.Health);
            ActorAttribute atk_par = cs.GetStat<ActorAttribute>(ActorStatType.ParryPower);
            ActorAttribute atk = cs.GetStat<ActorAttribute>(ActorStatType.AttackPower);
            ActorAttribute def = cs.GetStat<ActorAttribute>(ActorStatType.ArmorClass);
            ActorAttribute wisAtk = cs.GetStat<ActorAttribute>(ActorStatType.SpellPower);
            ActorAttribute wisDef = cs.GetStat<ActorAttribute>(ActorStatType.MagicalDefense);
            ActorAttribute speAtk = cs.GetStat<ActorAttribute>(ActorStatType.CriticalHitPower);
            ActorAttribute speDef = cs.GetStat<ActorAttribute>(ActorStatType.ToughnessPower);
            ActorAttribute acc = cs.GetStat<ActorAttribute>(ActorStatType.HitPower);
            ActorAttribute dodge = cs.GetStat<ActorAttribute>(ActorStatType.DodgePower);
            ActorAttribute fatalAtk = cs.GetStat<ActorAttribute>(ActorStatType.SkillHitPower);
            ActorAttribute fatalDef = cs.GetStat<ActorAttribute>(ActorStatType.ResistencePower);
            ActorAttribute acterSpeed = cs.GetStat<ActorAttribute>(ActorStatType.AttackSpeedPower);
             ActorAttribute moveSpeed = cs.GetStat<ActorAttribute>(ActorStatType.MoveSpeed);
            // Fourteen combat entries. Magic attack is placed before physical defense, so list
            // order differs from the lookup order above. The last two use ShowFloat, while the
            // others use ShowInt.
            _battlePropList = new List<Pair<string, string>>()
             {
                new Pair<string, string>(hp.DisplayName,hp.StatValue.ShowInt().ToString()),//生命
                new Pair<string, string>(atk_par.DisplayName,atk_par.StatValue.ShowInt().ToString()),//对敌
                new Pair<string, string>(atk.DisplayName,atk.StatValue.ShowInt().ToString()),//物攻
                new Pair<string, string>(wisAtk.DisplayName,wisAtk.StatValue.ShowInt().ToString()),//法攻
                new Pair<string, string>(def.DisplayName,def.StatValue.ShowInt().ToString()),//物防
                new Pair<string, string>(wisDef.DisplayName,wisDef.StatValue.ShowInt().ToString()),//法防
                new Pair<string, string>(speAtk.DisplayName,speAtk.StatValue.ShowInt().ToString()),//暴击
                new Pair<string, string>(speDef.DisplayName,speDef.StatValue.ShowInt().ToString()),//韧性
                new Pair<string, string>(acc.DisplayName,acc.StatValue.ShowInt().ToString()),//命中
                new Pair<string, string>(dodge.DisplayName,dodge.StatValue.ShowInt().ToString()),//闪避
                new Pair<string, string>(fatalAtk.DisplayName,fatalAtk.StatValue.ShowInt().ToString()),//致命
                new Pair<string, string>(fatalDef.DisplayName,fatalDef.StatValue.ShowInt().ToString()),//反致命
                
                new Pair<string, string>(acterSpeed.DisplayName,acterSpeed.StatValue.ShowFloat().ToString()),//攻速
                new Pair<string, string>(moveSpeed.DisplayName,moveSpeed.StatValue.ShowFloat().ToString()),//移速
            };
        }
        /// <summary>
        /// Refreshes both stat lists and then the header fields. It is public so it can be called
        /// again to re-read current stats once SetLayout has built the lists.
        /// </summary>
        public void InitAllData()
        {
        
            SetBaiscProps();
            SetBattleProps();
            SetStaticShowProps();
        }

        /// <summary>
        /// Fetches the four stats again and rewrites each entry whose label equals a stat's display
        /// name, then sends the whole list to slot 7. An entry labelled with strength's name
        /// therefore gets strength.StatValue.ShowInt(). If two stats shared a display name, the
        /// later check would overwrite the earlier one in the same entry.
        /// </summary>
        void SetBaiscProps()
        {
            if (charaInfo == null)
            {
                return;
            }
            CharacterStats cs = charaInfo.Stats;
            ActorAttribute strength = cs.GetStat<ActorAttribute>(ActorStatType.Strength);
            ActorAttribute speed = cs.GetStat<ActorAttribute>(ActorStatType.Agility);
            ActorAttribute wisdom = cs.GetStat<ActorAttribute>(ActorStatType.Intellegence);
            ActorAttribute endurance = cs.GetStat<ActorAttribute>(ActorStatType.Endurance);

            // _baiscPropList is created only in SetLayout, so this loop relies on SetLayout having
            // run with a non-null charaInfo.
            for (int i = 0; i < _baiscPropList.Count; i++)
            {
                if (_baiscPropList[i].first == strength.DisplayName)
                    _baiscPropList[i].second = strength.StatValue.ShowInt().ToString();
                if (_baiscPropList[i].first == speed.DisplayName)
                    _baiscPropList[i].second = speed.StatValue.ShowInt().ToString();
                if (_baiscPropList[i].first == wisdom.DisplayName)
                    _baiscPropList[i].second = wisdom.StatValue.ShowInt().ToString();
                if (_baiscPropList[i].first == endurance.DisplayName)
                    _baiscPropList[i].second = endurance.StatValue.ShowInt().ToString();
            }
            onUpdateLst(7, _baiscPropList);
        }

        /// <summary>
        /// Same label-matching refresh as the basic stats, over the fourteen combat stats. The
        /// finished list goes to slot 9.
        /// </summary>
        void SetBattleProps()
        {
            if (charaInfo == null)
            {
                return;
            }
            CharacterStats cs = charaInfo.Stats;
            ActorAttribute hp = cs.GetStat<ActorAttribute>(ActorStatType.Health);
            ActorAttribute atk_par = cs.GetStat<ActorAttribute>(ActorStatType.ParryPower);
            ActorAttribute atk = cs.GetStat<ActorAttribute>(ActorStatType.AttackPower);
            ActorAttribute def = cs.GetStat<ActorAttribute>(ActorStatType.ArmorClass);
            ActorAttribute wisAtk = cs.GetStat<ActorAttribute>(ActorStatType.SpellPower);
            ActorAttribute wisDef = cs.GetStat<ActorAttribute>(ActorStatType.MagicalDefense);
            ActorAttribute speAtk = cs.GetStat<ActorAttribute>(ActorStatType.CriticalHitPower);
            ActorAttribute speDef = cs.GetStat<ActorAttribute>(ActorStatType.ToughnessPower);
            ActorAttribute acc = cs.GetStat<ActorAttribute>(ActorStatType.HitPower);
            ActorAttribute dodge = cs.GetStat<ActorAttribute>(ActorStatType.DodgePower);
            ActorAttribute fatalAtk = cs.GetStat<ActorAttribute>(ActorStatType.SkillHitPower);
            ActorAttribute fatalDef = cs.GetStat<ActorAttribute>(ActorStatType.ResistencePower);
            ActorAttribute acterSpeed = cs.GetStat<ActorAttribute>(ActorStatType.AttackSpeedPower);
            ActorAttribute moveSpeed = cs.GetStat<ActorAttribute>(ActorStatType.MoveSpeed);


            // Each entry is compared against every stat. Entries whose label matches none of them
            // keep their previous value.
            for (int i = 0; i < _battlePropList.Count; i++)
            {
                if (_battlePropList[i].first == hp.DisplayName)
                    _battlePropList[i].second = hp.StatValue.ShowInt().ToString();//生命
                if (_battlePropList[i].first == atk_par.DisplayName)
                    _battlePropList[i].second = atk_par.StatValue.ShowInt().ToString();//对敌
                if (_battlePropList[i].first == atk.DisplayName)
                    _battlePropList[i].second = atk.StatValue.ShowInt().ToString();//物攻
                if (_battlePropList[i].first == wisAtk.DisplayName)
                    _battlePropList[i].second = wisAtk.StatValue.ShowInt().ToString();//法攻
                if (_battlePropList[i].first == def.DisplayName)
                    _battlePropList[i].second = def.StatValue.ShowInt().ToString();//物防
                if (_battlePropList[i].first == wisDef.DisplayName)
                    _battlePropList[i].second = wisDef.StatValue.ShowInt().ToString();//法防
                if (_battlePropList[i].first == speAtk.DisplayName)
                    _battlePropList[i].second = speAtk.StatValue.ShowInt().ToString();//暴击
                if (_battlePropList[i].first == speDef.DisplayName)
                    _battlePropList[i].second = speDef.StatValue.ShowInt().ToString();//韧性
                if (_battlePropList[i].first == acc.DisplayName)
                    _battlePropList[i].second = acc.StatValue.ShowInt().ToString();//命中
                if (_battlePropList[i].first == dodge.DisplayName)
                    _battlePropList[i].second = dodge.StatValue.ShowInt().ToString();//闪避
                if (_battlePropList[i].first == fatalAtk.DisplayName)
                    _battlePropList[i].second = fatalAtk.StatValue.ShowInt().ToString();//致命
                if (_battlePropList[i].first == fatalDef.DisplayName)
                    _battlePropList[i].second = fatalDef.StatValue.ShowInt().ToString();//反致命

                // Attack speed and move speed stay fractional through ShowFloat, matching how
                // SetLayout first formatted them.
                if (_battlePropList[i].first == acterSpeed.DisplayName)
                    _battlePropList[i].second = acterSpeed.StatValue.ShowFloat().ToString();//攻速
                if (_battlePropList[i].first == moveSpeed.DisplayName)
                    _battlePropList[i].second = moveSpeed.StatValue.ShowFloat().ToString();//移速

            }
            onUpdateLst(9, _battlePropList);

        }

        /// <summary>
        /// Avatar, name, level and reborn count come from DataStorage's record for this id, while
        /// the profession comes from charaInfo. If the id is not a key in dict_character_info,
        /// nothing here is written and the widgets keep their previous contents.
        /// </summary>
        void SetStaticShowProps()
        {
            if (DataStorage.Instance.dict_character_info.ContainsKey(_charaId))
            {
                _charAvatar = DataStorage.Instance.dict_character_info[_charaId].avatar;
                _charName = DataStorage.Instance.dict_character_info[_charaId].name;
                // Goes through the lv setter, so text slot 5 only changes if the stored level
                // differs from the cached one.
                lv = DataStorage.Instance.dict_character_info[_charaId].level;

                // Profession icon and name are set only when a config exists for the player's
                // ProfessionId. Otherwise slots 4 and 3 keep their previous contents.
                profession_config _proInfo = UIFeatureChara.GetProfessionConfigByProfressionId(charaInfo.ProfessionId);
                if (_proInfo != null)
                {
                    _careerIcon = _proInfo.icon;
                    _careerName = _proInfo.name;
                }

                // A null record takes the else branch, which clears and hides the reborn icon.
                if (DataStorage.Instance.dict_character_info[_charaId] != null)
                {
                    int reborn = DataStorage.Instance.dict_character_info[_charaId].reborn;
                    // The reborn count picks the icon name. For example, reborn 2 gives
                    // "UI_Icon_Rebirth2" and shows slot 12, while 0 or less clears the image and
                    // hides slot 12.
                    if (reborn > 0)
                    {
                        _rebirthIcon = "UI_Icon_Rebirth" + DataStorage.Instance.dict_character_info[_charaId].reborn.ToString();
                        onUpdateState_ShowOrHide(12, true);
                    }
                    else
                    {
                        _rebirthIcon = string.Empty;
                        onUpdateState_ShowOrHide(12, false);
                    }
                }
                else
                {
                    _rebirthIcon = string.Empty;
                    onUpdateState_ShowOrHide(12, false);
                }
                // VIP visibility is asked of UIFeatureChara by character id and drives slot 11
                // through _IsVip.
                _IsVip = UIFeatureChara.IsVip(_charaId);

            }
        }

       


    }
    /// <summary>
    /// Login-screen binder. info must be a PlayerManager, and anything else makes the as-cast yield
    /// null so OnStart returns without filling any widget.
    /// </summary>
    public class UIBinderItemCharaInfoLogin : UIBinder
    {
        /// <summary>
        /// Same change-only caching as the stat panel's level, here writing text slot 4.
        /// </summary>
        int _lv = 0;

        string _charName { set { onUpdateTxt(1, value); } }
        int lv
        {
            get { return _lv; }
            set
            {
                if (_lv != value)
                {
                    _lv = value;
                    onUpdateTxt(4, value.ToString());
                }
            }
        }
        /// <summary>
        /// Write-only setters. Power goes to text slot 5 and stage progress to text slot 7.
        /// </summary>
        int _force { set { onUpdateTxt(5, value.ToString()); } }

        string _levelProg { set { onUpdateTxt(7, value); } }

        string _RebornIcon { set { onUpdateImg(3, value); } }
        string _careerName { set { onUpdateTxt(2, value); } }

        string _avatarIcon { set { onUpdateImg(9, value); } }



        /// <summary>
        /// Holds a PlayerManager rather than a Player, so every character field is reached through
        /// charaInfo.player.
        /// </summary>
        private PlayerManager charaInfo;


        public UIBinderItemCharaInfoLogin(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {

        }
        public override void OnStart(object info)
        {
            base.OnStart(info);

            // The null check after the cast is what guarantees SetLayout and InitAllData always
            // see a non-null charaInfo.
            charaInfo = info as PlayerManager;

            if (charaInfo == null)
            {
                return;
            }
            SetLayout();
            InitAllData();
        }

        /// <summary>
        /// Writes label texts to slots 6 and 8, then sets the visibility of slots 1, 2, 4, 5, 6, 7
        /// and 8. SetLayout is only reached after OnStart's null check, so the state computed here
        /// is always Show.
        /// </summary>
        void SetLayout()
        {
            onUpdateTxt(6, DataParserHelper.getMessage(4466));//锦囊等级
            onUpdateTxt(8, DataParserHelper.getMessage(4646));
            UIStateType state = (charaInfo != null) ? UIStateType.Show : UIStateType.Hide;
            this.onUpdateState(1, state);
            this.onUpdateState(2, state);
            this.onUpdateState(4, state);
            this.onUpdateState(6, state);
            this.onUpdateState(5, state);
            this.onUpdateState(8, state);
            this.onUpdateState(7, state);
            if (charaInfo.player.ActorAlignment == Alignment.Player)
            {
               
            }
            else if (charaInfo.player.ActorAlignment == Alignment.Monster)
            {
              
            }
        }
        /// <summary>
        /// Static fields are written first, then the power and progress fields.
        /// </summary>
        public void InitAllData()
        {
            SetStaticShowProps();
            SetProfileProps();
        }

        /// <summary>
        /// Name and level come from the live player object. Avatar and reborn count come from the
        /// DataStorage record, and each is read only when the key exists and its record is
        /// non-null.
        /// </summary>
        void SetStaticShowProps()
        {
            _charName = charaInfo.player.Name;
            // With no usable record, image slot 9 is not written and keeps whatever it showed
            // before.
            if (DataStorage.Instance.dict_character_info.ContainsKey(charaInfo.PlayerUID) && DataStorage.Instance.dict_character_info[charaInfo.PlayerUID] != null)
                _avatarIcon = DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].avatar;
           
            lv = charaInfo.player.Level.Level;
            profession_config _proInfo = UIFeatureChara.GetProfessionConfigByProfressionId(charaInfo.player.ProfessionId);
            if (_proInfo != null)
            {
                _careerName = _proInfo.name;
            }
            // Same reborn-icon rule as the stat panel but on slot 3. For example, reborn 1 gives
            // "UI_Icon_Rebirth1" shown, and 0 clears and hides the icon.
            if (DataStorage.Instance.dict_character_info.ContainsKey(charaInfo.PlayerUID) && DataStorage.Instance.dict_character_info[charaInfo.PlayerUID] != null)
            {
                int reborn = DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].reborn;
                if (reborn > 0)
                {
                    _RebornIcon = "UI_Icon_Rebirth" + DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].reborn.ToString();
                    onUpdateState_ShowOrHide(3, true);
                }
                else
                {
                    _RebornIcon = string.Empty;
                    onUpdateState_ShowOrHide(3, false);
                }
            }
            else
            {
                _RebornIcon = string.Empty;
                onUpdateState_ShowOrHide(3, false);
            }

        }

        /// <summary>
        /// Pushes power to slot 5, then builds the stage-progress text from the player's
        /// single-play stage id.
        /// </summary>
        void SetProfileProps()
        {
            //战力
            _force = charaInfo.player.Power;
            //关卡进度
            Stage _userCurStage = StageManager.CreateStage(charaInfo.singleplayStatus.StageId);
            // When CreateStage returns null, slot 7 is left untouched.
            if (_userCurStage != null)
            {
                string strTemp = DataParserHelper.getMessage(4651);
                // Every "%num%" in the message text is replaced by the stage's DisplayLevel. A
                // DisplayLevel of 12 puts "12" at each placeholder.
                string _result = strTemp.Replace("%num%", _userCurStage.DisplayLevel.ToString());
                _levelProg = _result;

            }
            //工会名
            string sGuildName = "";
            // The guild name defaults to message 4008. It is replaced by the stored guild_name
            // only when a record exists and its guild_id is nonzero.
            sGuildName = DataParserHelper.getMessage(4008);
            if (DataStorage.Instance.dict_character_info.ContainsKey(charaInfo.PlayerUID))
            {
                if (DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].guild_id != 0)
                    sGuildName = DataStorage.Instance.dict_character_info[charaInfo.PlayerUID].guild_name;
            }
            

        }


    }
     /// <summary>
     /// Profession-up binder. OnStart's info must be a boxed int character id, resolved to a player
     /// the same way as in the stat panel.
     /// </summary>
     public class UIBinderItemCharaInfo_ProfUp : UIBinder
    {
        /// <summary>
        /// CharacterStage component of the GameObject returned for slot 1. Rotate3DModel and
        /// PlayAnim3DModel act on it, and it is released before another character's model replaces
        /// it.
        /// </summary>
        private CharacterStage _ui3DModle = null;
        private GameObject _ui3DModleGO = null;
        private Character _char3DModule;
        /// <summary>
        /// Assigning the same reference again does nothing. Otherwise the character goes to
        /// onUpdateRImgByT for slot 1 with the "CharacterStage" name, and the stage component is
        /// cached. If no GameObject comes back, _ui3DModle keeps its previous value.
        /// </summary>
        private Character char3DModule
        {
            set
            {
                if (value == _char3DModule)
                    return;
                _char3DModule = value;
                _ui3DModleGO = onUpdateRImgByT(1, value, "CharacterStage");
                if (_ui3DModleGO != null)
                {
                    _ui3DModle = _ui3DModleGO.GetComponent<CharacterStage>();
                }
            }
        }

        string _careerIcon { set { onUpdateImg(2, value); } }
        string _careerMainProp { set { onUpdateTxt(3, value); } }
        string _careerDesc { set { onUpdateTxt(7, value); } }

        string _img_nametxt { set { onUpdateImg(8, value); } }

        private Player charaInfo;
        private int _charaId;
        public UIBinderItemCharaInfo_ProfUp(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {

        }
        /// <summary>
        /// Resolves the id to the local player or a newly built one. A null result stops before any
        /// model or profession fields are set.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            onUpdateTxt(4, DataParserHelper.getMessage(4647));
            _charaId = (int)info;

            if (_charaId != PlayerManager.Instance.PlayerUID)
            {
                charaInfo = CharacterManager.CreatePlayer(_charaId);

            }
            else
            {
                charaInfo = PlayerManager.Instance.player;
            }

            if (charaInfo == null)
            {
                return;
            }
            onUpdateTxt(4, DataParserHelper.getMessage(4647));//锦囊等级
            SetStaticShowProps();
        }


        /// <summary>
        /// The local player shows its OwnerActor's Chara, which requires player and OwnerActor to
        /// be non-null. Any other player releases the previous stage model and shows the built
        /// Player itself as the character.
        /// </summary>
        void SetStaticShowProps()
        {
            if (PlayerManager.Instance != null && PlayerManager.Instance.player != null && PlayerManager.Instance.player.OwnerActor != null
                && charaInfo.PlayerUID == PlayerManager.Instance.PlayerUID)
            {
                char3DModule = PlayerManager.Instance.player.OwnerActor.Chara;
            }
            else if (charaInfo != null && charaInfo.PlayerUID != PlayerManager.Instance.PlayerUID)
            {
                //回收旧模型
                if (_ui3DModle != null)
                    _ui3DModle.Release();
                char3DModule = charaInfo;
            }

            // Profession icon, name image, main-stat text and description are set only when a
            // config exists. The next-profession award is set in either case.
            profession_config _proInfo = UIFeatureChara.GetProfessionConfigByProfressionId(charaInfo.ProfessionId);
            if (_proInfo != null)
            {
                _careerIcon = _proInfo.icon;
                _img_nametxt = UIFeatureChara.GetProfImgName(charaInfo);
                _careerMainProp = UIFeatureChara.GetProfMainPropName(charaInfo);
                _careerDesc = _proInfo.description;
            }

            SetNextProfAward(charaInfo);
        }

        /// <summary>
        /// Asks UIFeatureChara for the next profession config. When one exists, slot 6 gets message
        /// 4648 followed directly by award_type, slot 5 gets award_desc and image slot 9 gets
        /// award_icon. When none exists, those widgets keep their previous contents.
        /// </summary>
        void SetNextProfAward(Player c)
        {
            profession_config _info = UIFeatureChara.GetNextProf(c);
            if (_info != null)
            {
                onUpdateTxt(6, DataParserHelper.getMessage(4648) + _info.award_type);
                onUpdateTxt(5, _info.award_desc);
                onUpdateImg(9, _info.award_icon);
            }

        }
      

        /// <summary>
        /// Recycles only a player that OnStart built from a non-local id. The shared local player
        /// object is left alone.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            if (charaInfo != null && _charaId != PlayerManager.Instance.PlayerUID)
            {
                charaInfo.Recycle();
            }
        }

        /// <summary>
        /// Rotates the staged model by the given delta with the flag set to true. Before a stage
        /// component exists, this does nothing.
        /// </summary>
        public void Rotate3DModel(float deltaRotate)
        {
            if (_ui3DModle != null)
            {
                _ui3DModle.RotateActor(deltaRotate, true);
            }
        }

        /// <summary>
        /// Triggers the stage's animation. This is likewise a no-op until a stage component has
        /// been cached.
        /// </summary>
        public void PlayAnim3DModel()
        {
            if (_ui3DModle != null)
            {
                _ui3DModle.TriggerAnimation();
            }
        }
        bool hasInit = false;
        bool showAvter = false;

       
    }
}
