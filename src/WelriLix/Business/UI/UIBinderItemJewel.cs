/*
 * Binds one jewel row in the jewel selection list. It shows the jewel and decides whether it is
 * the jewel already set in UIBinderJewelSelect_Chara.jewelSlot, which switches between two buttons
 * and changes which count is shown. The equip and remove buttons read the equipment slot type and
 * the socket index from TD.val, where UIBinderItemEquipSlot.Check and
 * UIBinderItemJewelSlot.OnItemJewelSlotButton wrote them. They add 1 to the stored zero-based list
 * index to form the socket position sent to Protocol_character. For example, index 0 is sent as
 * position 1.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderItemJewel : UIBinder
    {
        ///////////////////////////////// 自身属性 /////////////////////////////////
        Jewel jewel;
        /// <summary>
        /// Backing field for alreadyEquip, which GetCount reads to pick its count source.
        /// </summary>
        bool _alreadyEquip;
        ////////////////////////////////////////////////////////////////////

        public UIBinderItemJewel(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }

        ////////////////////////////////////////////////////////////////////

        string _jewelIcon
        {
            set
            {
                onUpdateImg(1, value);
            }
        }

        Color _jewelQuality
        {
            set
            {
                onUpdateColor(2, value);
            }
        }

        string _jewelName
        {
            set
            {
                onUpdateTxt(3, value);
            }
        }

        string _attribute
        {
            set
            {
                onUpdateTxt(4, value);
            }
        }

        string _count
        {
            set
            {
                onUpdateTxt(5, value);
            }
        }

        bool alreadyEquip
        {
            get
            {
                return _alreadyEquip;
            }

            set
            {
                // States 6 and 7 are kept opposite, so only one of the two buttons is shown at a
                // time.
                _alreadyEquip = value;
                if (value)
                {
                    onUpdateState(6, UIStateType.Hide);
                    onUpdateState(7, UIStateType.Show);
                }
                else
                {
                    onUpdateState(6, UIStateType.Show);
                    onUpdateState(7, UIStateType.Hide);
                }
            }
        }
        ////////////////////////////////////////////////////////////////////
        public override void OnStart(object itemData)
        {
            base.OnStart(itemData);
            //宝石分解
            onUpdateTxt(9, DataParserHelper.getMessage(4544));
            //宝石合成
            onUpdateName(6, DataParserHelper.getMessage(4552));
            //装备宝石
            onUpdateName(7, DataParserHelper.getMessage(4543));
            // A direct cast of null succeeds, so a null jewel just skips the rest of OnStart. Any
            // other type throws.
            jewel = (Jewel)itemData;
            if (jewel != null)
            {
                onUpdateSonItem(8, jewel);
                // False when the selected socket is empty. Otherwise jewels are matched by UId,
                // not by Id.
                alreadyEquip = UIBinderJewelSelect_Chara.jewelSlot.jewel != null && jewel.UId == UIBinderJewelSelect_Chara.jewelSlot.jewel.UId;
                GetCount();
            }
        }

        /// <summary>
        /// For the jewel already set, this shows how many of the same Id remain in the bag, or "0"
        /// if none do. For any other jewel it shows that jewel's own stack.
        /// </summary>
        void GetCount()
        {
            if (alreadyEquip)
            {
                //获取背包中相同属性宝石【已装配宝石时显示】
                Jewel j = UIFeatureBag.GetJewelInBag(jewel.Id);
                if (j != null)
                    _count = j.Stack.ToString();
                else
                    _count = "0";
            }
            else
            {
                //获取点击宝石的数量【未装配宝石时显示】
                _count = jewel.Stack.ToString();
            }
        }

        /// <summary>
        /// 装备宝石按钮
        /// </summary>
        public void onEquipJewelButton()
        {
            //装备类型
            int equipSlot = (int)TD.val["EquipmentDetail_slotType"];
            //宝石位置
            int pos = (int)TD.val["ReplaceJewel_jewelPos"] + 1;

            // The slot type and the position come from TD.val entries that must have been written
            // before this button is pressed.
            int jewelId = jewel.Id;

            // Called before each jewel request here and in UIBinderJewelInlay.
            // UIBinderJewelInlay.RepJewelSlotChanged later calls ShowModifiedAttributePairStrings.
            UIFeatureCommon.SaveCharacterAttribute();
            Protocol_character.EquipSlotUseJewel(equipSlot, pos, jewelId);
            // The skip flag is set before playing the equip-jewel effect.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            AudioManager.Instance.PlayUISE( UIFmodEventEnum.UI_FMODEVENT_EQUIP_JEWEL );
        }

        /// <summary>
        /// 卸下宝石按钮
        /// </summary>
        public void onRemoveJewelFromSlotButton()
        {
            // Uses the same TD.val keys and the same +1 position rule as onEquipJewelButton.
            UIFeatureCommon.SaveCharacterAttribute();
            Protocol_character.EquipSlotRemoveJewel((int)TD.val["EquipmentDetail_slotType"],
            (int)TD.val["ReplaceJewel_jewelPos"] + 1);
        }
    }
}
