/*
 * Serializable data for an FSM controller: Unity saves the default state id and a list of state
 * assets. The asset also keeps a NonSerialized list of AIState objects in memory. Through
 * ISerializationCallbackReceiver, saving rebuilds the state assets from those states, and loading
 * rebuilds the states from the assets, so changes must be made to States to survive the next save.
 * CopyFrom deep-copies another asset's state list and rebuilds the states.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSystem;

namespace AISystem
{
	[System.Serializable]
	public class FSMAIControllerAsset : GameComponentAsset, ISerializationCallbackReceiver
	{
		[SerializeField]
		private int _defaultStateId;
		[SerializeField]
		private List<AIStateAsset> _stateAssets;

		[System.NonSerialized]
		private List<AIState> _states;

		[System.NonSerialized]
		private int StateComponentId;

		public int DefaultStateId
		{
			get{ return _defaultStateId; }
			set{ _defaultStateId = value; }
		}

		public List<AIStateAsset> StateAssets
		{
			get
			{
				if (_stateAssets == null)
				{
					_stateAssets = new List<AIStateAsset>();
				}
				return _stateAssets;
			}
		}

		public List<AIState> States
		{
			get
			{
				if (_states == null)
				{
					_states = new List<AIState>();
				}
				return _states;
			}
		}

		/// <summary>
		/// Returns one more than the highest state-asset id, with 1 as the floor: ids 2 and 7 give
		/// 8. Ids of in-memory States that have no asset yet are not counted.
		/// </summary>
		public int GetNewStateID()
		{
			StateComponentId = 1;
			foreach (AIStateAsset actionAsset in StateAssets)
			{
				if (actionAsset.Id >= StateComponentId)
				{
					StateComponentId = actionAsset.Id + 1;
				}
			}
			return StateComponentId;
		}
		#region ISerializationCallbackReceiver

		/// <summary>
		/// StateAssets is emptied and refilled from States, so a state asset with no matching
		/// in-memory state is dropped on save.
		/// </summary>
		public void OnBeforeSerialize()
		{
			StateAssets.Clear();
			foreach (AIState state in States)
			{
				AIStateAsset asset = new AIStateAsset();
				state.MakeAsset(asset);
				AddStateAsset(asset);
			}
		}

		/// <summary>
		/// The in-memory states are rebuilt from the assets just loaded, each pointing back at this
		/// asset through ControllerAsset.
		/// </summary>
		public void OnAfterDeserialize()
		{
			InitAssets();
		}

		#endregion

		public AIState GetState(int id)
		{
			foreach (AIState state in States)
			{
				if (state.Id == id)
				{
					return state;
				}
			}
			return null;
		}

		public void AddStateAsset(GameComponentAsset asset)
		{
			AIStateAsset myAsset = asset as AIStateAsset;
			if (myAsset != null)
			{
				StateAssets.Add(myAsset);
			}
		}

		/// <summary>
		/// Removes only the first asset with that id; the in-memory States list is not changed.
		/// </summary>
		public void RemoveStateAsset(int id)
		{
			foreach (AIStateAsset state in StateAssets)
			{
				if (state.Id == id)
				{
					StateAssets.Remove(state);
					return;
				}
			}
		}

		private void InitAssets()
		{
			States.Clear();
			foreach (AIStateAsset asset in StateAssets)
			{
				AIState myState = AIState.CreateInstance(asset);
				myState.ControllerAsset = this;
				States.Add(myState);
			}
		}

		public AIStateAsset GetStateAsset(int id)
		{
			foreach (AIStateAsset asset in StateAssets)
			{
				if (asset.Id == id)
				{
					return asset;
				}
			}

			return null;
		}

		/// <summary>
		/// The source list is copied before StateAssets is cleared, so copying from this same asset
		/// still works. A null or wrong-typed source leaves an empty state list and keeps the
		/// current default id.
		/// </summary>
		public override void CopyFrom(BaseDatabaseAsset asset)
		{
			base.CopyFrom(asset);

			FSMAIControllerAsset sourceAsset = asset as FSMAIControllerAsset;
			List<AIStateAsset> sourceStates = sourceAsset != null ? new List<AIStateAsset>(sourceAsset.StateAssets) : new List<AIStateAsset>();
			if (sourceAsset != null)
			{
				_defaultStateId = sourceAsset.DefaultStateId;
			}

			StateAssets.Clear();
			foreach (AIStateAsset myAsset in sourceStates)
			{
				// Each state asset is duplicated with CopyFrom, so the two controller assets do
				// not share state assets.
				AIStateAsset newAsset = new AIStateAsset();
				newAsset.CopyFrom(myAsset);
				StateAssets.Add(newAsset);
			}

			InitAssets();
		}
	}
}
