/*
 * Event data for a currency balance change, as raised by Currency.Value. It carries the signed
 * amount the balance moved by and the balance after the change.
 */
using UnityEngine;
using System;

namespace GameSystem
{
	public class CurrentChangeEventArgs : EventArgs
	{
		private int _deltaValue = 0;

		private int _finalValue = 0;

		public CurrentChangeEventArgs(int deltaValue, int finalValue)
		{
			DeltaValue = deltaValue;
			FinalValue = finalValue;
		}

		public int DeltaValue
		{
			get
			{
				return _deltaValue;
			}
			set
			{
				_deltaValue = value;
			}
		}

		public int FinalValue
		{
			get
			{
				return _finalValue;
			}
			set
			{
				_finalValue = value;
			}
		}
	}

}
