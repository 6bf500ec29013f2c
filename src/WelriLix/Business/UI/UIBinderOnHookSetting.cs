/*
 * Auto-sell settings panel for five equipment qualities. OnStart writes the labels and loads each
 * quality's AutoSellEquipment flag from BattleManager into a 0/1 field. Each Sync*Setting handler
 * flips one flag and then sends all five through Protocol_character.SyncSetting. The flags are
 * kept in this binder; the code here sends them but doesn't write them into AutoSellEquipment.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderOnHookSetting : UIBinder {
        public UIBinderOnHookSetting(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {
        }

        private string _White { set { onUpdateTxt(1, value); } }
        private string _Green { set { onUpdateTxt(2, value); } }
        private string _Blue { set { onUpdateTxt(3, value); } }
        private string _Purple { set { onUpdateTxt(4, value); } }
        private string _Orange { set { onUpdateTxt(5, value); } }
        private string _Des { set { onUpdateTxt(6, value); } }
        /// <summary>
        /// Auto-sell flag per quality: 1 when auto-sell is on, 0 when off.
        /// </summary>
        private int _ToggleWhite;
        private int _ToggleGreen;
        private int _ToggleBlue;
        private int _TogglePurple;
        private int _ToggleOrange;
        /// <summary>
        /// Each setter stores the flag and updates its toggle widget, which receives true while
        /// auto-sell is off.
        /// </summary>
        private int ToggleWhite {
            get {
                return _ToggleWhite;
            }
            set {
                _ToggleWhite = value;
                onUpdateToggle(7, value == 0);
            }
        }
        private int ToggleGreen {
            get {
                return _ToggleGreen;
            }
            set {
                _ToggleGreen = value;
                onUpdateToggle(8, value == 0);
            }
        }
        private int ToggleBlue {
            get {
                return _ToggleBlue;
            }
            set {
                _ToggleBlue = value;
                onUpdateToggle(9, value == 0);
            }
        }
        private int TogglePurple {
            get {
                return _TogglePurple;
            }
            set {
                _TogglePurple = value;
                onUpdateToggle(10, value == 0);
            }
        }
        private int ToggleOrange {
            get {
                return _ToggleOrange;
            }
            set {
                _ToggleOrange = value;
                onUpdateToggle(11, value == 0);
            }
        }

        public override void OnStart() {
            base.OnStart();
            _White = DataParserHelper.getMessage(4149);
            _Green = DataParserHelper.getMessage(4150);
            _Blue = DataParserHelper.getMessage(4151);
            _Purple = DataParserHelper.getMessage(4152);
            _Orange = DataParserHelper.getMessage(4153);
            _Des = DataParserHelper.getMessage(4154);
            onUpdateName(12, DataParserHelper.getMessage(4015));
            // Each flag is assigned through its property, so the toggle widget is set at the same
            // time.
            if(BattleManager.Instance.BattleSetting.AutoSellEquipment[ItemQualityType.White]) {
                ToggleWhite = 1;
            } else {
                ToggleWhite = 0;
            }
            if (BattleManager.Instance.BattleSetting.AutoSellEquipment[ItemQualityType.Green]) {
                ToggleGreen = 1;
            } else {
                ToggleGreen = 0;
            }
            if (BattleManager.Instance.BattleSetting.AutoSellEquipment[ItemQualityType.Blue]) {
                ToggleBlue = 1;
            } else {
                ToggleBlue = 0;
            }
            if (BattleManager.Instance.BattleSetting.AutoSellEquipment[ItemQualityType.Purple]) {
                TogglePurple = 1;
            } else {
                TogglePurple = 0;
            }
            if (BattleManager.Instance.BattleSetting.AutoSellEquipment[ItemQualityType.Orange]) {
                ToggleOrange = 1;
            } else {
                ToggleOrange = 0;
            }
        }

        /// <summary>
        /// Closes this panel by its own instance id; no setting is sent on close.
        /// </summary>
        public override void OnBtnClose() {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Flips the white flag between 0 and 1, then sends all five flags, not only the changed
        /// one.
        /// </summary>
        public void SyncWhiteSetting() {
            if (ToggleWhite == 0) {
                ToggleWhite = 1;
            } else {
                ToggleWhite = 0;
            }
            SyncSetting();
        }

        public void SyncGreenSetting() {
            if(ToggleGreen == 0) {
                ToggleGreen = 1;
            } else {
                ToggleGreen = 0;
            }
            SyncSetting();
        }

        public void SyncBlueSetting() {
            if (ToggleBlue == 0) {
                ToggleBlue = 1;
            } else {
                ToggleBlue = 0;
            }
            SyncSetting();
        }

        public void SyncPurpleSetting() {
            if (TogglePurple == 0) {
                TogglePurple = 1;
            } else {
                TogglePurple = 0;
            }
            SyncSetting();
        }

        public void SyncOrangeSetting() {
            if (ToggleOrange == 0) {
                ToggleOrange = 1;
            } else {
                ToggleOrange = 0;
            }
            SyncSetting();
        }

        /// <summary>
        /// Sends the flags under "sell_rare" in a fixed order: white, green, blue, purple, orange.
        /// </summary>
        public void SyncSetting() {
            Protocol_character.SyncSetting("sell_rare", ToggleWhite, ToggleGreen, ToggleBlue, TogglePurple, ToggleOrange);
        }
    }
}
