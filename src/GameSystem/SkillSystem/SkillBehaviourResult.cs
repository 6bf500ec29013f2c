/*
 * Collects the characters a skill behaviour affected, each stored as a SkillResultTarget with a
 * source point and an order. AddTarget keeps at most one entry per character, and
 * SortTargetsByOrder rearranges the list by that order.
 */
using UnityEngine;
using GameSystem.SkillSystem;
using System.Collections.Generic;
using System.Linq;

namespace GameSystem.SkillSystem
{
    public class SkillBehaviourResult : ISkillBehaviourResult
    {
        private List<SkillResultTarget> _targets;

        /// <summary>
        /// The list is created on first read, so assigning null only makes the next read start a
        /// fresh empty list.
        /// </summary>
        public List<SkillResultTarget> Targets
        {
            get
            {
                if (_targets == null)
                {
                    _targets = new List<SkillResultTarget>();
                }

                return _targets;
            }
            set
            {
                _targets = value;
            }
        }

        private SkillBehaviour _fromBehaviour;

        public SkillBehaviour FromBehaviour
        {
            get
            {
                return _fromBehaviour;
            }

            set
            {
                _fromBehaviour = value;
            }
        }

        private int _handledCount;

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

        public void AddTarget(Character target, Vector3 sourcePt)
        {
            AddTarget(target, sourcePt, 0);
        }

        /// <summary>
        /// The first entry for a character wins, and a repeat call with another source point or
        /// order is ignored. Characters are matched by reference.
        /// </summary>
        public void AddTarget(Character target, Vector3 sourcePt, int order)
        {
            foreach (var item in Targets)
            {
                if (item.Target == target)
                {
                    return;
                }
            }

            Targets.Add(new SkillResultTarget(target, sourcePt, order));
        }

        public void SortTargetsByOrder()
        {
            GameDebug.BeginSample("SkillBehaviourResult.SortTargetsByOrder");
            // OrderBy is stable, so ties keep their insertion order: orders 2, 0, 0 become 0, 0,
            // 2, with the two zeros in the order they were added. The list is replaced, not sorted
            // in place.
            this.Targets = this.Targets.OrderBy(o => o.Order).ToList();
            GameDebug.EndSample();
        }
    }
}
