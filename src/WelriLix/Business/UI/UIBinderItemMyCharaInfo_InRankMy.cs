/*
 * Fills the player's own character card in a ranking view from a character id passed to OnStart.
 * The id keys DataStorage's dict_character_info. SetStaticShowProps writes the avatar, name,
 * career, rebirth badge and VIP mark, and SetProfileProps writes the guild line. InitAllData runs
 * both and is public, so it can be called again to redraw from the currently stored data.
 */
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;
using TD = WelriLix.Module.Data.TD;


namespace WelriLix.Business.UI
{
    public class UIBinderItemMyCharaInfo_InRankMy:UIBinder
    {
        /// <summary>
        /// Last level written to widget 4. The lv setter skips the update when the value is
        /// unchanged, so with the initial 0, a level of 0 is never written.
        /// </summary>
        private int _lv;
		private int _charaId;
		
        public UIBinderItemMyCharaInfo_InRankMy(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }
        #region Set Props
        private int _charID
        {
            set
            {
                this.onUpdateTxt(6, "ID: " + value);
            }
        }

        private string _charName
        {
            set
            {
                this.onUpdateTxt(7, value);
            }
        }

        private string _charAvatar
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }

        private int lv
        {
            get
            {
                return _lv;
            }
            set
            {
                if (_lv != value)
                {
                    _lv = value;
                    this.onUpdateTxt(4, value.ToString());
                }
            }
        }

        private string _guild
        {
            set
            {
                this.onUpdateTxt(10, value);
            }
        }

        private bool _IsVip
        {
            set
            { 
                if(value == true)
                {
                     onUpdateState(2,UIStateType.Show);
                }
                else
                {
                    onUpdateState(2,UIStateType.Hide);
                }
            }
        }
        private string _careerIcon
        {
            set
            {
                this.onUpdateImg(9, value);
            }
        }

        private string _careerName
        {
            set
            {
                this.onUpdateTxt(8, value);
            }
        }
        private string _rebirthIcon
        {
            set
            {
                this.onUpdateImg(3, value);
            }
        }
        #endregion

        public override void OnStart(object info)
        {
            base.OnStart(info);
            // The argument must be a boxed int; any other type makes this cast throw.
            _charaId = (int)info;
            this.onUpdateTxt(5, DataParserHelper.getMessage(10030));
            this.onUpdateTxt(11, DataParserHelper.getMessage(4644));
            InitAllData();      
        }

        public void InitAllData()
        {
            SetStaticShowProps();
            SetProfileProps();
        }


        /// <summary>
        /// Nothing is written when the id is not in dict_character_info.
        /// </summary>
        private void SetStaticShowProps()
        {
            if (DataStorage.Instance.dict_character_info.ContainsKey(_charaId))
            {
                _charAvatar = DataStorage.Instance.dict_character_info[_charaId].avatar;
                _charName = DataStorage.Instance.dict_character_info[_charaId].name;
                profession_config config = UIFeatureChara.GetProfessionConfigByProfressionId(_charaId);
                if (config != null)
                {
                    _careerIcon = config.icon;
                    _careerName = config.name;
                }
                int reborn = DataStorage.Instance.dict_character_info[_charaId].reborn;
                // A positive rebirth count picks the badge by name, so 2 gives "UI_Icon_Rebirth2",
                // and turns widget 3 on. Zero or less clears the image and turns widget 3 off.
                if (reborn > 0)
                {
                    _rebirthIcon = "UI_Icon_Rebirth" + DataStorage.Instance.dict_character_info[_charaId].reborn.ToString();
                    onUpdateState_ShowOrHide(3, true);
                }
                else
                {
                    _rebirthIcon = string.Empty;
                    onUpdateState_ShowOrHide(3, false);
                }
                // The VIP mark in widget 2 is shown or hidden according to UIFeatureChara.IsVip.
                _IsVip = UIFeatureChara.IsVip(_charaId);
            }       
        }

        /// <summary>
        /// 信息会变化的属性, 只设置新的, 原来的不变的不用变
        /// </summary>
        private void SetProfileProps()
        {
            if (DataStorage.Instance.dict_character_info.ContainsKey(_charaId))
            {
                // Message 4008 is the default guild name, kept when guild_id is 0. Either it or
                // the character's guild name fills the %name% token of message 4652.
                string guildName = DataParserHelper.getMessage(4008);
                if (DataStorage.Instance.dict_character_info[_charaId].guild_id != 0)
                {
                    guildName = DataStorage.Instance.dict_character_info[_charaId].guild_name;
                }
                string str = DataParserHelper.getMessage(4652);
                str = str.Replace("%name%", guildName);
                _guild = str; 
            }       
        }
    }
}
