/*
 * One character affected by a skill, with the point the effect came from, an order used when
 * sorting targets, and a handled count that starts at zero.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 技能效果目标
    /// </summary>
    public class SkillResultTarget
    {
        private int _handledCount;
        private int _order;
        private Character _target;
        private Vector3 _sourcePoint;

        /// <summary>
        /// Takes the source point from the OwnerActor's position at construction, so a later move
        /// of the actor does not change it. Both target and its OwnerActor must be non-null.
        /// </summary>
        public SkillResultTarget(Character target)
        {
            HandledCount = 0;
            Order = 0;
            Target = target;

            SourcePoint = target.OwnerActor.transform.position;
        }

        /// <summary>
        /// Order is taken as given; SkillBehaviourResult.AddTarget passes 0 when no order is
        /// supplied.
        /// </summary>
        public SkillResultTarget(Character target, Vector3 sourcePt, int order)
        {
            HandledCount = 0;
            Order = order;
            Target = target;

            SourcePoint = sourcePt;
        }

        public Vector3 SourcePoint
        {
            get
            {
                return _sourcePoint;
            }
            set
            {
                _sourcePoint = value;
            }
        }

        public int HandledCount
        {
            get
            {
                return _handledCount;
            }
            set
            {
                _handledCount = value;
            }
        }

        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        public Character Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }
    }
}
