/*
 * Creates a new buff on each target when this behaviour runs. It looks the buff up by NewBuffId,
 * replaces its duration when Duration is positive, passes this behaviour's input parameters into
 * it, and adds it to the target's buff list. The id and duration are kept in slot 0 of the asset's
 * int and float lists: InitWithAsset reads them and MakeAsset writes them back. PreloadAssets
 * builds a throwaway instance only to preload what it needs, then recycles it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 增加一个Buff
    /// </summary>
    public class AddNewBuffBehaviour : BuffBehaviour
    {
        public AddNewBuffBehaviour() { }

        int _newBuffId;
        /// <summary>
        /// 新Buff的Id
        /// </summary>
        [GameParameter("Buff")]
        public int NewBuffId
        {
            get { return _newBuffId; }
            set { _newBuffId = value; }
        }

        /// <summary>
        /// A value of 0 or below keeps the new buff's configured duration, because DoPerform only
        /// overrides it when Duration &gt; 0.
        /// </summary>
        private float _duration=0;
        [GameParameter("Buff")]
        public float Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            // Id and duration both use index 0, but in separate int and float lists, so MakeAsset
            // must write back to the same slots to round-trip.
            this.NewBuffId = asset.GetParamInt(0);
            this.Duration = asset.GetParamFloat(0);
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, this.NewBuffId);
            asset.SetParamFloat(0, this.Duration);
            return asset;
        }

        public override void DoPerform()
        {
            base.DoPerform();

            List<Character> targets = GetTargets();
            // A non-positive id skips every target, so nothing is created.
            if (NewBuffId > 0)
            {
                foreach (Character t in targets)
                {
                    // Each target gets its own instance, so timers and parameters are not shared
                    // between characters.
                    Buff debuff = BuffDatabase.CreateBuffInstance(NewBuffId);
                    if (debuff != null && this.Duration > 0)
                    {
                        debuff.Duration = this.Duration;
                    }
                    if (debuff != null)
                    {
                        // Buff.SetParam matches by parameter id, so an input whose id the new buff
                        // does not declare has no effect.
                        foreach (InputParameter subParam in InputParams)
                        {
                            debuff.SetParam(subParam.ParamId, subParam.ParamValue);
                        }
                        t.Buffs.AddBuff(debuff);
                    }
                }
            }

        }

        public override void PreloadAssets()
        {
            base.PreloadAssets();

            Buff buff = BuffDatabase.CreateBuffInstance(this.NewBuffId);
            if (buff != null)
            {
                buff.PreloadAssets();
                buff.Recycle();
            }
        }

    }
}
