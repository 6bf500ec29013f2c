/*
 * Adds up the non-heal damage the parent skill deals into ParentSkill.SavedValue, from DoPerform
 * until StopPerform, which subscribes and unsubscribes the handler.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
	//Save skill damage event.
	public class SkillSaveValueBehaviour : SkillBehaviour
	{
		private SkillSaveValueType		_saveType;
		public SkillSaveValueType		SaveType { get{ return _saveType; } set{ _saveType = value; } }

		public override void DoPerform()
		{
			base.DoPerform();

			//bind event on mode make damage.
			ParentSkill.OnSkillMadeDamage += OnSkillMadeDamageCallback;
		}

		public override void StopPerform()
		{
			base.StopPerform();

			ParentSkill.OnSkillMadeDamage -= OnSkillMadeDamageCallback;
		}

		void OnSkillMadeDamageCallback(object sender, DamageEventArgs e)
		{
			//just save the damage.
			if (e.damage.DamageType != SkillDamageType.Heal)
			{
				// Heal amounts are left out of the sum.
				ParentSkill.SavedValue += e.damage.DamageValue;
			}
		}
	}
}
