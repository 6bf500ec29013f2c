/*
 * Shows one ranking entry from a UserDetail passed to OnStart: avatar, names, level, power, tower
 * stage, stage progress, group name, ladder value, rank badge, VIP mark and rebirth icon. Ranks 1
 * to 3 get a badge image and keep the group and ladder slots, while other ranks show the number
 * and hide them. OpenMyRank requests the entry's character detail and sets a flag, and
 * ReOpenMyRank, called afterwards, finds that character in DataStorage and opens the social info
 * panel once.
 */
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaDetail : UIBinder
    {
        public UIBinderItemCharaDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private int _rank
        {
            set { onUpdateTxt(1, value.ToString()); }
        }
        private string _avar
        {
            set { onUpdateImg(3, value); }
        }
        private string _nickName
        {
            set { onUpdateTxt(4, value); }
        }
        private string _characterName
        {
            set { onUpdateTxt(5, value); }
        }

        private int _level
        {
            // The level is prefixed with message 10030, so a level of 45 shows that message
            // followed by "45".
            set { onUpdateTxt(7, DataParserHelper.getMessage(10030) + value.ToString());}
        }

        private string _power
        {
            set { onUpdateTxt(6, value); }
        }

        private string _pushFigure;
        private string PushFigure
        {
            get{ return _pushFigure;}

            set
            {
                _pushFigure = value;
                onUpdateTxt(9, value);
            }
        }

        private string _groupName;
        private string GroupName
        {
            get{ return _groupName;}
            set
            {
                _groupName = value;
               onUpdateTxt(8, _groupName);
            }
        }

        private int _ladderValue;
        private int LadderValue
        {
            get{ return _ladderValue;}
            set
            {
                _ladderValue = value;
                onUpdateTxt(10, _ladderValue.ToString());
            }
        }

        private string _reborn
        {
            set { onUpdateImg(12, value ); }
        }

        private string _tower
        {
            set { onUpdateTxt(13, value); }
        }

        private UserDetail _info;
        /// <summary>
        /// info must be a UserDetail whose _pushFigure holds a whole number. The as cast gives null
        /// for any other object, and the field reads below then throw. int.Parse throws on text
        /// that is not a whole number.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            _info = info as UserDetail;
            onUpdateState(2, UIStateType.Show);
            onUpdateState(8, UIStateType.Show);
            onUpdateState(10, UIStateType.Show);
            onUpdateState(1, UIStateType.Hide);
            _avar = _info._avar;
            _nickName = _info._nickName;
            _characterName = _info._characterName;
            _level = _info._level;
            _power = DataParserHelper.getMessage(4472)+ _info._power.ToString();
            // The tower stage name joins two messages, 4297 plus the tower level and 4307 plus the
            // sub level, so level 2 with sub level 5 reads messages 4299 and 4312. When no config
            // exists for the stage id, slot 13 is left unchanged.
            var _towerConfig = UIFeatureSkyTower.GetSkyTownerConfigByStageId(_info._tower);
            if(_towerConfig != null)
            {
                _tower = DataParserHelper.getMessage(4297+_towerConfig.tower_level) + DataParserHelper.getMessage(4307+_towerConfig.sub_level);
            }
            int pushInt = int.Parse(_info._pushFigure);
            PushFigure = UIFeatureMap_Comn.GetStageNameByProgress(pushInt);
            GroupName = _info._groupName;
            LadderValue = _info.ladder_value;
            // Ranks 1 to 3 put a badge image in slot 2. Any other rank shows its number in slot 1
            // and hides slots 2, 8 and 10, which were shown above.
            if(_info._rank == 1)
            {
                onUpdateImg(2, "UI_Icon_Ranking_No1");
            }else  if(_info._rank == 2)
            {
                onUpdateImg(2, "UI_Icon_Ranking_No2");
            }else  if(_info._rank == 3)
            {
                onUpdateImg(2, "UI_Icon_Ranking_No3");
            }else
            {
                onUpdateState(1, UIStateType.Show);
                onUpdateState(2, UIStateType.Hide);
                onUpdateState(8, UIStateType.Hide);
                onUpdateState(10, UIStateType.Hide);
            }
            _rank = _info._rank;

            if(_info.isvip == 1)
            {
                onUpdateState(11, UIStateType.Show);
            }else{
                onUpdateState(11, UIStateType.Hide);
            }

            if(_info.reborn != 0)
            {
                onUpdateState(12, UIStateType.Show);
                _reborn = UIFeatureCommon.GetReBornIcon(_info.reborn);
            }
            else
            {
                onUpdateState(12, UIStateType.Hide);
            }
        }

        public void OpenMyRank()
        {
            isopen = true;
           Protocol_character.GetCharacterDetail(_info._userId);
        }

        /// <summary>
        /// isopen ties ReOpenMyRank to an earlier OpenMyRank, so the panel opens once per request.
        /// </summary>
        private bool isopen = false;
        /// <summary>
        /// Searches dict_character_info for the entry's user id, and the last match wins. If
        /// nothing matches, the id of a newly constructed character_info goes into TD.val.
        /// </summary>
        public void ReOpenMyRank()
        {
            if(isopen)
            {
                isopen = false;
                character_info info = new character_info();
                foreach (var item in DataStorage.Instance.dict_character_info.Values)
                {
                    if(item.id == _info._userId)
                    {
                        
                        info = item;
                        
                    }
                }
                TD.val.Remove("CharaInfo_CurCheck");
                TD.val["CharaInfo_CurCheck"] = info.id;
                UIHub.instance.LoadUI(UIPanelType.CharaInfoSocial);
            }
        }
    }
}
