/*
 * Carries a countdown in whole seconds to event handlers; only the constructor sets the value.
 */
using UnityEngine;
using System;

public class GameOverCountDownEventArgs : EventArgs
{
	int _countDownSecond;
	public int CountDownSecond
	{
		get { return _countDownSecond;}
		private set
		{
			_countDownSecond = value;
		}
	}
	public GameOverCountDownEventArgs(int second)
	{
		CountDownSecond  = second;
	}
}
