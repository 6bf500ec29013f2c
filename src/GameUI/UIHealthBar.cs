/*
 * Keeps a health bar over an actor, made of a front image that jumps to the current health
 * fraction and a trailing image that eases toward it. AttachToActor parents the bar above the
 * actor, and Init subscribes to the character's health stat so each change calls UpdateHealthBar.
 * Detach and OnDisable unsubscribe. A bar flagged playerTopUI is left alone by AttachToActor,
 * Detach and the distance scaling, and it waits for the player-initialized event when the player
 * is not yet set up. Each late update rescales the other bars by camera distance.
 */
using UnityEngine;
using GameSystem;
using UnityEngine.UI;

namespace GameUI
{
    public class UIHealthBar : MonoBehaviour
    {
        public Actor actor = null;
        public Character character = null;
        public Image backgroundImg = null;
        public Image forwardImg = null;
        public Image forwardImgSmooth = null;
        public bool playerTopUI = false;
        private RectTransform _rectTransform = null;

        /// <summary>
        /// 血条的移动速度
        /// </summary>
        public float lerpSpeed = 5f;

        /// <summary>
        /// 当前进度条百分比
        /// </summary>
        private float currentPercent = 1f;

        /// <summary>
        /// 目标进度条百分比
        /// </summary>
        private float destPercent = 1f;

        RectTransform rectTransform
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = gameObject.GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        /// <summary>
        /// 绑定到某物体上
        /// </summary>
        /// <param name="act"></param>
        public void AttachToActor(Actor act)
        {
            if (playerTopUI)
            {
                // 玩家上方的ui已经绑定
                return;
            }
            // On first attachment the bar looks for an Actor above it and switches the front image
            // to Filled so that fillAmount takes effect. The act argument then replaces whatever
            // was found and must not be null.
            if (!playerTopUI && actor == null)
            {
                actor = gameObject.GetComponentInParent<Actor>();
                if (actor != null)
                {
                    character = actor.Chara;
                }
                forwardImg.type = Image.Type.Filled;
            }
            actor = act;
            character = actor.Chara;
            gameObject.transform.SetParent(act.gameObject.transform);

            // Places the bar 2.2 units above the actor's origin in its local space.
            gameObject.transform.localPosition = new Vector3(0, 2.2f, 0);
            Billboard billBoard = GetComponent<Billboard>();
            billBoard.SetRotation();

            Init();
        }

        /// <summary>
        /// 与宿主的绑定取消
        /// </summary>
        public void Detach()
        {
            if (playerTopUI)
            {
                // 玩家上方的ui不进行解绑
                return;
            }
            UnbindCallbacks();
            actor = null;
            ObjectPool.ReturnObjectToPool(this.gameObject);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Both percentages start full so the trailing image does not animate down from a value
            // left by a previous owner.
            currentPercent = destPercent = 1f;
            forwardImg.fillAmount = 1f;
            // For the player-top bar, a missing character means the player is not set up yet.
            // OnPlayerInitedCallback then fills in the character and calls Init again, which takes
            // the subscribe branch.
            if (playerTopUI)
            {
                // 玩家身上的血条
                if (character != null)
                {
                    ActorVital hp = character.Stats.GetStat<ActorVital>(ActorStatType.Health);
                    UpdateHealthBar();
                    hp.OnCurrentValueChange += OnHealthValueChangeCallback;
                }
                else
                {
                    // 绑定在玩家身上时，可能玩家数据并未初始化
                    ActorManager.Instance.OnPlayerInited += OnPlayerInitedCallback;
                }
                return;
            }
            if (character != null)
            {
                // Player bars are green over a red trail and monster bars are red over gray; other
                // alignments keep their current colours.
                if (character.ActorAlignment == Alignment.Player)
                {
                    forwardImg.color = Color.green;
                    forwardImgSmooth.color = Color.red;
                }
                else if (character.ActorAlignment == Alignment.Monster)
                {
                    forwardImg.color = Color.red;
                    forwardImgSmooth.color = Color.gray;
                }
                ActorVital hp = character.Stats.GetStat<ActorVital>(ActorStatType.Health);
                UpdateHealthBar();
                hp.OnCurrentValueChange += OnHealthValueChangeCallback;
            }          
        }

