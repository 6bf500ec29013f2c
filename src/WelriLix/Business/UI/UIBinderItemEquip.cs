/*
 * Binds one bag equipment entry, a Pair whose first value is read as the equipped flag and whose
 * second is the Equipment, to a list row with an equip button and a melt toggle. OnStart shows the
 * item, registers a new-item marker, and then sets the toggle, the equipped state and the toggle's
 * visibility, in that order. The melt selection lives in the static UIFeatureBag.equipMeltList,
 * which every row shares. TogCount counts the checked entries in that list, and all rows use it to
 * cap the selection at 6. OnEnd removes the marker with the same key that OnStart added.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;
using GameSystem.ItemSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderItemEquip : UIBinder
    {
        ///////////////////////////////// 自身属性 /////////////////////////////////
        private bool togcheck;
        /// <summary>
        /// The pair handed to OnStart. The toggle handler writes the checked value back into its
        /// first element.
        /// </summary>
        private Pair<bool, Equipment> equipinfo;
        private Equipment equip;

        /// <summary>
        /// Starts as the pair's first value and is what _Equiped shows, unless Check4EquipedOrNot
        /// overrides it.
        /// </summary>
        private bool isEquiped;
        ////////////////////////////////////////////////////////////////////
        public UIBinderItemEquip(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }
        ////////////////////////////////////////////////////////////////////

        ///////////////////////////////// 组件属性 /////////////////////////////////
        bool _Equiped
        {
            // States 3 and 13 are always set opposite to each other. The property is set-only, so
            // the shown state is not read back anywhere.
            set
            {
                if (value)
                {
                    onUpdateState(3, UIStateType.Hide);
                    onUpdateState(13, UIStateType.Show);
                }
                else
                {
                    onUpdateState(3, UIStateType.Show);
                    onUpdateState(13, UIStateType.Hide);
                }
            }
        }

        /// <summary>
        /// togcheck caches the value sent to toggle 4, because TogShowOrHide needs to read it and
        /// the widget cannot be queried here.
        /// </summary>
        bool _togCheck
        {
            get
            {
                return togcheck;
            }

            set
            {
                togcheck = value;
                onUpdateToggle(4, value);
                
            }
        }

        ////////////////////////////////////////////////////////////////////

        string _NewKey = string.Empty;
        
        ////////////////////////////////////////////////////////////////////
        public override void OnStart(object item)
        {
            base.OnStart(item);
            //装备
            onUpdateName(3, DataParserHelper.getMessage(4725));
            //分解
            onUpdateTxt(14, DataParserHelper.getMessage(4726));
			
            // item must be a Pair<bool, Equipment>. The as cast yields null for any other type,
            // and the next line then throws.
            equipinfo = item as Pair<bool, Equipment>;
            isEquiped = equipinfo.first;
            equip = equipinfo.second;
            onUpdateSonItem(11, equip);
            // For example, a slot enum value of 2 and a UId of 1001 give "28_2_1001".
            _NewKey = "28_" + ((int)equip.Slot).ToString() + "_" + equip.UId.ToString();
            // OnEnd removes this key with the same instance id and widget 12, so _NewKey must not
            // change in between.
            UIFeatureNew.instance.Add(_NewKey, insID, 12);
            // The toggle value has to be set before TogShowOrHide runs, because that method reads
            // _togCheck.
            Check4EquipOrMelt();
            Check4EquipedOrNot();
            TogShowOrHide();
        }

        /// <summary>
        /// 获取装备待分解状态
        /// </summary>
        void Check4EquipOrMelt()
        {
            // Scans the whole list with no early exit, so the last matching entry wins. With no
            // match, the setter never runs and toggle 4 keeps whatever it showed before.
            foreach( Pair<bool, Equipment> pair in UIFeatureBag.equipMeltList )
            {
                if (pair.second == equip)
                {
                    _togCheck = pair.first;
                }
            }
        }

        void Check4EquipedOrNot()
        {
            // TD.val is shared. The first row that finds this key shows as not equipped and
            // deletes the key, so only that one row is affected.
            if (TD.val.ContainsKey("EquipmentDropItemDetail"))
            {
                _Equiped = false;
                TD.val.Remove("EquipmentDropItemDetail");
            }
            else
            {
                _Equiped = isEquiped;
            }
        }

        /// <summary>
        /// isChecked is the toggle's new value. The branch depends on how many list entries are
        /// already checked.
        /// </summary>
        public void OnCheckItemEquipmentButton(bool isChecked)
        {
            int cnt;
            cnt = TogCount();
            // At 6 or more, unchecking clears this row's flags and broadcasts a refresh. Checking
            // instead shows message 4379 and forces the toggle back off.
            if (cnt >= 6)
            {
                if (false == isChecked)
                {
                    isEquiped = equipinfo.first = false;
                    _togCheck = false;
                    UINotifyMgr.Broadcast<int>("RefreshTogBtn_Tog_Check", 0);
                }
                else
                {
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4379), 400);
                    _togCheck = false;
                }
            }
            else
            {
                // Find returns null when equip is not in equipMeltList, so equip must be listed
                // there before the next lines run.
                Pair<bool, Equipment> info = UIFeatureBag.equipMeltList.Find(i => i.second == equip);
                isEquiped = equipinfo.first = isChecked;
                info.first = isChecked;
                _togCheck = isChecked;
                cnt = TogCount();
                // Broadcasts only when this check fills the sixth place. For example, 5 checked
                // plus this one makes 6, so the other rows can hide their toggles.
                if (cnt == 6)
                {
                    UINotifyMgr.Broadcast<int>("RefreshTogBtn_Tog_Check", 0);
                }
            }
        }

        /// <summary>
        /// Acts only when this row is unchecked. Checked rows keep their toggle so it can still be
        /// turned off.
        /// </summary>
        public void TogShowOrHide()
        {
            if (false == _togCheck)
            {
                if (TogCount() < 6)
                {
                    onUpdateState(4, UIStateType.Show);
                }
                else
                {
                    onUpdateState(4, UIStateType.Hide);
                }
            }
        }

        /// <summary>
        /// Static because the list is shared. The result is the same whichever row calls it, and
        /// each call walks the whole list.
        /// </summary>
        static int TogCount()
        {
            int cnt = 0;

            foreach (Pair<bool, Equipment> e in UIFeatureBag.equipMeltList)
            {
                if (e.first)
                {
                    cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// 穿戴装备
        /// </summary>
        public void OnEquipmentItemEquipButton()
        {
            // Passes this row's equipment to the shared wear routine; the result is handled
            // elsewhere.
            UIFeatureChara_Equip.EquipSlotWear(equip);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Uses the same key, instance id and widget index as the Add in OnStart.
            UIFeatureNew.instance.Remove(_NewKey, insID, 12);
        }
	}
}
