/*
 * Abstract node that owns an ordered list of qualifiers; subclasses decide in Run which qualifier
 * acts.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AISystem
{
	[System.Serializable]
	public abstract class UAISelector : UAIComponent
	{
		[SerializeField]
		UAISelectorType _selectorType;

		[SerializeField]
		List<UAIQualifier> _qualifier;

		public abstract void Run(UAIControllerInst controller);

		protected UAISelector() {}

		#region PROPERTIES
		public UAISelectorType SelectorType
		{
			get { return _selectorType; }
			set { _selectorType = value; }
		}

		public List<UAIQualifier> Qualifiers
		{
			get 
			{ 
				if (_qualifier == null)
				{
					_qualifier = new List<UAIQualifier>();
				}
				return _qualifier; 
			}
		}
		#endregion

		void OnDestroy()
		{
			// Destroying each qualifier triggers that qualifier's own OnDestroy, so the scorers
			// and actions under it are removed too, and the list is then emptied.
			foreach (UAIQualifier q in Qualifiers)
			{
				DestroyImmediate(q, true);
			}
			Qualifiers.Clear();
		}
	}
}
