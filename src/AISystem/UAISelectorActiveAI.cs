/*
 * Selector that hands the whole run to another controller asset with the same instance, so that
 * controller's default selector acts on this character's memories.
 */
using UnityEngine;

namespace AISystem
{
	[System.Serializable]
	public class UAISelectorActiveAI : UAISelector
	{
		[SerializeField]
		UAIController _activeAI;

		#region PROPERTIES
		public UAIController ActiveAI
		{
			get { return _activeAI; }
			set { _activeAI = value; }
		}
		#endregion

		public override void Run (UAIControllerInst controller)
		{
			if (ActiveAI != null)
			{
				ActiveAI.Run(controller);
			}
		}
	}
}
