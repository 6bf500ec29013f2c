/*
 * Displays the local character's amount of one currency and can roll the shown number toward a new
 * amount. OnStart takes the type from a Pair argument, and UpdateNum sets the amount at once.
 * UpdateNumRoll records start and target, and OnUpdate then steps between them using
 * Time.deltaTime, after an optional delay set by DelayRoll.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Util;
using UnityEngine;

namespace WelriLix.Business.UI
{
	public class UIBinderItemCurrency : UIBinder
	{
		private CurrencyType _iconid;

		/// <summary>
		/// _num, _start and _target start at -1, so no roll runs before UpdateNumRoll and any
		/// non-negative first amount reaches the text.
		/// </summary>
		private int _num = -1;

		private int _target = -1;

		private int _start = -1;

		private int _step = 16;

		private int _currentStep;

		private float _delay;

		private float _interval = 0.05f;

		private float _elapsedTime;

		private Currency currency;

		private Pair<CurrencyType, int> _info;

		public UIBinderItemCurrency(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private CurrencyType iconid
		{
			get
			{
				return this._iconid;
			}
			set
			{
				this._iconid = value;
			}
		}

		private int num
		{
			set
			{
				string amountStyle = UIFeatureCommon.GetAmountStyle(value);
				if (this._num != value)
				{
					base.onUpdateTxt(1, amountStyle);
				}
				this._num = value;
			}
		}

		public override void OnStart(object info)
		{
			base.OnStart(info);
			this._info = (info as Pair<CurrencyType, int>);
			this.iconid = this._info.first;
			this.UpdateNum();
		}

		public void UpdateNum()
		{
			this.num = UIFeatureChara.GetCurrency(DataStorage.Instance.my_character_info.id, (int)this.iconid);
		}

		public void UpdateNumRoll()
		{
			this._elapsedTime = 0f;
			this._currentStep = 0;
			this._start = this._num;
			this._target = UIFeatureChara.GetCurrency(DataStorage.Instance.my_character_info.id, (int)this.iconid);
		}

		public void DelayRoll(float delay, CurrencyType type)
		{
			if (type == this.iconid)
			{
				this._delay = delay;
			}
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (this._start != this._target)
			{
				this._elapsedTime += Time.deltaTime;
				// The delay holds back only the first step, and it stays set for later rolls until
				// DelayRoll changes it.
				if (this._currentStep == 0 && this._elapsedTime < this._delay)
				{
					return;
				}
				if (this._elapsedTime > this._interval)
				{
					this._elapsedTime = 0f;
					this._currentStep++;
					// Steps come at least 0.05 s apart and move linearly over 16 steps. A roll
					// from 100 to 260 shows 110 at step 1, 180 at step 8 and 260 at step 16, where
					// _start becomes _target and rolling stops.
					this.num = (int)((float)this._start + (float)(this._target - this._start) / (float)this._step * (float)this._currentStep);
				}
				if (this._currentStep >= this._step)
				{
					this._start = this._target;
					this.num = this._target;
				}
			}
		}

		public void Charge()
		{
			// Diamond and Gold open the shop with arguments 0 and 1; other currencies do nothing.
			if (this.iconid == CurrencyType.Diamond)
			{
				UIFeatureCommon.JumpTo((int)UIEnum_JumpType.Shop, 0);
			}
			else if (this.iconid == CurrencyType.Gold)
			{
				UIFeatureCommon.JumpTo((int)UIEnum_JumpType.Shop, 1);
			}
		}
	}
}
