/*
 * Qualifier that returns its serialized fixed Score for every controller, ignoring scorer results.
 */
using UnityEngine;

namespace AISystem
{
	[System.Serializable]
	public class UAIQualifierFixedScore : UAIQualifier
	{
		[SerializeField]
		float _score;

		#region PROPERTIES
		public float Score
		{
			get { return _score; }
			set { _score = value; }
		}
		#endregion

		public override float Qualify (UAIControllerInst controller)
		{
			return Score;
		}
	}
}
