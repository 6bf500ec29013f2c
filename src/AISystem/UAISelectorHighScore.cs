/*
 * Evaluates every qualifier and acts only on the one with the highest positive score.
 */
using UnityEngine;

namespace AISystem
{
	[System.Serializable]
	public class UAISelectorHighScore : UAISelector
	{
		public override void Run(UAIControllerInst controller)
		{
			UAIQualifier q = null;
			UAIQualifier highestQ = null;
			float highScore = 0;

			for (int i = 0; i < Qualifiers.Count; i++)
			{
				q = Qualifiers[i];
				if (q != null)
				{
					float score = q.Qualify(controller);
					// The comparison is strict and starts from zero, so scores of zero or less
					// never win and ties keep the earlier qualifier; scores 0.5, 2, 2 pick the
					// second.
					if (score > highScore)
					{
						highScore = score;
						highestQ = q;
					}
				}
			}

			if (highestQ != null)
			{
				highestQ.Act(controller);
			}
		}
	}
}
