/*
 * Serializable saved form of a skill AI. It adds only the AI type to the shared component asset
 * data, and SkillAI.CreateInstance uses that type to pick which AI subclass to build.
 */
using UnityEngine;
namespace GameSystem.SkillSystem
{
    [System.Serializable]
    public class SkillAIAsset : SkillComponentAsset
    {

        /// <summary>
        /// Serialized so the chosen AI kind persists with the skill asset.
        /// </summary>
        [SerializeField]
        private SkillAIType _skillAIType;

        public SkillAIAsset(SkillAsset parent)
            : base(parent)
        {
        }

        public SkillAIType AIType
        {
            get
            {
                return _skillAIType;
            }
            set
            {
                _skillAIType = value;
            }
        }

        /// <summary>
        /// Copies the base component data before the AI type, which gives a full duplicate of
        /// another AI asset.
        /// </summary>
        public virtual void CopyFrom(SkillAIAsset asset)
        {
            base.CopyFrom(asset);
            AIType = asset.AIType;
        }
    }
}
