/*
 * Groups a quest's objectives in a lazily created list and passes lifecycle calls on to them. Init
 * and Release visit each objective in list order, and Completed is true only when every objective
 * reports completed. AddObjective keeps at most one objective per ConditionEnum and copies the
 * collection's ParentQuest onto each objective it accepts. ParentQuest should therefore be set
 * before objectives are added.
 */
using System.Collections.Generic;

namespace GameSystem
{
    public class ObjectiveCollection
    {
        private Quest _parentQuest;
        private List<CommonObjective> _objectives;

        public Quest ParentQuest
        {
            get { return this._parentQuest; }
            set { this._parentQuest = value; }
        }

        public List<CommonObjective> Objectives
        {
            get
            {
                if (this._objectives == null)
                {
                    this._objectives = new List<CommonObjective>();
                }
                return this._objectives;
            }
        }

        /// <summary>
        /// An empty collection counts as completed; the scan stops at the first unfinished
        /// objective.
        /// </summary>
        public virtual bool Completed
        {
            get
            {
                int cur = 0;
                while (cur < this.Objectives.Count)
                {
                    if (!this.Objectives[cur].Completed)
                    {
                        return false;
                    }
                    cur++;
                }
                return true;
            }
        }

        public int Count
        {
            get { return this.Objectives.Count; }
        }

        /// <summary>
        /// An index that is negative or at least Count yields null rather than throwing.
        /// </summary>
        public CommonObjective GetObjective(int idx)
        {
            if (idx >= this.Count || idx < 0)
            {
                return null;
            }
            return this.Objectives[idx];
        }

        public void Clear()
        {
            this.Objectives.Clear();
        }

        public virtual void Init()
        {
            int cur = 0;
            while (cur < this.Objectives.Count)
            {
                this.Objectives[cur].Init();
                cur++;
            }
        }

        public virtual void Release()
        {
            int cur = 0;
            while (cur < this.Objectives.Count)
            {
                this.Objectives[cur].Release();
                cur++;
            }
        }

        public void AddObjective(CommonObjective obj)
        {
            for (int cur = 0; cur < this.Objectives.Count; cur++)
            {
                // A later objective whose ConditionEnum is already present is silently dropped,
                // and its ParentQuest is left unset.
                if (this.Objectives[cur].ConditionEnum == obj.ConditionEnum)
                {
                    return;
                }
            }
            this.Objectives.Add(obj);
            obj.ParentQuest = this.ParentQuest;
        }

        public void RemoveObjective(CommonObjective obj)
        {
            // Does not clear the removed objective's ParentQuest or call Release on it.
            this.Objectives.Remove(obj);
        }

    }
}
