/*
 技能
 */
public class SkillTest
{
	/// <summary>
	/// Empty constructor; the class holds no state.
	/// </summary>
	public SkillTest()
	{
	}
}
