/*
 * Behaviour that feeds the parent buff's SavedValue, which BuffSaveValueCondition tests. Depending
 * on SaveType, it subscribes to the owner's damage-taken or damage-made event and adds each damage
 * value. Otherwise, on every perform, it adds 1 or resets the value to 0. StopBehaviour removes
 * the same handler, so each subscribing DoPerform must be matched by a StopBehaviour, or the extra
 * subscription counts damage twice. SaveType is stored in integer parameter 0.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 记录数据变化
    /// </summary>
    public class SaveValueBehaviour : BuffBehaviour
    {
        private BuffSaveValueType _saveType;
        public BuffSaveValueType SaveType
        {
            get { return _saveType; }
            set { _saveType = value; }
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            SaveValueBehaviour _beh = beh as SaveValueBehaviour;
            SaveType = _beh.SaveType;
        }

        public override void DoPerform() {
            base.DoPerform();
            if(SaveType == BuffSaveValueType.DamageTaken)
            {
                ParentBuff.Owner.OnTakeDamage += OnTakeDamageCallback;
            }
            else if(SaveType == BuffSaveValueType.DamageMade)
            {
                ParentBuff.Owner.OnMadeDamage += OnMadeDamageCallback;
            }
            else if(SaveType == BuffSaveValueType.PerformCount)
            {
                // PerformCount adds one per perform: three performs starting from 0 leave
                // SavedValue at 3.
                ParentBuff.SavedValue += 1;
            }
            else if(SaveType == BuffSaveValueType.Clear)
            {
                // Clear resets the shared value that every condition and behaviour on this buff
                // reads.
                ParentBuff.SavedValue = 0;
            }
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();
            if (SaveType == BuffSaveValueType.DamageTaken)
            {
                ParentBuff.Owner.OnTakeDamage -= OnTakeDamageCallback;
            }
            else if (SaveType == BuffSaveValueType.DamageMade)
            {
                ParentBuff.Owner.OnMadeDamage -= OnMadeDamageCallback;
            }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            SaveType = (BuffSaveValueType)asset.GetParamInt(0);
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, (int)SaveType);
            return asset;
        }

        void OnTakeDamageCallback(object sender, DamageEventArgs e)
        {
            ParentBuff.SavedValue += e.damage.DamageValue;
        }

        void OnMadeDamageCallback(object sender, DamageEventArgs e)
        {
            // Only damage with no SourceBuff is counted, so damage that a buff produced for the
            // owner is skipped.
            if (e.damage.SourceBuff == null)
            {
                ParentBuff.SavedValue += e.damage.DamageValue;
            }
        }
    }
}
