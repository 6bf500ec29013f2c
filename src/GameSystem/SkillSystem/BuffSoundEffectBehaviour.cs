/*
 * Plays a positioned sound event while a buff behaviour runs and stops it when the behaviour
 * stops. It keeps the handle that the audio manager returns so the two calls refer to the same
 * sound.
 */
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class BuffSoundEffectBehaviour : BuffBehaviour
    {
        private string _soundEvent;

        /// <summary>
        /// Handle returned by PlaySE; StopBehaviour skips stopping only when it is -1.
        /// </summary>
        private int soundEventInstance;

        public string SoundEvent
        {
            get { return _soundEvent; }
            set { _soundEvent = value; }
        }

        public override void DoPerform()
        {
            base.DoPerform();

            UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;

            // The position falls back in order: the first target's actor, then the buff owner if
            // it passes IsTargetValid, otherwise the world origin.
            List<Character> targets = GetTargets();
            if (targets.Count > 0)
            {
                pos = targets[0].OwnerActor.transform.position;
            }
            else if (IsTargetValid(ParentBuff.Owner))
            {
                pos = ParentBuff.Owner.OwnerActor.transform.position;
            }

            if (SoundEvent != string.Empty)
            {
                soundEventInstance = AudioManager.Instance.PlaySE(SoundEvent, pos);
            }
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();

            if (soundEventInstance == -1)
            {
                return;
            }

            AudioManager.Instance.StopSE(soundEventInstance);
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            BuffSoundEffectBehaviour eff = beh as BuffSoundEffectBehaviour;
            if (eff != null)
            {
                this.SoundEvent = eff.SoundEvent;
            }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            this.SoundEvent = asset.GetParamName(0);
        }
    }
}
