/*
 * Fills the main character panel for one id with a 3D model, four base attributes (strength,
 * agility, intelligence and endurance) and the equipment slots. OnStart gets the Player the same
 * way as the other info panels: the live local player for the own id, or one built by
 * CharacterManager.CreatePlayer otherwise. It then builds the attribute list of display-name and
 * value pairs and assigns the model and the equipment. InitAllData later rewrites the attribute
 * values in place and reassigns the model. OnEnd recycles a Player created here.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.UI;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Util;
namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfoInCharaMain : UIBinder
    {
        private CharacterStage _ui3DModle = null;
        private GameObject _ui3DModleGO = null;
        private GameSystem.Character _char3DModule = null;
        //玩家信息
        GameSystem.Character char3DModule
        {
            set
            {
                // Returns early when the same Character is assigned again. A null result from
                // onUpdateRImgByT keeps the previous _ui3DModle.
                if ( value == this._char3DModule) { return; }
                this._char3DModule = value;
                _ui3DModleGO = this.onUpdateRImgByT((int)enUIBinder_CharaInfoInCharaMain.Chara, value, "CharacterStage");
                if (_ui3DModleGO != null)
                {
                    _ui3DModle = _ui3DModleGO.GetComponent<CharacterStage>();
                }
            }
        }
        public UIBinderItemCharaInfoInCharaMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private Player charaInfo = null;
        int _charaId = 0;
        /// <summary>
        /// Built in OnStart; SetBaiscProps only rewrites its values, so InitAllData relies on
        /// OnStart having run first.
        /// </summary>
        List<Pair<string, string>> _baiscPropList;
        List<EquipmentSlot> equipList = new List<EquipmentSlot>();
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // info must be a boxed int id, or this cast throws.
            _charaId = (int)info;
            if (_charaId != GameSystem.PlayerManager.Instance.PlayerUID)
            {
                charaInfo = GameSystem.CharacterManager.CreatePlayer(_charaId);
            }
            else
            {
                charaInfo = GameSystem.PlayerManager.Instance.player;
            }
            // With no Player, no attributes, model or equipment are drawn, and _baiscPropList
            // stays null.
            if (charaInfo == null)
            {
                return;
            }
            var stats = charaInfo.Stats;
            var atts = stats.GetStat<ActorAttribute>(ActorStatType.Strength);
            var atts2 = stats.GetStat<ActorAttribute>(ActorStatType.Agility);
            var atts3 = stats.GetStat<ActorAttribute>(ActorStatType.Intellegence);
            var atts4 = stats.GetStat<ActorAttribute>(ActorStatType.Endurance);
            // Each value is the stat's StatValue through ShowInt, turned into text.
            _baiscPropList = new List<Pair<string, string>>()
            {
                new Pair<string, string>(atts.DisplayName, atts.StatValue.ShowInt().ToString()),
                new Pair<string, string>(atts2.DisplayName, atts2.StatValue.ShowInt().ToString()),
                new Pair<string, string>(atts3.DisplayName,atts3.StatValue.ShowInt().ToString()),
                new Pair<string, string>(atts4.DisplayName,atts4.StatValue.ShowInt().ToString()),
            };
            onUpdateLst((int)enUIBinder_CharaInfoInCharaMain.BaiscPropsLst, _baiscPropList);
            SetStaticShowProps();
            SetEquips();
        }

        public void InitAllData()
        {
            SetBaiscProps();
            SetStaticShowProps();
        }

        void SetBaiscProps()
        {
            if (charaInfo == null)
            {
                return;
            }
            var stats = charaInfo.Stats;
            var atts = stats.GetStat<ActorAttribute>(ActorStatType.Strength);
            var atts2 = stats.GetStat<ActorAttribute>(ActorStatType.Agility);
            var atts3 = stats.GetStat<ActorAttribute>(ActorStatType.Intellegence);
            var atts4 = stats.GetStat<ActorAttribute>(ActorStatType.Endurance);

            // Rows are matched by display name, so each row gets its stat's new value whatever its
            // position in the list.
            for (int i = 0; i < _baiscPropList.Count; i++)
            {
                if (_baiscPropList[i].first == atts.DisplayName)
                {
                    _baiscPropList[i].second = atts.StatValue.ShowInt().ToString();
                }
                    
                if (_baiscPropList[i].first == atts2.DisplayName)
                {
                    _baiscPropList[i].second = atts2.StatValue.ShowInt().ToString();
                }

                if (_baiscPropList[i].first == atts3.DisplayName)
                {
                    _baiscPropList[i].second = atts3.StatValue.ShowInt().ToString();
                }

                if (_baiscPropList[i].first == atts4.DisplayName)
                {
                    _baiscPropList[i].second = atts4.StatValue.ShowInt().ToString();
                }
            }

            onUpdateLst((int)enUIBinder_CharaInfoInCharaMain.BaiscPropsLst, _baiscPropList);
        }

        void SetStaticShowProps()
        {
            if (GameSystem.PlayerManager.Instance != null
                    && GameSystem.PlayerManager.Instance.player != null
                    && GameSystem.PlayerManager.Instance.player.OwnerActor != null
                    && charaInfo != null
                    && charaInfo.PlayerUID == GameSystem.PlayerManager.Instance.PlayerUID
             )
            {
                char3DModule = GameSystem.PlayerManager.Instance.player.OwnerActor.Chara;
            }
            else if (charaInfo != null && charaInfo.PlayerUID != GameSystem.PlayerManager.Instance.PlayerUID)
            {
                // For another character, the old stage is released and _char3DModule cleared. This
                // stops the setter from skipping the assignment when the same Player is given
                // again.
                if (_ui3DModle != null)
                {
                    _ui3DModle.Release();
                    this._char3DModule = null;
                }
                char3DModule = charaInfo;
            }
        }

        public void SetEquips()
        {
            // Reads charaInfo without a null check, so it relies on OnStart having found a Player.
            Dictionary<EquipmentSlotType, EquipmentSlot> slots = charaInfo.equipmentSlots.Slots;
            equipList.Clear();
            // Slot types 1 to 7 are read in that order into the list, and the Slots dictionary
            // must hold each of those keys.
            for (int i = 0; i < 7; i++)
            {
                equipList.Add(slots[(EquipmentSlotType)(i + 1)]);
            }
            onUpdateLst((int)enUIBinder_CharaInfoInCharaMain.EquipsLst, equipList);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Only a Player built by CreatePlayer is recycled; the shared local player object is
            // left alone.
            if(charaInfo != null && _charaId != GameSystem.PlayerManager.Instance.PlayerUID)
            {
                charaInfo.Recycle();
            }
        }

        /// <summary>
        /// Does nothing until char3DModule has found a CharacterStage in the model slot.
        /// </summary>
        public void Rotate3DModel(float deltaRotate)
        {
            if(_ui3DModle != null)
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
