/*
 * Carries a cooldown and a seconds value to cooldown event handlers.
 */
using UnityEngine;

namespace GameSystem
{
	public class CoolDownEventArgs : System.EventArgs
	{
		public CoolDown CD { get; private set; }
		public float SecondsRemaining { get; private set; }

		/// <summary>
		/// SecondsRemaining takes the full Duration, not the time left.
		/// </summary>
		public CoolDownEventArgs(CoolDown cd)
		{
			this.CD = cd;
			this.SecondsRemaining = cd.Duration;
		}

		/// <summary>
		/// CD stays null here.
		/// </summary>
		public CoolDownEventArgs(float secondsRemaining)
		{
			this.SecondsRemaining = secondsRemaining;
		}

		public CoolDownEventArgs(CoolDown cd, float secondsRemaining)
		{
			this.CD = cd;
			this.SecondsRemaining = secondsRemaining;
		}
	}
}
