/*
 * Binds one jewel socket of an equipment slot. A locked socket shows an unlock button with a cost
 * taken from the player's equipment slot. An unlocked socket shows its jewel's name and first stat
 * string, or an empty marker. OnUnlockJewelSlot checks level, reborn and cost against
 * jewelslot_unlock_config for this row's index. If any check fails it lists the unmet conditions;
 * otherwise it opens a cost dialog whose confirm sends EquipSlotAddJewelSlot for
 * UIBinderDetailEquip_Chara.slot. Clicking an unlocked socket stores it and its index in TD, which
 * UIBinderItemJewel later reads, and opens the jewel selection panel. OnEnd removes both markers
 * and may send a tips-read request.
 */
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Util;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;


namespace WelriLix.Business.UI
{
	public class UIBinderItemJewelSlot : UIBinder
	{
        static bool alreadySetFirstCanBeUnlock = false;

        string _EmptySlotNewkey = string.Empty;
        /// <summary>
        /// Stays empty unless the holder has object 12. Add and Remove are still called with it.
        /// </summary>
        string _CanMakeSlotNewkey = string.Empty;

        private JewelSlot jewelSlot;
        /// <summary>
        /// Kept after display because the unlock dialog needs the numeric cost.
        /// </summary>
        private int addJewelSocketCost;//开宝石槽消耗
        ////////////////////////////////////////////////////////////////////
        public UIBinderItemJewelSlot( int uiPanelType, int instanceID )
            : base( uiPanelType, instanceID ) { }

        ////////////////////////////////////////////////////////////////////


        private bool _isLock
        {
            // Each of these set-only flags shows or hides a single state index (3, 4, 5 or 7).
            set
            {
                if (value)
                {
                    onUpdateState(3, UIStateType.Show);
                }
                else
                {
                    onUpdateState(3, UIStateType.Hide);
                }
            }
        }

        private bool _canBeUnlock
        {
            set
            {
                if (value)
                {
                    onUpdateState(4, UIStateType.Show);
                }
                else
                {
                    onUpdateState(4, UIStateType.Hide);
                }
            }
        }

        private int _addJewelSocketCost
        {
            get
            {
                return addJewelSocketCost;
            }

            set
            {
                addJewelSocketCost = value;
                // Stores the raw number and shows it formatted by GetAmountStyle.
                onUpdateTxt(8, UIFeatureCommon.GetAmountStyle(value));
            }
        }

        private bool _isEmpty
        {
            set
            {
                if (value)
                {
                    onUpdateState(5, UIStateType.Show);
                }
                else
                {
                    onUpdateState(5, UIStateType.Hide);
                }
            }
        }

        private bool _canReplaceJewel
        {
            set
            {
                if (value)
                {
                    onUpdateState(7, UIStateType.Show);
                }
                else
                {
                    onUpdateState(7, UIStateType.Hide);
                }
            }
        }

        /// <summary>
        /// CheckOpenSlot clears and returns this same list, so each result is valid only until the
        /// next call.
        /// </summary>
        List<string> conditions = new List<string>();


        public override void OnStart(object item)
        {
            base.OnStart(item);
            // item must be a JewelSlot. The as cast yields null otherwise, and the next line then
            // throws.
            jewelSlot = item as JewelSlot;

            // SlotId is shown 1-based. For example, EquipSlot 4 with SlotId 0 gives "31_4_1".
            _EmptySlotNewkey = "31_" + ((int)jewelSlot.EquipSlot).ToString() + "_" + (jewelSlot.SlotId + 1).ToString();

            // The can-make marker key is built only when this row's holder has a GameObject at
            // index 12.
            if (UIHub.instance.GetHolder(insID) != null)
            {
                UnityEngine.GameObject obj = UIHub.instance.GetHolder(insID).GetObj(12);
                if (obj != null)
                {
                    _CanMakeSlotNewkey = "32_" + ((int)jewelSlot.EquipSlot).ToString() + "_" + (jewelSlot.SlotId + 1).ToString();
                }
            }

            UIFeatureNew.instance.Add(_EmptySlotNewkey, insID, 11);
            UIFeatureNew.instance.Add(_CanMakeSlotNewkey, insID, 12);

            if (jewelSlot != null)
            {
                // Both calls read jewelSlot, which the null check guards.
                UpdateSlotState();
                UpdateJewel(jewelSlot);
            }
        }

        void UpdateJewel(JewelSlot slot)
        {
            if (slot != null)
            {
                if (slot.jewel != null)
                {
                    onUpdateState(10, UIStateType.Show);
                    onUpdateSonItem(10, slot.jewel);

                    string value = string.Empty;
                    // Takes the first value the dictionary enumeration yields and stops. With no
                    // stats, text 6 is empty.
                    foreach (ActorStatType key in slot.jewel.Stats.StatsStringList.Keys)
                    {
                        value = slot.jewel.Stats.StatsStringList[key];
                        break;
                    }
                    onUpdateTxt(2, slot.jewel.Name);
                    onUpdateTxt(6, value);
                }
                else
                {
                    onUpdateState(10, UIStateType.Hide);
                }
            }
        }

