/*
 * Lets the player pick how many times to sweep a stage and then sends the sweep. The count runs
 * from 1 up to maxSweepNum, which is the stack of item 390001 read in OnStart. It changes by
 * single taps through AddSweepNum and ReduceSweepNum, or repeatedly while a button is held: the
 * Start and End methods set flags that OnUpdate checks every frame. DoSweep needs the stage id
 * that the opening panel put in TD.val under "SweepStage_SelectSweepNum".
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// UIBinderSelectSweepNum.
    /// </summary>
    public class UIBinderSelectSweepNum : UIBinder
    {
        public UIBinderSelectSweepNum(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }

        private string _sweepTxt
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderSelectSweepNum_Num, value);
            }
        }

        private int _LeftNum
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderSelectSweepNum_LeftNum, value.ToString());
            }
        }

        private int _sweepNum;

        private int sweepNum
        {
            get { return _sweepNum; }
            set
            {
                this._sweepNum = value;
                this.onUpdateTxt(UIText.UIBinderSelectSweepNum_SweepNum, value.ToString());
            }
        }

        /// <summary>
        /// Upper bound for sweepNum; it is 0 when no item entry exists.
        /// </summary>
        private int maxSweepNum;

        private bool startAddFlag;

        private bool startReduceFlag;

        /// <summary>
        /// Shared by adding and reducing, and reset in OnStart and after each step, so both
        /// directions repeat on one clock.
        /// </summary>
        private DateTime lastAddOrReduceTime = new DateTime();//这个是时间节点
        public override void OnStart()
        {
            base.OnStart();

            _sweepTxt = DataParserHelper.getMessage(4155); //"扫荡"

            onUpdateTxt(UIText.UIBinderSelectSweepNum_LeftNumTitle, DataParserHelper.getMessage(4157));
            sweepNum = 1;
            this.onUpdateName(UIBtn.UIBinderSelectSweepNum_Sweep, DataParserHelper.getMessage(4156));//"扫荡"
            this.lastAddOrReduceTime = TimeManager.Now;
            this.startAddFlag = false;
            this.startReduceFlag = false;
            var lst = GameSystem.ItemSystem.InventoryManager.Instance.GetItemById(390001);//扫荡卷
            if (lst.Count > 0)
            {
                maxSweepNum = lst[0].Stack;
            }
            else
            {
                maxSweepNum = 0;
            }
            _LeftNum = maxSweepNum;
        }

        #region UIBinderSelectSweepNum
        /// <summary>
        /// Binder to close.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        public void ReduceSweepNum()
        {
            // The count never goes below 1 here.
            if (sweepNum <= 1)
            {
                sweepNum = 1;
            }
            else
            {
                sweepNum -= 1;
            }
        }

        public void AddSweepNum()
        {
            // Capped at maxSweepNum; with no items that bound is 0, so pressing add sets the count
            // to 0.
            if (sweepNum >= maxSweepNum)
            {
                sweepNum = maxSweepNum;
            }
            else
            {
                sweepNum += 1;
            }
        }

        public void StartToAddSweepNum()
        {
            this.startAddFlag = true;
        }

        public void StartToReduceSweepNum()
        {
            this.startReduceFlag = true;
        }

        public void EndToAddSweepNum()
        {
            this.startAddFlag = false;
        }

        public void EndToReduceSweepNum()
        {
            this.startReduceFlag = false;
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            if (startAddFlag)
            {
                TimeSpan subend = TimeManager.Now.Subtract(this.lastAddOrReduceTime);
                // Steps once the elapsed time's millisecond part is above 100, or a whole second,
                // minute or hour has passed, so a held button repeats roughly every tenth of a
                // second.
                if (subend.Milliseconds > 100 || subend.Seconds > 0 || subend.Minutes > 0 || subend.Hours > 0)
                {
                    this.lastAddOrReduceTime = TimeManager.Now;
                    AddSweepNum();
                }
            }
            if (startReduceFlag)
            {
                TimeSpan subend = TimeManager.Now.Subtract(this.lastAddOrReduceTime);
                if (subend.Milliseconds > 100 || subend.Seconds > 0 || subend.Minutes > 0 || subend.Hours > 0)
                {
                    this.lastAddOrReduceTime = TimeManager.Now;
                    ReduceSweepNum();
                }
            }
        }

        public void DoSweep()
        {
            // Without the hand-over key nothing is sent and the panel stays open.
            if (!TD.val.ContainsKey("SweepStage_SelectSweepNum"))
            {
                return;
            }

            int stage = (int)TD.val["SweepStage_SelectSweepNum"];
            // Removing the key makes each hand-over good for one sweep request.
            TD.val.Remove("SweepStage_SelectSweepNum");
            Protocol_character.FarmBoss(stage, sweepNum);
            UIHub.instance.CloseUI(UIPanelType.SelectSweepNum);
        }
        #endregion
    }
}
