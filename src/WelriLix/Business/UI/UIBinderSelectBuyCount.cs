/*
 * Runs the quantity picker for a daily-limited purchase. OnStart reads the purchase type from
 * TD.val and removes it, then sets the confirm text variant, the remaining-purchases label, the
 * currency icon and the cost for a quantity of 1. The plus and minus buttons call AddBuyTimes and
 * ReduceBuyTimes, either once or repeatedly while held, through flags that OnUpdate polls. Buy
 * checks the player's currency against the total cost, then either opens a confirm dialog that
 * sends the purchase or reports the shortfall.
 */
using WelriLix.Module.UI;
using GameSystem;
using System;
using System.Collections.Generic;
using TD=WelriLix.Module.Data.TD;

namespace WelriLix.Business.UI
{
    public class UIBinderSelectBuyCount : UIBinder
    {
        #region Game Character
        private int _Num;
        #endregion

        private int _LeftCanBuy;
        private int _CurrencyCount;
        /// <summary>
        /// Item id of the currency spent, set in OnStart. Buy casts it to CurrencyType to read the
        /// player's balance.
        /// </summary>
        private int currencyid;
        private ENUM_DAILY_BUY enumbuy;
        /// <summary>
        /// Confirm template chosen in OnStart; its %num% token is replaced with Num when Buy opens
        /// the dialog.
        /// </summary>
        private string ComfirmTxt = string.Empty;
        private bool startAddFlag = false;
        private bool startReduceFlag = false;
        /// <summary>
        /// Time of the last step taken while a button is held. It is shared by add and reduce, and
        /// it is reset in OnStart and on each step.
        /// </summary>
        private DateTime lastAddOrReduceTime = new DateTime();