        public void UpdateSlotState()
        {
            // A locked socket shows only the unlock state (4). An unlocked one shows the replace
            // state (7), plus the empty state (5) when it has no jewel.
            if (jewelSlot.Locked)
            {
                _isLock = false;
                _canBeUnlock = true;
                _isEmpty = false;
                _canReplaceJewel = false;

                // The cost list comes from the player's own equipment slot for this socket's
                // EquipSlot. When the list is empty, the cost keeps its previous value, which
                // starts at 0.
                List<CommonCost> costs = PlayerManager.Instance.player.equipmentSlots.Slots[this.jewelSlot.EquipSlot].JewelSlotUnlockCosts.Costs;
                if (costs.Count > 0)
                    _addJewelSocketCost = costs[0].Value;

            }
            else
            {
                _isLock = false;
                _canBeUnlock = false;
                _canReplaceJewel = true;
                _isEmpty = jewelSlot.jewel == null;
            }
        }

        /// <summary>
        /// Adds message 4414 when the level or the reborn count is below the config, and 4407 when
        /// the cost condition string fails. An empty result means the socket can be opened.
        /// </summary>
        private List<string> CheckOpenSlot(jewelslot_unlock_config config)
        {
            conditions.Clear();
            if (DataStorage.Instance.my_character_info.level < config.level || DataStorage.Instance.my_character_info.reborn < config.reborn)
            {
                conditions.Add(DataParserHelper.getMessage(4414));
            }

            if (!DataGetHelper.CheckConditionString(config.slot_cost))
            {
                conditions.Add(DataParserHelper.getMessage(4407));
            }
            return conditions;
        }

        public void OnUnlockJewelSlot()
        {
            // Config ids are one above the list index, so row 0 reads config 1.
            jewelslot_unlock_config config = PrototypeStorage.Instance.dict_jewelslot_unlock_config.Val(curIdxInList + 1);
            List<string> checkResult = CheckOpenSlot(config);
            if (checkResult.Count == 0)
            {
                string npcSayMsg = DataParserHelper.getMessage(4755);
                // Shows a gold cost dialog for _addJewelSocketCost. Only Confirm sends the
                // request, after saving the character attributes.
                UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon((int)ENUM_CONDITION.ENUM_CONDITION_GOLD), (int)_addJewelSocketCost, npcSayMsg,
                                                    new Dictionary<UIEnum_CheckDlgBtnType, string>() 
                                                {
                                                    {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) }, 
                                                    {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) },
                                                }, btn =>
                                                {
                                                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                                                    {
                                                        UIFeatureCommon.SaveCharacterAttribute();
                                                        int equipSlot = -1;
                                                        // The equipment slot comes from
                                                        // UIBinderDetailEquip_Chara.slot, not from this
                                                        // socket's EquipSlot.
                                                        equipSlot = (int)UIBinderDetailEquip_Chara.slot.SlotType;
                                                        if (equipSlot > -1)
                                                        {
                                                            Protocol_character.EquipSlotAddJewelSlot(equipSlot);
                                                        }
                                                    }
                                                });
            }
            else
            {
                // Shows all unmet conditions together, left-aligned.
                UIHudText_ValsChangeTip.instance.Show(checkResult, UnityEngine.TextAnchor.MiddleLeft);
            }
        }

        /// <summary>
        /// 宝石格子按钮点击回调【锁定的格子无反应】
        /// </summary>
        public void OnItemJewelSlotButton()
        {
            // Clicks on locked sockets are ignored.
            if (jewelSlot.Locked)
            {
                return;
            }
            // Both values are stored before LoadUI so the opened panel and its jewel rows can read
            // them.
            TD.obj["ReplaceJewel_jewelSlot"] = jewelSlot;
            TD.val["ReplaceJewel_jewelPos"] = this.curIdxInList;
            UIHub.instance.LoadUI(UIPanelType.JewelSelect_Chara);
        }

		public override void OnEnd()
		{
            base.OnEnd();
            UIFeatureNew.instance.Remove(_EmptySlotNewkey, insID, 11);
            UIFeatureNew.instance.Remove(_CanMakeSlotNewkey, insID, 12);
            // The tips-read request is sent only when the can-make key was built and its tip value
            // is above 0. It uses the slot type and the 1-based socket id.
            if ( _CanMakeSlotNewkey != string.Empty && UIFeatureTips.getTipsValue( _CanMakeSlotNewkey ) > 0 )
            {	
                Protocol_character.TipsRead( (int)TipsTypeEnum.SLOT_CRUST_STONE, GameSystem.TipsManager.Instance.getTipsArgStr( (int)jewelSlot.EquipSlot, (int)jewelSlot.SlotId + 1 ) );
            }
		}
	}
}
