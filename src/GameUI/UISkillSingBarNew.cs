/*
 * Fills a head-top bar during a sing: SingBegin empties it and takes the skill's SingDuration,
 * Update adds frame time and sets the fill to elapsed over duration, and OnEnd and Recycle stop it
 * by zeroing the duration.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSystem.SkillSystem;

namespace GameUI
{
    /// <summary>
    /// Bar over an actor's head that fills while a skill is sung.
    /// </summary>
    public class UISkillSingBarNew : MonoBehaviour
    {
        [SerializeField]
        private Image forwardImg = null;

        private float singDuration = 0f;
        private float singTime = 0f;

        public void SingBegin(Skill skill)
        {
            singDuration = skill.SingDuration;
            singTime = 0f;
            if (forwardImg != null)
            {
                forwardImg.fillAmount = 0f;
            }
        }

        void Update()
        {
            // Zero or negative means idle, which also keeps the division below from dividing by
            // zero.
            if (singDuration <= 0f)
            {
                return;
            }
            singTime += Time.deltaTime;
            if (forwardImg != null)
            {
                // Clamped, so 1.5 s into a 1 s sing stays at 1.
                forwardImg.fillAmount = Mathf.Clamp(singTime / singDuration, 0, 1);
            }
        }

        public void OnEnd()
        {
            singDuration = 0f;
            gameObject.SetActive(false);
        }

        public void Recycle()
        {
            singDuration = 0f;
            ObjectPool.ReturnObjectToPool(this.gameObject);
        }
    }
}
