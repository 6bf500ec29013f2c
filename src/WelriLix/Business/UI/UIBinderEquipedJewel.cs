/*
 * Shows a jewel that is equipped in a gear socket, read from TD.obj under
 * "InventorySelectedJewel", and lets the player remove it. OnStart fills the icon, the quality
 * colour, the name, a type taken from the jewel's stat keys, its first stat string and its stack
 * count. onRemoveJewelFromSlotButton walks the player's equipment slots and sends one removal
 * request for each socket holding a jewel with the same id and level. It then broadcasts
 * "RemoveUI_EquipedJewel".
 */
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderEquipedJewel : UIBinder
    {
        private Jewel jewel;

        public UIBinderEquipedJewel(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private string _jewelIcon { set { onUpdateImg(1, value); } }
        private Color _jewelQuality { set { onUpdateColor(2, value); } }
        private string _jewelName { set { onUpdateTxt(3, value); } }
        private string _jewelType { set { onUpdateTxt(4, value); } }
        private string _attribute { set { onUpdateTxt(5, value); } }
        private string _count { set { onUpdateTxt(6, value); } }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(8, DataParserHelper.getMessage(4545));
            onUpdateTxt(9, DataParserHelper.getMessage(4546));
            onUpdateTxt(10, DataParserHelper.getMessage(4544));
            onUpdateName(7, DataParserHelper.getMessage(4543));
            jewel = (Jewel)TD.obj["InventorySelectedJewel"];
            _jewelIcon = jewel.Icon.name;
            _jewelQuality = jewel.Quality.color;
            _jewelName = jewel.Name;
            string category = string.Empty;
            // The loop keeps overwriting category, so the last enumerated stat type is shown. With
            // no stats the text stays empty.
            foreach (KeyValuePair<ActorStatType, ActorStat> entry in jewel.Stats.Stats)
            {
                category = entry.Key.ToString();
            }
            _jewelType = category;
            _attribute = string.Empty;
            // Takes only the first entry of StatsStringList and then breaks. An empty list leaves
            // the attribute text empty.
            foreach (ActorStatType key in jewel.Stats.StatsStringList.Keys)
            {
                _attribute = jewel.Stats.StatsStringList[key];
                break;
            }
            _count = jewel.Stack.ToString();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void onRemoveJewelFromSlotButton()
        {
            // Every equipment slot is checked. Within a slot, sockets are scanned in index order,
            // and the first empty socket ends that slot's scan through the inner break.
            foreach (KeyValuePair<EquipmentSlotType, EquipmentSlot> entry in PlayerManager.Instance.player.equipmentSlots.Slots)
            {
                EquipmentSlotType equipmentType = entry.Key;
                for (int i = 0; i < entry.Value.JewelSlots.Count; i++)
                {
                    int slotIndex = i;
                    Jewel bufJewel = entry.Value.JewelSlots[i].jewel;
                    if (bufJewel != null)
                    {
                        // A match needs both the same id and the same jewel level. Several
                        // matching sockets each get their own save and request.
                        if (bufJewel.Id == jewel.Id && bufJewel.JewelLevel == jewel.JewelLevel)
                        {
                            // The character attributes are saved before each request is sent.
                            UIFeatureCommon.SaveCharacterAttribute();
                            Protocol_character.EquipSlotUseJewel((int)equipmentType, slotIndex, bufJewel.Id);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Broadcast after the loop whether or not any socket matched.
            UINotifyMgr.Broadcast("RemoveUI_EquipedJewel");
        }
    }
}
