/*
 * Acts on the first non-null qualifier, in list order, whose score is above zero; the qualifiers
 * after it are not evaluated.
 */
using UnityEngine;

namespace AISystem
{
	public class UAISelectorFirstScore : UAISelector
	{
		public override void Run(UAIControllerInst controller)
		{
			UAIQualifier q = null;
			for (int i = 0; i < Qualifiers.Count; i++)
			{
				q = Qualifiers[i];
				if (q != null)
				{
					float score = q.Qualify(controller);
					if (score > 0)
					{
						// q act
						q.Act(controller);
						return;
					}
				}
			}
		}
	}
}
