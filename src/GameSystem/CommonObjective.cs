/*
 * Tracks one quest objective's progress against a target value with a comparison operator, raising
 * an update event on each progress change while incomplete and a complete event when the
 * comparison first passes. Init zeroes progress, reads the current value through DataGetHelper,
 * and listens for a notification named after the condition so later notifications reread it;
 * Release removes those listeners. Setting the condition or target value regenerates the
 * description from the condition description config when that config has an entry. InitByPrototype
 * fills name, description, condition and target from a task_config.
 */
using System;
using System.Collections.Generic;
using GameSystem.ItemSystem;
using UnityEngine;

namespace GameSystem
{
    public abstract class CommonObjective
    {
        private int _id;
        private string _name;
        private string _description;
        private Quest _parentQuest;
        private ObjectiveType _type;
        private ENUM_CONDITION _conditionEnum;
        private OperatorBase _operator;
        private int _completeValue;
        protected int _progress;
        private bool _completed;
        private ENUM_UI_PANEL _relatedUI;
        private int _relatedUIValue;
        public event EventHandler<ObjectiveEventArgs> OnObjectiveComplete;
        public event EventHandler<ObjectiveEventArgs> OnObjectiveUpdate;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Quest ParentQuest
        {
            get { return _parentQuest; }
            set { _parentQuest = value; }
        }

        /// <summary>
        /// Only regenerates the description on a real change; completion is not re-evaluated here.
        /// </summary>
        public virtual int CompleteValue
        {
            get { return _completeValue; }
            set
            {
                if (_completeValue != value)
                {
                    _completeValue = value;
                    if (PrototypeStorage.Instance.dict_condition_desc_config.ContainsKey((int)_conditionEnum))
                    {
                        Description = DataParserHelper.getConditionDescription((int)_conditionEnum, _completeValue,1);
                    }
                }

            }
        }
        /// <summary>
        /// Negative values are clamped to 0 and equal values do nothing. With target 5 and the
        /// default greater-or-equal operator, progress 3 raises only an update; progress 5 marks
        /// the objective complete, firing the complete event before the update event; a later drop
        /// to 4 clears Completed without any event.
        /// </summary>
        public virtual int Progress
        {
            get { return _progress; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (_progress != value)
                {
                    _progress = value;
                    if (!Completed)
                    {
                        if (Operator.Operate(_progress, CompleteValue))
                        {
                            CompleteProgress();
                        }
                        TriggerObjectiveUpdate();
                    }
                    else
                    {
                        if (!Operator.Operate(_progress, CompleteValue))
                        {
                            Completed = false;
                        }
                    }
                }
            }
        }

        public ObjectiveType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The complete event fires only on a change from false to true.
        /// </summary>
        public bool Completed
        {
            get { return _completed; }
            set
            {
                if (_completed != value)
                {
                    _completed = value;

                    if(value)
                        TriggerObjectiveComplete();
                }
            }
        }
        /// <summary>
        /// Besides the description, pulls the related UI panel and its argument from the same
        /// config entry.
        /// </summary>
        public ENUM_CONDITION ConditionEnum
        {
            get { return _conditionEnum; }
            set
            {
                if (_conditionEnum != value)
                {
                    _conditionEnum = value;
                    if (PrototypeStorage.Instance.dict_condition_desc_config.ContainsKey((int)_conditionEnum))
                    {
                        condition_desc_config desc = PrototypeStorage.Instance.dict_condition_desc_config[(int)_conditionEnum];

						RelatedUI = (ENUM_UI_PANEL) desc.ui_panel;
						RelatedUIValue = desc.ui_panel_arg;

                        Description = DataParserHelper.getConditionDescription((int)_conditionEnum,this.CompleteValue,1);
                    }
                }

            }
        }

        /// <summary>
        /// Defaults on first access to a greater-or-equal comparison of progress against
        /// CompleteValue.
        /// </summary>
        public OperatorBase Operator
        {
            get
            {
                if (_operator == null)
                {
                    _operator = new OperatorGreaterEqual();
                }
                return _operator;
            }
            set { _operator = value; }
        }

        public ENUM_UI_PANEL RelatedUI
        {
            get { return _relatedUI; }
            set { _relatedUI = value; }
        }

        public int RelatedUIValue
        {
            get { return _relatedUIValue; }
            set { _relatedUIValue = value; }
        }

        /// <summary>
        /// Zeroing first means the real value from UpdateProgress is seen as a change unless it is
        /// also 0; listeners are bound only after that first read.
        /// </summary>
        public virtual void Init()
        {
            Progress = 0;
            UpdateProgress();
            BindCallbacks();
        }
        public virtual void Release()
        {
            UnbindCallbacks();
        }

        /// <summary>
        /// Notification names already listened to, so repeated binding does not register the
        /// handler twice.
        /// </summary>
        private List<string> evts = new List<string>();
        protected virtual void BindCallbacks()
        {
            string strevt = SpecialNotify.getConditionNotifyName((int)ConditionEnum);
            // A condition with no notification name gets no listener, and progress then changes
            // only when UpdateProgress is called directly.
            if (strevt == string.Empty)
            {
                return;
            }
            if (!evts.Contains(strevt))
            {
                evts.Add(strevt);
                WelriLix.Util.Notify.NotifyMgr.AddListener(strevt, OnStorageUpdate); 
            }
        }
        /// <summary>
        /// Clearing the list after removal lets a later Init bind again.
        /// </summary>
        protected virtual void UnbindCallbacks()
        {
            foreach (string strevt in evts)
            {
                 WelriLix.Util.Notify.NotifyMgr.RemoveListener(strevt,OnStorageUpdate);
            }
            evts.Clear();
        }

        public virtual void UpdateProgress()
        {
            Progress = DataGetHelper.GetConditionValue((int)ConditionEnum);
        }

        public virtual void CompleteProgress()
        {
            Completed = true;
        }

        protected virtual void TriggerObjectiveUpdate()
        {
            if (OnObjectiveUpdate != null)
            {
                OnObjectiveUpdate(this, new ObjectiveEventArgs(this));
            }
        }
        protected virtual void TriggerObjectiveComplete()
        {
            if (OnObjectiveComplete != null)
            {
                OnObjectiveComplete(this, new ObjectiveEventArgs(this));
            }
        }

        /// <summary>
        /// The task description is set first, but the ConditionEnum and CompleteValue setters
        /// overwrite it when the config has the condition; CompleteValue regenerates it only if
        /// condition_num differs from the current target.
        /// </summary>
        public virtual void InitByPrototype(task_config task)
        {
            Name = task.name;
            Description = task.task_desc;
            ConditionEnum = (ENUM_CONDITION)task.condition_type;
            CompleteValue = task.condition_num;
        }

        // overload this method to update the storage data when quest objective init.
        public virtual void UpdateByStorage()
        {  
        }

        public virtual void UpdateByStorage(task_info info)
        {
        }

        /// <summary>
        /// Every notification rereads the full value rather than applying a delta.
        /// </summary>
        void OnStorageUpdate()
        {
            UpdateProgress();
        }
    }

    /// <summary>
    /// Carries the objective that raised the event; it is fixed at construction by the private
    /// setter.
    /// </summary>
    public class ObjectiveEventArgs : EventArgs
    {
        private CommonObjective _objective;
        public CommonObjective Objective
        {
            get { return _objective; }
            private set { _objective = value; }
        }

        public ObjectiveEventArgs(CommonObjective obj)
        {
            Objective = obj;
        }
    }
}
