/*
 * Defines timing nodes, GameComponent subclasses that each stand for one trigger moment and
 * translate it into the buff, skill or AI timing enums, plus the serialised asset that records a
 * node's type. CreateInstance picks the concrete subclass for a TimingNodeType and names it after
 * the type; the asset overload then calls InitWithAsset, and MakeAsset writes the type back out.
 * Also holds the activity classes. ActivityBase copies an activity_config row into properties and
 * checks start and expiry against TimeManager.Now, and ActivityWeb also keeps the config's url.
 */
using System;
using UnityEngine;
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class TimingNode :GameComponent
    {
        private TimingNodeType _timingNodeType;
 
        public TimingNodeType NodeType
        {
            get
            {
                return _timingNodeType;
            }
            set
            {
                _timingNodeType = value;
            }
        }


        public TimingNode()
        {
        }

        /// <summary>
        /// The base node reports three lines; no subclass here overrides it.
        /// </summary>
        public override int NodeLineCount
        {
            get
            {
                return 3;
            }
        }



        public override Color WindowColor
        {
            get
            {
                return Color.green;
            }
        }
        

        /// <summary>
        /// Callers must pass one of the seven listed types; any other, such as None, leaves tNode
        /// null, and the Name assignment below throws.
        /// </summary>
        public static TimingNode CreateInstance(TimingNodeType type)
        {
            TimingNode tNode = null;
            switch (type)
            {
                case TimingNodeType.Begin:
                    tNode = ObjectPool<TimingNodeBegin>.Instance.GetObjectFromPool(new object[0]);
                    break;
                case TimingNodeType.End:
                    tNode = ObjectPool<TimingNodeEnd>.Instance.GetObjectFromPool(new object[0]);
                    break;
                case TimingNodeType.Attack:
                    tNode = ObjectPool<TimingNodeAttack>.Instance.GetObjectFromPool(new object[0]);
                    break;
                case TimingNodeType.BeHit:
                    tNode = ObjectPool<TimingNodeBeHit>.Instance.GetObjectFromPool(new object[0]);
                    break;
                case TimingNodeType.StateBegin:
                    tNode = ObjectPool<TimingNodeStateBegin>.Instance.GetObjectFromPool(new object[0]);
                    break;
                case TimingNodeType.StateEnd:
                    tNode = ObjectPool<TimingNodeStateEnd>.Instance.GetObjectFromPool(new object[0]);
                    break;
                case TimingNodeType.StateUpdate:
                    tNode = ObjectPool<TimingNodeStateUpdate>.Instance.GetObjectFromPool(new object[0]);
                    break;
            }
            // Set on every node returned, so Name is the enum member's text, for example Attack.
            tNode.Name = type.ToString();
            tNode.NodeType = type;
            return tNode;
        }


        public static TimingNode CreateInstance(TimingNodeAsset asset)
        {
            // The subclass is chosen from the asset's type before InitWithAsset runs, so the rest
            // of the asset is applied to the right node kind.
            TimingNode tNode = CreateInstance(asset.timingNodeType);
            tNode.InitWithAsset(asset);
            return tNode;
        }

        /// <summary>
        /// Each of the three getters returns None here. Subclasses override only the enum that fits
        /// their moment, so an attack node, for example, reports no skill or AI timing.
        /// </summary>
        public virtual BuffTiming GetBuffTiming()
        {
            return BuffTiming.None;
        }

        public virtual SkillTiming GetSkillTiming()
        {
            return SkillTiming.None;
        }

        public virtual global::AISystem.AITiming GetAITiming()
        {
            return global::AISystem.AITiming.None;
        }
        public override GameComponentAsset MakeAsset(GameComponentAsset asset)
        {
            // The cast throws if the passed asset is not a TimingNodeAsset, so callers must supply
            // that type.
            TimingNodeAsset tAsset = (TimingNodeAsset) asset;
            tAsset.timingNodeType = NodeType;

            return base.MakeAsset(asset);
        }

        /// <summary>
        /// Inverse of GetAITiming on the three state nodes; any AI timing without a state node
        /// gives None, which CreateInstance cannot build.
        /// </summary>
        public static TimingNodeType GetTimingNodeTypeByAITiming(global::AISystem.AITiming timing)
        {
            switch(timing)
            {
                case global::AISystem.AITiming.EnterState:
                    return TimingNodeType.StateBegin;
                case global::AISystem.AITiming.ExitState:
                    return TimingNodeType.StateEnd;
                case global::AISystem.AITiming.UpdateState:
                    return TimingNodeType.StateUpdate;
                
            }
            return TimingNodeType.None;
        }



    }



    [System.Serializable]
    public class TimingNodeAsset : GameComponentAsset
    {

        /// <summary>
        /// SerializeField lets Unity serialise the private field, so the node type is saved with
        /// the asset.
        /// </summary>
        [SerializeField]
        private TimingNodeType     _timingNodeType;

        public TimingNodeType timingNodeType { get { return _timingNodeType; } set { _timingNodeType = value; } }            // 触发时机



        public TimingNodeAsset()
        {
        }

        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            // Cast after the base copy; the source must be a TimingNodeAsset or this throws.
            TimingNodeAsset tAsset = (TimingNodeAsset)asset;
            timingNodeType = tAsset.timingNodeType;
        }
    }

    public class TimingNodeAttack : TimingNode
    {
        public TimingNodeAttack()
        {
        }

        /// <summary>
        /// Attack nodes map only to the NormalAttack buff timing; their skill and AI timings stay
        /// None.
        /// </summary>
        public override BuffTiming GetBuffTiming()
        {
            return BuffTiming.NormalAttack;
        }
    }

    public class TimingNodeBeHit : TimingNode
    {
        public TimingNodeBeHit()
        {
        }

        public override BuffTiming GetBuffTiming()
        {
            return BuffTiming.BeHit;
        }
    }

    public class TimingNodeBegin : TimingNode
    {
        public TimingNodeBegin()
        {
        }

        public override Color WindowColor
        {
            get
            {
                return Color.blue;
            }
        }

        /// <summary>
        /// Begin and End nodes are the only ones here that report both a buff and a skill timing.
        /// </summary>
        public override BuffTiming GetBuffTiming()
        {
            return BuffTiming.Beginning;
        }

        public override SkillTiming GetSkillTiming()
        {
            return SkillTiming.Beginning;
        }
    }

    public class TimingNodeEnd : TimingNode
    {
        public TimingNodeEnd()
        {
        }

        public override Color WindowColor
        {
            get
            {
                return Color.red;
            }
        }

        public override BuffTiming GetBuffTiming()
        {
            return BuffTiming.Ending;
        }

        public override SkillTiming GetSkillTiming()
        {
            return SkillTiming.Ending;
        }
    }

    public class TimingNodeStateBegin : TimingNode
    {
        public TimingNodeStateBegin()
        {
        }

        public override Color WindowColor
        {
            get
            {
                return Color.red;
            }
        }

        /// <summary>
        /// State nodes report only an AI timing, leaving their buff and skill timings at None.
        /// </summary>
        public override global::AISystem.AITiming GetAITiming()
        {
            return global::AISystem.AITiming.EnterState;
        }
    }

    public class TimingNodeStateEnd : TimingNode
    {
        public TimingNodeStateEnd()
        {
        }

        public override Color WindowColor
        {
            get
            {
                return Color.blue;
            }
        }

        public override global::AISystem.AITiming GetAITiming()
        {
            return global::AISystem.AITiming.ExitState;
        }
    }

    public class TimingNodeStateUpdate : TimingNode
    {
        public TimingNodeStateUpdate()
        {
        }

        public override Color WindowColor
        {
            get
            {
                return Color.green;
            }
        }

        public override global::AISystem.AITiming GetAITiming()
        {
            return global::AISystem.AITiming.UpdateState;
        }
    }

}


