/*
 * Turns a buff into a cooldown entry on the buff owner. Each perform builds a CoolDown keyed by
 * the parent buff's Id and adds it to the owner's cooldown list. Stopping takes the entry off
 * again only when the perform type is Constant. The perform type and duration come from an asset
 * or are copied from another instance of this behaviour.
 */
using System;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class BuffCoolDownBehaviour : BuffBehaviour
    {
        private CoolDownPerformType _cdPerformType;
        private float _seconds;

        /// <summary>
        /// Holds the entry from the latest DoPerform so StopBehaviour can remove that same object;
        /// a second perform replaces the reference.
        /// </summary>
        private CoolDown coolDownInstace;

        public CoolDownPerformType CDPerformType
        {
            get { return _cdPerformType; }
            set { _cdPerformType = value; }
        }

        [GameParameter]
        public float Seconds
        {
            get { return _seconds; }
            set { _seconds = value; }
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            BuffCoolDownBehaviour beff = beh as BuffCoolDownBehaviour;
            if (beff != null)
            {
                this.CDPerformType = beff.CDPerformType;
                this.Seconds = beff.Seconds;
            }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            // Ints and floats are read by their own indexes: int 0 is the perform type and float 0
            // is the number of seconds.
            CDPerformType = (CoolDownPerformType)asset.GetParamInt(0);
            Seconds = asset.GetParamFloat(0);
        }

        public override void DoPerform()
        {
            base.DoPerform();

            List<Character> targets = GetTargets();
            {
                coolDownInstace = new CoolDown();
                coolDownInstace.PerformType = CDPerformType;
                coolDownInstace.Duration = Seconds;
                coolDownInstace.Id = ParentBuff.Id;
                coolDownInstace.Type = CoolDownType.Buff;
                this.ParentBuff.Owner.CoolDowns.AddCoolDown(coolDownInstace);
            }
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();
            // Entries with any other perform type stay in the owner's list after the buff stops.
            if (CDPerformType == CoolDownPerformType.Constant && coolDownInstace != null)
            {
                this.ParentBuff.Owner.CoolDowns.RemoveCoolDown(coolDownInstace);
            }
        }
    }
}
