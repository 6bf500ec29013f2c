using UnityEngine;

/// <summary>
/// Waits the given seconds of real time, whatever Time.timeScale is (slow motion, pause).
/// </summary>
public class WaitForRealSeconds : CustomYieldInstruction
{
	float _endTime;

	public WaitForRealSeconds (float seconds)
	{
		_endTime = Time.realtimeSinceStartup + seconds;
	}

	public override bool keepWaiting {
		get { return Time.realtimeSinceStartup < _endTime; }
	}
}
