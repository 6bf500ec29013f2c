/*
 * A Unity test component that takes 10 from the Health vital's CurrentValue on each left mouse
 * click. A helper can log the value of every stat type found in a collection.
 */
using System;
using UnityEngine;

using GameSystem;


public class StatTest : MonoBehaviour {


	private ActorStatsCollection stats;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Runs action once for each value of enum T, in the order Enum.GetValues returns them; a null
	/// action does nothing.
	/// </summary>
	void ForEachEnum<T>(Action<T> action) {
		if(action != null) {
			var t = typeof(T);
			foreach(T statType in Enum.GetValues(t)) {
				action(statType);
			}	
		}
	}
	
	void DisplayStatValues(ActorStatsCollection stats) {
		ForEachEnum<ActorStatType>(statType => {
			ActorStat stat = stats.GetStat(statType);
			// Types the collection has no stat for are skipped.
			if(stat != null) {
				Debug.Log(string.Format("Stat {0}'s value is {1}", stat.StatName, stat.StatValue));
			}
		});
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			// Typed lookup that returns the Health stat as an ActorVital.
			ActorVital health = stats.GetStat<ActorVital>(ActorStatType.Health);
			health.CurrentValue -= 10;
		}
	}
	
	
	void OnStatValueChanged(object sender, EventArgs args) {
		ActorVital health = (ActorVital)sender;
		if(health != null) {
		}
	}
}
