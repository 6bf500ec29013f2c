/*
 * A health bar that caches the character's health stat and subscribes to it on attachment rather
 * than in Init. It uses the same front-jump and trailing-ease display and the same distance
 * scaling as the older bar, but has no player-top mode. OnDisable unsubscribes and OnEnable
 * resubscribes, so the subscription follows the object's active state. Release clears all
 * references before pooling.
 */
using UnityEngine;
using GameSystem;
using UnityEngine.UI;

namespace GameUI
{
    public class UIHealthBarNew : MonoBehaviour
    {
        [SerializeField]
        private Image backgroundImg = null;
        [SerializeField]
        private Image forwardImg = null;
        [SerializeField]
        private Image forwardImgSmooth = null;
        private Actor actor = null;
        private Character character = null;
        private ActorVital hp = null;

        private RectTransform _rectTransform = null;

        [SerializeField]
        private float lerpSpeed = 5;
        private float currentPercent = 1;
        private float destPercent = 1;

        private void Awake()
        {
            // Cached once, since LateUpdate reads it every frame.
            _rectTransform = gameObject.GetComponent<RectTransform>();
        }

        /// <summary>
        /// 绑定到某物体上
        /// </summary>
        /// <param name="act"></param>
        public void AttachToActor(Actor act)
        {
            // Unsubscribing from the previous health stat first keeps a reattached bar from
            // receiving events for two characters.
            UnbindCallbacks();
            actor = act;
            character = actor.Chara;
            hp = character.Stats.GetStat<ActorVital>(ActorStatType.Health);

            hp.OnCurrentValueChange += OnHealthValueChangeCallback;

            this.gameObject.transform.SetParent(act.gameObject.transform);

            this.gameObject.transform.localPosition = new Vector3(0, 2.2f, 0);
            Billboard billBoard = GetComponent<Billboard>();
            // A missing billboard is tolerated here.
            if (billBoard != null)
                billBoard.SetRotation();

            Init();
        }

        private void OnHealthValueChangeCallback(object sender, StatsChangeEventArgs args)
        {
            UpdateHealthBar();
        }

        /// <summary>
        /// 与宿主的绑定取消
        /// </summary>
        public void Detach()
        {
            UnbindCallbacks();
            ObjectPool.ReturnObjectToPool(this.gameObject);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            currentPercent = destPercent = 1;
            forwardImg.fillAmount = 1;

            if (character != null)
            {
                // Any non-player alignment, not only monsters, gets the red-over-gray colours.
                bool isPlayer = (character.ActorAlignment == Alignment.Player);
                if (isPlayer)
                {
                    forwardImg.color = Color.green;
                    forwardImgSmooth.color = Color.red;
                }
                else
                {
                    forwardImg.color = Color.red;
                    forwardImgSmooth.color = Color.gray;
                }
                UpdateHealthBar();
            }
        }

        /// <summary>
        /// 刷新血量
        /// </summary>
        private void UpdateHealthBar()
        {
            // hp is set together with character in AttachToActor and cleared with it in Release.
            if (character == null)
            {
                return;
            }
            if (hp.StatValue <= 0)
            {
                return;
            }
            if (hp.StatValue == 0)
            {
                return;
            }
            float tmpHp = hp.CurrentValue;
            if (tmpHp < 0)
            {
                tmpHp = 0;
            }
            // The fraction is clamped as in the older bar, so 45 of 60 health gives 0.75.
            float percentLeft = tmpHp / hp.StatValue;
            percentLeft = Mathf.Clamp(percentLeft, 0, 1);
            destPercent = percentLeft;
            forwardImg.fillAmount = percentLeft;
        }

        /// <summary>
        /// 取消和character data的绑定
        /// </summary>
        public void UnbindCallbacks()
        {
            if (actor != null && actor.Chara != null && hp != null)
            {
                hp.OnCurrentValueChange -= OnHealthValueChangeCallback;
            }
        }

        /// <summary>
        /// 血条上移效果
        /// </summary>
        void FixedUpdate()
        {
            // The trail eases toward destPercent by the fixed step times lerpSpeed, which is 10%
            // of the gap per step at 0.02 and 5.
            currentPercent = Mathf.Lerp(currentPercent, destPercent, Time.deltaTime * lerpSpeed);
            forwardImgSmooth.fillAmount = currentPercent;
        }

        void LateUpdate()
        {
            if (actor == null || !actor.gameObject.activeSelf)
            {
                return;
            }
            // 调整经验大小,防止视野中看到的经验条特别大
            float distance = Vector3.Distance(actor.gameObject.transform.position, CameraManager.Instance.MainCamera.transform.position);
            //强制锁定经验显示大小比例
            float rateScale = distance / CameraManager.Instance.MainCamera.distance;
            float baseScale = 1f / character.ScaleSize;
            // Unlike the older bar, only y is divided by ScaleSize. A distance of 20, a camera
            // distance of 10 and a ScaleSize of 2 give a scale of (2, 1, 2).
            _rectTransform.localScale = new Vector3(1, baseScale, 1) * rateScale;
        }

        void OnEnable()
        {
            if (actor != null && actor.Chara != null && hp != null)
            {
                // Removing the handler before adding it keeps it from being registered twice, and
                // the refresh catches health changes missed while the bar was disabled.
                hp.OnCurrentValueChange -= OnHealthValueChangeCallback;
                hp.OnCurrentValueChange += OnHealthValueChangeCallback;
                UpdateHealthBar();
            }
        }

        void OnDisable()
        {
            UnbindCallbacks();
        }

        public void Release()
        {
            // Only references are cleared here; AttachToActor sets them again on reuse.
            actor = null;
            character = null;
            hp = null;
            ObjectPool.ReturnObjectToPool(this.gameObject);
        }
    }
}
