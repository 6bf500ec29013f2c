/*
 * Base class for utility-AI actions stored as Unity ScriptableObjects: each action has a type, a
 * list of scorer objects and a list of scorer types it accepts. Subclasses supply Act, which runs
 * against a UAIControllerInst. CreateAction builds the concrete subclass for a type through
 * ScriptableObject.CreateInstance, and OnDestroy destroys the owned scorers together with the
 * action.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// AI行为
    /// </summary>
    [System.Serializable]
    public abstract class UAIAction : UAIComponent
    {
        /// <summary>
        /// 行为类型
        /// </summary>
        [SerializeField]
        private UAIActionType _actionType;

        /// <summary>
        /// 可接受的评分类型
        /// </summary>
        [SerializeField]
        protected List<UAIScorerType> _availableScorerTypes;

        /// <summary>
        /// Scorer objects owned by this action; OnDestroy destroys them along with it.
        /// </summary>
        [SerializeField]
        private List<UAIScorer> _scorers;

        #region 属性

        public UAIActionType ActionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }

        public abstract List<UAIScorerType> AvailableScorerTypes { get; }

        public List<UAIScorer> Scorers
        {
            get
            {
                if (_scorers == null)
                {
                    _scorers = new List<UAIScorer>();
                }
                return _scorers;
            }
        }

        #endregion

        #region 抽象方法

        public abstract void Act(UAIControllerInst controller);

        #endregion

        #region 公共方法

        /// <summary>
        /// Only LookForEnemies and MoveToTarget produce an object; every other type returns null.
        /// </summary>
        public static UAIAction CreateAction(UAIActionType type)
        {
            UAIAction action = null;
            switch (type)
            {
                case UAIActionType.CastSkillToTarget:
                    break;
                case UAIActionType.LookForEnemies:
                    action = ScriptableObject.CreateInstance<UAIActionLookForEnemies>();
                    break;
                case UAIActionType.MoveToBestPosition:
                    break;
                case UAIActionType.MoveToTarget:
                    action = ScriptableObject.CreateInstance<UAIActionMoveToTarget>();
                    break;
                case UAIActionType.SelectTargetToCast:
                    break;
                default:
                    break;
            }
            if (action != null)
            {
                action.ActionType = type;
                // Both the component Name and the Unity object name get the enum name, for example
                // MoveToTarget.
                action.Name = type.ToString();
                action.name = action.Name;
            }
            return action;
        }

        #endregion

        /// <summary>
        /// DestroyImmediate with allowDestroyingAssets set to true also removes scorers saved as
        /// assets. The count is read first and the list is cleared afterwards, so no destroyed
        /// reference stays in the list.
        /// </summary>
        private void OnDestroy()
        {
            int count = Scorers.Count;
            for (int i = 0; i < count; i++)
            {
                DestroyImmediate(Scorers[i], true);
            }
            Scorers.Clear();
        }
    }
}
