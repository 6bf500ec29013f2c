/*
 * Shows the quick-battle panel and starts a quick battle when the player confirms. OnStart fills
 * the texts, reads how many daily buys are left for ENUM_DAILY_BUY_DAILY_BUY_QUICK_BATTLE, and
 * stores the cost of the next buy in Num. DoQuickBattle checks free space in the equipment bag
 * first. CheckToDoQuickBattle then compares the diamond stack with Num and either sends
 * Protocol_character.QuickBattle or hands the cost check to UIFeatureCommon.CheckCostMoneyEnough.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.UI;
using GameSystem;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{

    /// <summary>
    /// UIBinderQuickBattle.
    /// </summary>
    public class UIBinderQuickBattle : UIBinder
    {
        public UIBinderQuickBattle(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }

        private string _CurrencyIcon
        {
            set
            {
                this.onUpdateImg(UIImage.UIBinderQuickBattle_Per, value);
            }
        }

        private string _QuickBattleDes
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderQuickBattle_Des, value);
            }
        }

        private string _LeftQuickBattleNum
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderQuickBattle_LeftQuickBattleNum, value);
            }
        }

        private int _Num;

        /// <summary>
        /// Cost shown on the panel and later compared with the diamond stack; the setter also
        /// writes the label.
        /// </summary>
        private int Num
        {
            get { return _Num; }
            set
            {
                this._Num = value;
                this.onUpdateTxt(UIText.UIBinderQuickBattle_Num, value.ToString());
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            //离线时间延长奖励
            string num = DataParserHelper.getMessage(9008);
            // The shown count is capped at quick_battle_extra_time; with a count of 5 and a cap of
            // 3 the tip shows 3.
            int realCount = DataStorage.Instance.my_character_statistic_info.quick_battle_count;
            if (DataStorage.Instance.my_character_statistic_info.quick_battle_count > PrototypeStorage.Instance.s_battle_setting.quick_battle_extra_time)
            {
                realCount = PrototypeStorage.Instance.s_battle_setting.quick_battle_extra_time;
            }
            num = num.Replace("%num%", realCount.ToString());
            num = num.Replace("%base%", PrototypeStorage.Instance.s_battle_setting.quick_battle_base_time.ToString());
            this.onUpdateTxt(UIText.UIBinderQuickBattle_OverTimeTip, num);
            this.onUpdateTxt(UIText.UIBinderQuickBattle_Cost, DataParserHelper.getMessage(9009));
            //每日可用消耗
            this.onUpdateTxt(UIText.UIBinderQuickBattle_LeftQuickBattleTitle, DataParserHelper.getMessage(9010));
            //快速完成
            this.onUpdateTxt(UIText.UIBinderQuickBattle_QuickBattle, DataParserHelper.getMessage(9011));//"快速完成"
            this.onUpdateName(UIBtn.UIBinderQuickBattle_QuickBattle, DataParserHelper.getMessage(4000));

            int left = UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_QUICK_BATTLE);
            // A left value of -1 shows the other description and an empty count. Any other value
            // fills %num% in message 9014 with it.
            if (left == -1)//不能买了,-1标示以Vip已满
            {
                this._QuickBattleDes = DataParserHelper.getMessage(9012); //今天可用次数 
                this._LeftQuickBattleNum = string.Empty;
            }
            else
            {
                this._QuickBattleDes = DataParserHelper.getMessage(9013);
                var message_9014 = DataParserHelper.getMessage(9014);
                message_9014 = message_9014.Replace("%num%", left.ToString());
                this._LeftQuickBattleNum = message_9014;
            }
            // Enabled first, so that only the left == 0 case below disables it.
            this.onUpdateState(UIBtn.UIBinderQuickBattle_QuickBattle, UIStateType.Enable);

            this._CurrencyIcon = UIFeatureCommon.GetItemIcon(UIFeatureSysCost.GetBuyCurrencyType(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_QUICK_BATTLE));

            // A left value above 0 and a value of -1 both show the cost of buying once. A value of
            // 0 shows the last cost and keeps the button disabled.
            if (left > 0)
            {
                Num = UIFeatureSysCost.GetAllCostBuySeveralTimes(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_QUICK_BATTLE, 1);
            }
            else if (left == 0)//不能买了
            {
                onUpdateState(UIBtn.UIBinderQuickBattle_QuickBattle, UIStateType.Disable);
                Num = UIFeatureSysCost.GetLastCost(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_QUICK_BATTLE);
            }
            else
            {
                Num = UIFeatureSysCost.GetAllCostBuySeveralTimes(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_QUICK_BATTLE, 1);
            }
        }

        #region UIBinderQuickBattle
        /// <summary>
        /// Binder the quick battle.
        /// </summary>
        public void DoQuickBattle()
        {
            Inventory equipmentBag = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);
            int empty = equipmentBag.ItemMax - equipmentBag.Items.Count;
            // Free slots are ItemMax minus the item count; with ItemMax 100 and 90 items that
            // gives 10, which opens the dialog. At least 15 free slots goes straight on.
            if (empty >= 15)
            {
                CheckToDoQuickBattle();
            }
            else
            {
                
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4002),
                    new Dictionary<UIEnum_CheckDlgBtnType, String>() { 
                        { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4003) }, 
                        { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4004) } },
                        (btn) => {
                            // Confirm goes on despite the low space. Cancel jumps to the character
                            // screen and closes this panel without a battle.
                            if (btn == UIEnum_CheckDlgBtnType.Confirm)
                            {
                                CheckToDoQuickBattle();
                            }
                            if (btn == UIEnum_CheckDlgBtnType.Cancel)
                            {                                
                                UIFeatureCommon.JumpTo((int)UIEnum_JumpType.Chara, 0);
                                UIHub.instance.CloseUI(UIPanelType.QuickBattle);
                            }
                        });
            }
            
        }

        public void CheckToDoQuickBattle()
        {
            var last = CurrencyManager.Instance.GetCurrency(CurrencyType.Diamond);
            // The panel closes before the request is sent. When diamonds are short nothing is
            // sent, and the shortfall check runs with the buy's currency type and Num.
            if (last.Stack >= Num)
            {
                UIHub.instance.CloseUI(UIPanelType.QuickBattle);
                Protocol_character.QuickBattle();
            }
            else
            {                
                UIFeatureCommon.CheckCostMoneyEnough(UIFeatureSysCost.GetBuyCurrencyType(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_QUICK_BATTLE), Num);
            }
        }

        /// <summary>
        /// Binder to close.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        #endregion
    }
}
