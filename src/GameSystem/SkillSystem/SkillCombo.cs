/*
 * Tracks which combo segment a character's skill is in. InitCombo picks a starting segment from
 * the skill's combo animation behaviours. BeginCombo records the current and next segment, writes
 * the current one to the animator and may start a timer job. EndCombo, or the timer running out,
 * clears the state. A SkillId of 0 means no combo is running, and EndCombo then does nothing.
 */
using System;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 连续技组件
    /// </summary>
    public class SkillCombo : ISkillCombo
    {
        public SkillCombo()
        {
        }

        public event EventHandler<SkillComboEventArgs> OnCombo;
        public event EventHandler<SkillComboEventArgs> OnComboEnd;
        public event EventHandler<SkillComboEventArgs> OnComboTimeOver;

        Character _parentChar;
        int _skillId;
        int _comboId;
        int _nextComboId;
        int _lastStartComboId;
        /// <summary>
        /// Timer job started by BeginCombo. InitCombo and EndCombo kill it, and it clears itself
        /// when it expires.
        /// </summary>
        Utility.JobSystem.Job comboJob;
        /// <summary>
        /// Set true by BeginCombo; nothing in this class sets it back.
        /// </summary>
        public bool Checked = false;

        public Character ParentChara
        {
            get
            {
                return _parentChar;
            }
            set
            {
                _parentChar = value;
            }
        }
        public int SkillId
        {
            get
            {
                return _skillId;
            }
            set
            {
                _skillId = value;
            }
        }
        public int ComboId
        {
            get
            {
                return _comboId;
            }
            set
            {
                _comboId = value;
            }
        }

        public int LastStartComboId
        {
            get
            {
                return _lastStartComboId;
            }
            set
            {
                _lastStartComboId = value;
            }
        }

        public int NextComboId
        {
            get
            {
                return _nextComboId;
            }
            set
            {
                _nextComboId = value;
            }
        }

        /// <summary>
        /// Clears only the current and next segment ids. SkillId and LastStartComboId are kept.
        /// </summary>
        public void ResetStartComboId()
        {
            ComboId = 0;
            NextComboId = 0;
        }

        /// <summary>
        /// 如果是连续技的技能，则继续判断是否是连续技的起始段，如果不是就初始化
        /// </summary>
        /// <param name="skill"></param>
        public void InitCombo(Skill skill)
        {
            // Any running timer is stopped first, even when the early return below follows.
            if(comboJob != null)
            {
                comboJob.KillJob();
                comboJob = null;
            }
            // The same skill with a segment already begun means the combo is in progress, so no
            // new start is picked.
            if (skill.Id == SkillId && ComboId > 0) // 已经进入连续技状态
            {
                return;
            }
            var comboStartIds = new System.Collections.Generic.List<int>();
            var comboOtherIds = new System.Collections.Generic.List<int>();
            NextComboId = 0;
            ComboId = 0;
            // Start candidates are the combo ids that no behaviour names as its next id. Example:
            // behaviours 1→2, 2→3 and 4→0 give starts {1, 4}, because 2 and 3 are follow-ups.
            foreach (var beh in skill.SkillBehaviours)
            {
                var playAnimBeh = beh as PlayAnimBehaviour;
                if (playAnimBeh != null && playAnimBeh.IsCombo)
                {
                    if (!comboOtherIds.Contains(playAnimBeh.ComboId) && !comboStartIds.Contains(playAnimBeh.ComboId))
                    {
                        comboStartIds.Add(playAnimBeh.ComboId);
                    }
                    if (playAnimBeh.NextComboId > 0)
                    {
                        if (comboStartIds.Contains(playAnimBeh.NextComboId))
                        {
                            comboStartIds.Remove(playAnimBeh.NextComboId);
                        }
                        if (!comboOtherIds.Contains(playAnimBeh.NextComboId))
                        {
                            comboOtherIds.Add(playAnimBeh.NextComboId);
                        }
                    }
                }
            }
            // A random candidate index is picked. A positive debug combo limit no greater than the
            // candidate count replaces it with limit - 1.
            int idx = UnityEngine.Random.Range(0, comboStartIds.Count);
            if (GameDebug.ComboLimit > 0 && GameDebug.ComboLimit < comboStartIds.Count + 1)
            {
                idx = GameDebug.ComboLimit - 1;
            }
            // If the last start id was above 1, the first candidate is used instead. NextComboId
            // holds the chosen start and ComboId stays 0 until BeginCombo. With no candidates,
            // both stay 0.
            if (comboStartIds.Count > 0 && idx < comboStartIds.Count)
            {
                if (LastStartComboId > 1)
                {
                    idx = 0;
                }
                NextComboId = comboStartIds[idx];
                ComboId = 0;
                LastStartComboId = NextComboId;
            }
        }

        /// <summary>
        /// Records the segment and raises OnCombo. A next id of 0 ends the combo at once. Otherwise
        /// a positive time starts a timeout job, and a time of 0 or less leaves the combo open with
        /// no timer.
        /// </summary>
        public void BeginCombo(Skill skill, int comboId, int nextId, float time)
        {
            Checked = true;
            SkillId = skill.Id;
            ComboId = comboId;
            NextComboId = nextId;
            ParentChara.OwnerActor.ActorAnimator.SetInteger("ComboId", ComboId);
            if (OnCombo != null)
            {
                OnCombo(this, new SkillComboEventArgs(skill.Id, ComboId, NextComboId));
            }
            if (NextComboId != 0)
            {
                if (time > 0)
                {
                    comboJob = Utility.JobSystem.Job.Make(ComboJob(time));
                }
            }
            else
            {
                EndCombo();
            }
        }

        /// <summary>
        /// Kills the timer and raises OnComboEnd while the ids are still set, then clears them.
        /// </summary>
        public void EndCombo()
        {
            if (SkillId == 0)
            {
                return;
            }
            if(comboJob != null)
            {
                comboJob.KillJob();
                comboJob = null;
            }
            if (OnComboEnd != null)
            {
                OnComboEnd(this, new SkillComboEventArgs(SkillId, ComboId, NextComboId));
            }
            ResetStartComboId();
            SkillId = 0;
        }

        /// <summary>
        /// After the wait, raises OnComboTimeOver while the ids are still set. It then clears the
        /// state like EndCombo, but without raising OnComboEnd.
        /// </summary>
        System.Collections.IEnumerator ComboJob(float time)
        {
            yield return new UnityEngine.WaitForSeconds(time);
            if (OnComboTimeOver != null)
            {
                OnComboTimeOver(this, new SkillComboEventArgs(SkillId, ComboId, NextComboId));
            }
            SkillId = 0;
            ResetStartComboId();
            comboJob = null;
        }
    }
}
