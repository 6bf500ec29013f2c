/*
 * Shows the list of equipment candidates for melting, backed by the static
 * UIFeatureBag.equipMeltList, where each entry pairs a flag with an Equipment. Assigning
 * _equipList writes the static and pushes it into list slot 1. Closing the panel broadcasts
 * "UI_SelectMeltEquip".
 */
using System.Collections.Generic;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderEquipSelect_Melt : UIBinder
    {
        bool _isEquipAndShortList;

        public UIBinderEquipSelect_Melt(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        /// <summary>
        /// The setter both stores the list and refreshes list slot 1, so any assignment updates the
        /// display.
        /// </summary>
        private List<Pair<bool, Equipment>> _equipList { get { return UIFeatureBag.equipMeltList; } set { UIFeatureBag.equipMeltList = value; onUpdateLst(1, value); } }

        public override void OnStart()
        {
            base.OnStart();
            UpdateEquipList();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Broadcast after the base end logic, so listeners hear of it each time this panel ends.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            UINotifyMgr.Broadcast("UI_SelectMeltEquip");
        }

        public void UpdateEquipList()
        {
            // Assigning the static list to itself only re-sends it to list slot 1.
            _equipList = UIFeatureBag.equipMeltList;
        }
    }
}