        /// <summary>
        /// 玩家角色数据初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPlayerInitedCallback(object sender, System.EventArgs args)
        {
            if (actor == null && ActorManager.Instance.player.OwnerActor != null)
            {
                actor = ActorManager.Instance.player.OwnerActor;
            }
            character = ActorManager.Instance.player;
            Init();
        }

        /// <summary>
        /// 当血量变化时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnHealthValueChangeCallback(object sender, StatsChangeEventArgs args)
        {
            UpdateHealthBar();
        }

        /// <summary>
        /// 刷新血量
        /// </summary>
        private void UpdateHealthBar()
        {
            if (actor == null)
            {
                return;
            }
            if (character == null)
            {
                return;
            }
            ActorVital hp = character.Stats.GetStat<ActorVital>(ActorStatType.Health);
            // StatValue serves as the maximum here. A non-positive maximum is skipped so the
            // division below never divides by zero.
            if (hp.StatValue <= 0)
            {
                return;
            }
            if (hp.StatValue == 0)
            {
                return;
            }
            float tmpHp = hp.CurrentValue;
            if (tmpHp < 0f)
            {
                tmpHp = 0;
            }
            // For example, 30 of 120 health gives 0.25. The front image jumps there, and
            // destPercent lets FixedUpdate ease the trail.
            float percentLeft = tmpHp / hp.StatValue;
            percentLeft = Mathf.Clamp(percentLeft, 0f, 1f);
            destPercent = percentLeft;
            forwardImg.fillAmount = percentLeft;
        }

        /// <summary>
        /// 绑定数据变更回调
        /// </summary>
        public void BindCallbacks()
        {

        }

        /// <summary>
        /// 取消和character data的绑定
        /// </summary>
        public void UnbindCallbacks()
        {
            if (actor != null && actor.Chara != null)
            {
                ActorVital hp = actor.Chara.Stats.GetStat<ActorVital>(ActorStatType.Health);
                if (hp != null)
                {
                    hp.OnCurrentValueChange -= OnHealthValueChangeCallback;
                }
            }
        }

        /// <summary>
        /// 血条上移效果
        /// </summary>
        void FixedUpdate()
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step. With a step of 0.02 and
            // lerpSpeed 5, the trail closes 10% of the gap each step, going from 1 to 0.925 when
            // the target is 0.25.
            currentPercent = Mathf.Lerp(currentPercent, destPercent, Time.deltaTime * lerpSpeed);
            forwardImgSmooth.fillAmount = currentPercent;
        }

        void LateUpdate()
        {
            if (playerTopUI)
            {
                // 玩家自身头像上方血条大小恒定，不进行调整
                return;
            }
            if (actor == null || !actor.gameObject.activeSelf)
            {
                return;
            }
            // 调整经验大小,防止视野中看到的经验条特别大
            float distance = Vector3.Distance(actor.gameObject.transform.position, CameraManager.Instance.MainCamera.transform.position);
            //强制锁定经验显示大小比例
            float rateScale = distance / CameraManager.Instance.MainCamera.distance;
            // rateScale grows with distance so the bar keeps about the same on-screen size, and
            // 1/ScaleSize cancels the character's own scale. A distance of 20, a camera distance
            // of 10 and a ScaleSize of 2 give an x and y scale of 1.
            float baseScale = 1f / character.ScaleSize;
            rectTransform.localScale = new Vector3(baseScale, baseScale, 1) * rateScale;
        }

        void OnDisable()
        {
            // Disabling drops the health subscription; Init adds it again on the next attachment.
            UnbindCallbacks();
        }
    }
}