        public UIBinderSelectBuyCount(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        #region Get And Set Variables
        private string _SubTitle
        {
            set
            {
                onUpdateTxt(3,value);
            }
        }
        /// <summary>
        /// Every write redraws text 4, so Num and its label stay in step.
        /// </summary>
        private int Num
        {
            get
            {
                return _Num;
            }
            set
            {
                _Num = value;
                onUpdateTxt(4,value.ToString());
            }
        }
        private int LeftCanBuy
        {
            get
            {
                return _LeftCanBuy;
            }
            set
            {
                _LeftCanBuy = value;
            }
        }
        private string _CurrencyIcon
        {
            set
            {
                onUpdateImg(6,value);
            }
        }
        private int CurrencyCount
        {
            get
            {
                return _CurrencyCount;
            }
            set
            {
                _CurrencyCount = value;
                onUpdateTxt(7,value.ToString());
            }
        }
        /// <summary>
        /// Writes message 4297 with %num% replaced, so a Num of 3 shows that template with 3.
        /// </summary>
        private int _Buy
        {
            set
            {
                string text = DataParserHelper.getMessage(4297);
                text = text.Replace("%num%",value.ToString());
                onUpdateTxt(8, text);
            }
        }
        #endregion

        #region Override Function
        public override void OnStart()
        {         
            base.OnStart();                   
            _SubTitle = DataParserHelper.getMessage(4294);
            // Resets the quantity to 1, clears both hold flags and restarts the step timer, so
            // stepping begins only after a fresh press.
            Num = 1;
            _Buy = Num;
            startAddFlag = false;
            startReduceFlag = false;
            lastAddOrReduceTime = TimeManager.Now;
            // Both confirm-button variants start hidden, and the purchase type then shows one of
            // them: widget 2 for arena purchases, widget 1 for all others.
            onUpdateState(2, UIStateType.Hide);
            onUpdateState(1, UIStateType.Hide);
            if (TD.val.ContainsKey("SelectBuyCount_EnumDefine"))
            {
                enumbuy = (ENUM_DAILY_BUY)TD.val["SelectBuyCount_EnumDefine"];
                if (enumbuy == ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_ARENA)
                {
                    ComfirmTxt = DataParserHelper.getMessage(4323);
                    onUpdateState(2,UIStateType.Show);
                }
                else
                {
                    ComfirmTxt = DataParserHelper.getMessage(4322);
                    onUpdateState(1,UIStateType.Show);
                }
                
                // The key is removed once read, so the next open needs it set again.
                TD.val.Remove("SelectBuyCount_EnumDefine");
                LeftCanBuy = UIFeatureSysCost.GetLeftCanBuyTime(enumbuy);
                // A negative count means no limit: the remaining label is hidden and AddBuyTimes
                // applies no cap. Otherwise the label shows message 8008 with %num% replaced by
                // the count.
                if (LeftCanBuy >= 0)
                {
                    string str = DataParserHelper.getMessage(8008);
                    str = str.Replace("%num%",LeftCanBuy.ToString());
                    onUpdateTxt(5, str);
                    onUpdateState(5,UIStateType.Show);
                }
                else
                {
                    onUpdateState(5,UIStateType.Hide);
                }
                
                currencyid = UIFeatureSysCost.GetBuyCurrencyType(enumbuy);
                _CurrencyIcon = UIFeatureCommon.GetItemIcon(currencyid);

                // The total cost comes from UIFeatureSysCost for the chosen quantity. It depends
                // on Num, so each step recomputes it.
                CurrencyCount =  UIFeatureSysCost.GetAllCostBuySeveralTimes(enumbuy,Num);
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        #endregion

        #region Button Callback
        public void ReduceBuyTimes()
        {
            // The quantity never goes below 1.
            if (Num <= 1)
            {
                return;
            }

            Num--;
            _Buy = Num;
            CurrencyCount = UIFeatureSysCost.GetAllCostBuySeveralTimes(enumbuy, Num);
        }

        public void AddBuyTimes()
        {
            // With a limit, the quantity stops at LeftCanBuy, so 5 left allows at most 5. With a
            // negative limit it keeps growing.
            if(LeftCanBuy >= 0 && Num >= LeftCanBuy)
            {
                return;
            }
            
            Num++;
            _Buy = Num;
            CurrencyCount = UIFeatureSysCost.GetAllCostBuySeveralTimes(enumbuy, Num);
         
        }

        /// <summary>
        /// Press-and-hold: the Start methods set the flag on press, the End methods clear it on
        /// release, and OnUpdate does the stepping.
        /// </summary>
        public void StartAddBuyTimes()
        {
            startAddFlag = true;
        }

        public void StartReduceBuyTimes()
        {
            startReduceFlag = true;
        }

        public void EndAddBuyTimes()
        {
            startAddFlag = false;
        }

        public void EndReduceBuyTimes()
        {
            startReduceFlag = false;
        
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        public override void OnUpdate()
        {
            base.OnUpdate();
           
            if(startAddFlag)
            {
                TimeSpan calculateTime = TimeManager.Now.Subtract(lastAddOrReduceTime);
                // The TimeSpan components are checked rather than the total, so a step fires once
                // more than 100 ms have passed. For example, 150 ms passes through Milliseconds
                // and 1.05 s passes through Seconds. Holding a button therefore steps about ten
                // times a second.
                if (calculateTime.Milliseconds > 100 || calculateTime.Seconds > 0 || calculateTime.Minutes > 0 || calculateTime.Hours > 0)
                {
                    lastAddOrReduceTime = TimeManager.Now;
                    AddBuyTimes();
                }
            }  
            
            if(startReduceFlag)
            {
                TimeSpan calculateTime = TimeManager.Now.Subtract(lastAddOrReduceTime);
                if (calculateTime.Milliseconds > 100 || calculateTime.Seconds > 0 || calculateTime.Minutes > 0 || calculateTime.Hours > 0)
                {
                    lastAddOrReduceTime = TimeManager.Now;
                    ReduceBuyTimes();
                }
            }
        }
        public void Buy()
        {
            // The default button sound is skipped so that the touch or fail sound played below is
            // the only one.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // Compares the balance of the purchase currency with the total cost for the current
            // quantity.
            if (PlayerManager.Instance.CurrencyMgr.GetCurrency((CurrencyType)currencyid).Stack >= CurrencyCount)
            {
                string confirmTxt = ComfirmTxt.Replace("%num%", Num.ToString());          
                UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon(currencyid), CurrencyCount, confirmTxt,
                                                    new Dictionary<UIEnum_CheckDlgBtnType, string>
                                                    {
                                                        {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                                                        {UIEnum_CheckDlgBtnType.Cancel,DataParserHelper.getMessage(4016)}
                                                    },
                                                    //	onButtonClick delegate
                                                    delegate(UIEnum_CheckDlgBtnType btn)
                                                    {
                                                        // The callback reads enumbuy and Num when a button
                                                        // is pressed. Confirm sends the purchase, then
                                                        // closes the picker by panel type.
                                                        AudioManager.Instance.Skip_Default_Button_Sound = true;
                                                        if (btn == UIEnum_CheckDlgBtnType.Confirm)
                                                        {
                                                            Protocol_character.BuyDailyLimit((int)enumbuy, Num);
                                                            UIHub.instance.CloseUI(UIPanelType.SelectBuyCount);
                                                            AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                                                        }
                                                        else if (btn == UIEnum_CheckDlgBtnType.Cancel)
                                                        {
                                                            AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                                                        }
                                                    }
                 );
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                // Not enough currency: UIFeatureCommon handles the shortfall and the fail sound
                // plays.
                UIFeatureCommon.CheckCostMoneyEnough(currencyid, CurrencyCount);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }
        #endregion

    }
}
