/*
 * Plays a named sound event through AudioManager when a skill behaviour runs, then finishes at
 * once. The sound plays at the first target's position, or at the caster's when there are no
 * targets. StopPerform later stops that sound using the id returned by PlaySE. The editor asset
 * supplies only the event name.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 播放音效的行为
    /// </summary>
    public class PlaySoundEffectBehaviour : SkillBehaviour
    {
        //音效实例
        private int soundEventInstance;
        //音效事件
        private string _soundEvent;
        //音效资源
        private List<GameObject> _sounds;
        //音效对象
        private GameObject _soundObj;

        public string SoundEvent
        {
            get { return _soundEvent; }
            set { _soundEvent = value; }
        }

        /// <summary>
        /// The list is created on first read, so the getter never returns null.
        /// </summary>
        public List<GameObject> SoundEffects
        {
            get
            {
                if (_sounds == null)
                {
                    _sounds = new List<GameObject>();
                }
                return _sounds;
            }
        }

        public GameObject SoundObj
        {
            get { return _soundObj; }
            set { _soundObj = value; }
        }

        public override void DoPerform()
        {
            base.DoPerform();
            Vector3 pos = Vector3.zero;
            List<Character> targets = GetTargets();
            // Only the first target counts; a first target without an actor leaves the position at
            // the origin.
            if (targets.Count > 0)
            {
                //默认播放受击位置处的音效
                if (targets[0].OwnerActor != null)
                {
                    pos = targets[0].OwnerActor.transform.position;
                }
            }
            else if (ParentSkill.Caster.OwnerActor != null)
            {
                //播放攻击者位置处的音效
                pos = ParentSkill.Caster.OwnerActor.transform.position;
            }

            // For position-targeted skills, Position is added as an offset to the position chosen
            // above, not used in its place.
            if (TargetType == SkillTargetType.Position)
            {
                //播放指定目标的音效
                pos += Position;
            }

            // An empty event name plays nothing and leaves the previous instance id in place.
            if (SoundEvent != string.Empty)
            {
                soundEventInstance = AudioManager.Instance.PlaySE(SoundEvent, pos);
            }
            //特效行为直接播放
            TriggerBehaviourFinishEvent();
        }

        public override void StopPerform()
        {
            base.StopPerform();
            if(soundEventInstance == -1)
            {
                return;
            }
            //停止cri的音效
            AudioManager.Instance.StopSE(soundEventInstance);
        }
        //技能编辑器接口
        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            this.SoundEvent = asset.GetParamName(0);
        }
    }
}
