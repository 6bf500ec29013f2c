/*
 * Top-level AI asset that holds the selectors and records which one is the default by id. Each Run
 * forwards the live controller instance to that default selector.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSystem;

namespace AISystem
{
	[System.Serializable]
	public class UAIController : UAIComponent
	{
		[SerializeField]
		List<UAISelector> _selectors;

		[SerializeField]
		int _defaultSelectorId;

		/// <summary>
		/// Cache for the resolved selector. It is not serialized, so after loading it is rebuilt
		/// from DefaultSelectorId on the first read.
		/// </summary>
		UAISelector _defaultSelector;

		#region PROPERTIES
		public List<UAISelector> Selectors
		{
			get 
			{ 
				if (_selectors == null)
				{
					_selectors = new List<UAISelector>();
				}
				return _selectors; 
			}
		}

		public int DefaultSelectorId
		{
			get { return _defaultSelectorId; }
			set { _defaultSelectorId = value; }
		}

		public UAISelector DefaultSelector
		{
			get 
			{ 
				// When no id matches, the first selector is used; for example, ids 3 and 5 with
				// default id 7 resolve to the selector with id 3. An empty list leaves the result
				// null.
				if (_defaultSelector == null)
				{
					if (Selectors.Count > 0)
					{
						_defaultSelector = Selectors[0];
					}
					foreach(UAISelector s in Selectors)
					{
						if (s.Id == DefaultSelectorId)
						{
							_defaultSelector = s;
							break;
						}
					}
				}

				return _defaultSelector; 
			}
			set { _defaultSelector = value; }
		}
		#endregion

		public void Run(UAIControllerInst controller)
		{
			if (DefaultSelector != null)
			{
				DefaultSelector.Run(controller);
			}
		}

		public int GetNewSelectorId()
		{
			// Returns one more than the highest existing id, and at least 1: ids 2 and 7 give 8,
			// and no selectors give 1.
			int id = 1;
			foreach (UAISelector selector in Selectors)
			{
				if (selector.Id >= id)
					id = selector.Id + 1;
			}

			return id;
		}
	}
}
