/*
 * Sums the integer scores of all scorers, but any zero makes the whole result zero. For example, 2
 * and 3 give 5, while 2, 0, 3 give 0 without scoring the third; an empty list gives 0.
 */
using UnityEngine;

namespace AISystem
{
	public class UAIQualifierAllOrNothing : UAIQualifier
	{
		public override float Qualify (UAIControllerInst controller)
		{
			float sum = 0;
			float val;
			foreach(UAIScorer score in Scorers)
			{
				val = score.Score(controller);
				if (val == 0)
				{
					return 0;
				}
				sum += val;
			}
			return sum;
		}
	}
}