/// <summary>
/// ActivityNormal and ActivityUIPage add nothing to ActivityBase; they differ only in the class
/// ActivityManager picks for their type.
/// </summary>
public class ActivityNormal : ActivityBase
{
    public ActivityNormal()
        : base()
    {
    }
}

public class ActivityUIPage : ActivityBase
{
    public ActivityUIPage()
        : base()
    {
    }
}


public class ActivityWeb : ActivityBase
{
    public ActivityWeb()
        : base()
    {
    }

    /// <summary>
    /// Runs the base copy first, then adds the url, which the base copy does not set.
    /// </summary>
    public override void UpdateFromPrototype(activity_config config)
    {
        base.UpdateFromPrototype(config);

        URL = config.url;
    }
}

/// <summary>
/// Plain data holder for one activity; its times stay as the raw config strings and are parsed only
/// when checked.
/// </summary>
public class ActivityBase
{
    private int _id;
    private string _name;
    private string _description;
    private string _url;
    private string _imageURL;
    private ActivityType _type;
    private string _relatedUI;
    private string _startTime;
    private string _expireTime;
    private ENUM_UI_PANEL _uiPanel;
    private int _uiValue;
    private ActivityState _activityState;

    public ActivityBase()
    {

    }

    public int Id { get { return _id; } set { _id = value; } }

    public string Name { get { return _name; } set { _name = value; } }

    public string Description { get { return _description; } set { _description = value; } }

    public string URL { get { return _url; } set { _url = value; } }

    public string ImageURL { get { return _imageURL; } set { _imageURL = value; } }

    public ActivityType Type { get { return _type; } set { _type = value; } }

    public string ReleatedUIName { get { return _relatedUI; } set { _relatedUI = value; } }

    public string StartTime { get { return _startTime; } set { _startTime = value; } }

    public string ExpireTime { get { return _expireTime; } set { _expireTime = value; } }

    public ActivityState State { get { return _activityState; } set { _activityState = value; } }

    public ENUM_UI_PANEL RelatedUI { get { return _uiPanel; } set { _uiPanel = value; } }

    public int RelatedUIValue { get { return _uiValue; } set { _uiValue = value; } }

    /// <summary>
    /// True only when now is strictly later than the expiry, so equal times count as not expired.
    /// When TryParse fails, as with an empty string, expireDate stays DateTime.MinValue and the
    /// activity reads as expired.
    /// </summary>
    public bool IsExpired()
    {
        DateTime expireDate;
        DateTime.TryParse(this.ExpireTime, out expireDate);

        if (TimeManager.Now.CompareTo(expireDate) == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// False only when now is earlier than the start. An unreadable start leaves DateTime.MinValue,
    /// so the activity reads as started.
    /// </summary>
    public bool IsStarted()
    {
        DateTime startDate;
        DateTime.TryParse(StartTime, out startDate);

        if (TimeManager.Now.CompareTo(startDate) == -1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Virtual so ActivityWeb can add fields. The integer type_enum and ui_panel are cast to their
    /// enums, and numbers outside the named members are kept as they are.
    /// </summary>
    public virtual void UpdateFromPrototype(activity_config config)
    {
        Id = config.id;
        Name = config.name;
        Description = config.description;
        Type = (ActivityType)config.type_enum;
        ExpireTime = config.expiretime;
        ImageURL = config.picurl;
        StartTime = config.starttime;
        RelatedUI = (ENUM_UI_PANEL)config.ui_panel;
        RelatedUIValue = config.ui_panel_arg;
    }
}
