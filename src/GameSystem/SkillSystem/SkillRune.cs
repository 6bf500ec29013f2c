/*
 * A skill whose data comes from SkillRuneDatabase. It looks up the rune id in the constructor, in
 * SetupObject and again in Clone.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class SkillRune : Skill
    {
        /// <summary>
        /// default constructor is needed for deserialize
        /// </summary>
        public SkillRune()
            : base()
        {
        }

        public SkillRune(int runeId)
            : this()
        {
            var asset = SkillRuneDatabase.Instance.GetById(runeId);
            // A missing id logs a warning and leaves the rune uninitialised instead of throwing.
            if (asset == null)
            {
                Debug.LogWarning("SkillError: Rune Asset not exist! Id = " + runeId);
                return;
            }

            InitWithAsset(asset);
        }

        public override void SetupObject(params object[] setupParameters)
        {
            // Accepts exactly one parameter, either a SkillAsset or a boxed int id. Other counts
            // are ignored, and any other type makes the int cast throw InvalidCastException.
            if (setupParameters.Length == 1)
            {
                SkillAsset asset = setupParameters[0] as SkillAsset;
                int id = 0;
                if (asset == null)
                {
                    id = (int)setupParameters[0];
                    asset = SkillRuneDatabase.Instance.GetById(id);
                    if (asset == null)
                    {
                        Debug.LogWarning("SkillError: Rune Asset not exist! Id = " + id);
                        return;
                    }
                }

                if (asset != null)
                {
                    InitWithAsset(asset);
                }
            }
        }

        public override Skill Clone()
        {
            // An id that no longer resolves yields null. Otherwise a fresh rune is made, and only
            // IsActive, Caster, CastTarget and Level are carried over.
            var asset = SkillRuneDatabase.Instance.GetById(this.Id);
            if (asset == null)
                return null;

            var cloned = SkillManager.CreateRune(this.Id);
            cloned.IsActive = this.IsActive;
            cloned.Caster = this.Caster;
            cloned.CastTarget = this.CastTarget;
            cloned.Level = this.Level;
            return cloned;
        }
    }
}
