/*
 * Level scalers produce a stat contribution from a character level: ScaleStat records the level,
 * and for the database kind also fetches a value, and Value reports the result. Instances come
 * from object pools through CreateStatLevelScaler, take their numbers from a StatLevelScalerAsset
 * through InitWithAsset, and can be cloned with CopyFrom.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    public abstract class StatLevelScaler : IObjectPoolMethods
    {
        private float _value;
        private int _level;
        private int _charaId;
        protected StatLevelScalerType _type;
        private ActorStatType _statType;

        public event EventHandler Disposing;
        public abstract void ScaleStat(int level);

        protected StatLevelScaler()
        {
        }

        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        public int CharaId
        {
            get { return _charaId; }
            set { _charaId = value; }
        }

        /// <summary>
        /// Virtual so that subclasses can compute Value from Level; such overrides keep the
        /// inherited setter, which writes _value without changing what they return.
        /// </summary>
        public virtual float Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public StatLevelScalerType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Copies value, level and stat type only; CharaId and Type keep their current values,
        /// which is why the database scaler copies CharaId itself.
        /// </summary>
        public virtual void CopyFrom(StatLevelScaler scaler)
        {
            _value = scaler._value;
            _level = scaler._level;
            _statType = scaler.StatType;
        }

        /// <summary>
        /// Pulls a pooled instance of the matching subclass and stamps Type on it; None or any
        /// unlisted kind returns null.
        /// </summary>
        public static StatLevelScaler CreateStatLevelScaler(StatLevelScalerType type)
        {
            StatLevelScaler scaler = null;
            switch (type)
            {
                case StatLevelScalerType.Database:
                    scaler = ObjectPool<StatLevelScalerDatabase>.Instance.GetObjectFromPool();
                    break;
                case StatLevelScalerType.Multiple:
                    scaler = ObjectPool<StatLevelScalerBasic>.Instance.GetObjectFromPool();
                    break;
                case StatLevelScalerType.Power:
                    scaler = ObjectPool<StatLevelScalerPower>.Instance.GetObjectFromPool();
                    break;
            }

            if (scaler != null)
            {
                scaler.Type = type;
            }
            return scaler;
        }

        public virtual void InitWithAsset(StatLevelScalerAsset asset)
        {
        }

        #region IObjectPoolMethods
        public void SetupObject(params object[] setupParameters)
        {
        }

        /// <summary>
        /// Only raises Disposing; no field is reset, so a pooled instance keeps its old level and
        /// value until they are assigned again.
        /// </summary>
        public void Recycle()
        {
            if(Disposing != null)
            {
                Disposing(this, null);
            }
        }
        #endregion
    }

    #region StatLevelScalerBasic
    public class StatLevelScalerBasic : StatLevelScaler
    {
        float _ratio;

        public StatLevelScalerBasic()
        {
            this.Type = StatLevelScalerType.Multiple;
        }

        public StatLevelScalerBasic(float ratio)
        {
            _ratio = ratio;
            this.Type = StatLevelScalerType.Multiple;
        }

        public override float Value
        {
            get
            {
                // Linear in level: level 10 with ratio 1.5 gives 15.
                return Level * _ratio;
            }
        }

        public override void ScaleStat(int level)
        {
            Level = level;
        }

        public override void InitWithAsset(StatLevelScalerAsset asset)
        {
            base.InitWithAsset(asset);
            // The ratio comes from parameter slot 0 of the asset.
            _ratio = asset.GetParamFloat(0);
        }

        public override void CopyFrom(StatLevelScaler scaler)
        {
            base.CopyFrom(scaler);
            var casted = (StatLevelScalerBasic)scaler;
            if(casted != null)
            {
                _ratio = casted._ratio;
            }
        }
    }
    #endregion
}
