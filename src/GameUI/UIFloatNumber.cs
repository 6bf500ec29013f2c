/*
 * Drives a pooled floating label above a character, showing either a damage or heal number or a
 * word for a dodge, miss, parry, resist or immune result. The three-argument Perform is the entry
 * point. It keeps the Damage so the number path can read its source skill, picks the number path
 * or the word path by result, and then schedules a three-second job that returns the object to the
 * pool. Both paths rebind the animator, set the colour and the animator flags, shift the position
 * by a random offset and fire the Perform trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using SkillSystem = GameSystem.SkillSystem;
using UnityEngine.UI;
using Utility.JobSystem;

namespace GameUI
{
    public class UIFloatNumber : MonoBehaviour
    {
        public Color physicalColor;
        public Color physicalCriColor;
        public Color magicalColor;
        public Color magicalCriColor;
        public Color healColor;
        public Color healCriColor;
        public Color selfDamageColor;
        public Color specialColorSelf; // 自己受到的特殊数字颜色
        public Color specialColorOther; // 他人受到的特殊数字颜色

        public Text floatText = null;
        public Image textImage = null;

        private bool _isCritical = false;
        public bool IsCritical
        {
            get { return _isCritical; }
            set { _isCritical = value; }
        }

        private GameSystem.Damage _damage = null;
        private Job finishJob = null;
        private Character _character = null;
        public Character Chara { get { return _character; } set { _character = value; } }
        public Damage damage { get { return _damage; } set { _damage = value; } }

        /// <summary>
        /// Looked up among the children on first use and cached.
        /// </summary>
        private Animator _animator = null;
        public Animator animator
        {
            get
            {
                if (_animator == null)
                {
                    _animator = gameObject.GetComponentInChildren<Animator>();
                }
                return _animator;
            }
        }

        private RectTransform _rectTransform = null;
        private RectTransform rectTransform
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

        void Start()
        {
            if (floatText == null)
            {
                floatText = GetComponentInChildren<Text>();
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="chara">角色</param>
        /// <param name="result">技能结果</param>
        /// <param name="dmg">伤害</param>
        public void Perform(Character chara, SkillSystem.SkillResultType result, Damage dmg)
        {
            damage = dmg;
            // Only Hit carries a number; every other result is shown as a word.
            if (result == SkillSystem.SkillResultType.Hit)
            {
                // This call must come before damage is cleared below, because the number path
                // reads damage.SourceSkill for characters other than the player.
                Perform(chara, damage.DamageType, damage.DamageValue, damage.IsCritical);
            }
            else
            {
                Perform(chara, result);
            }
            // Killing the previous job keeps a single return-to-pool per showing, so a label
            // reused within three seconds is not pulled back early.
            if (finishJob != null)
            {
                finishJob.KillJob();
            }
            finishJob = Job.Make(FinishJob());
            damage = null;
        }

        public void Perform(Character chara, SkillSystem.SkillResultType result)
        {
            // 伤害值类型
            _character = chara;
            IsCritical = false;
            // Rebind resets the animator to its default state, so a reused label replays from the
            // start.
            animator.Rebind();
            // 以自己为中心，左右各偏移0.5距离
            float x = UnityEngine.Random.Range(-.5f, .5f);
            // 距自己中心1~2的高度
            float y = UnityEngine.Random.Range(1.0f, 2f);
            animator.SetBool("IsDamage", false);
            
            // For the player the label is shifted by the x and y above and ends up in
            // specialColorSelf; anyone else's label stays in place and uses specialColorOther. The
            // shift is added to the current position, so the caller must place the label before
            // each call.
            if (chara == ActorManager.Instance.player)
            {
                floatText.color = selfDamageColor;
                animator.SetBool("IsSelf", true);
                //显示在对象左上
                gameObject.transform.position += new Vector3(x, y, 0f);
                floatText.color = specialColorSelf;
                if (textImage != null)
                {
                    textImage.color = specialColorSelf;
                }
            }
            else
            {
                animator.SetBool("IsSelf", false);
                floatText.color = specialColorOther;
                if (textImage != null)
                {
                    textImage.color = specialColorOther;
                }
            }
            // 重置动画状态
            animator.SetBool("IsMiss", false);
            // All five result flags are cleared before one is set, so a pooled label never carries
            // a flag from its previous use. A result outside these cases leaves every flag off and
            // the text unchanged.
            animator.SetBool("IsDodge", false);
            animator.SetBool("IsParry", false);
            animator.SetBool("IsResist", false);
            animator.SetBool("IsImmune", false);
            switch (result)
            {
                case SkillSystem.SkillResultType.Dodge:
                    // 躲闪
                    animator.SetBool("IsDodge", true);
                    // Each case takes the localized message and falls back to a built-in word when
                    // the lookup returns an empty string.
                    floatText.text = DataParserHelper.getMessage(4895);
                    if (floatText.text == string.Empty)
                    {
                        floatText.text = "躲闪";
                    }
                    break;
                case SkillSystem.SkillResultType.Miss:
                    // 未命中
                    animator.SetBool("IsMiss", true);
                    floatText.text = DataParserHelper.getMessage(4896);
                    if (floatText.text == string.Empty)
                    {
                        floatText.text = "未命中";
                    }
                    break;
                case SkillSystem.SkillResultType.Parry:
                    // 招架
                    animator.SetBool("IsParry", true);
                    floatText.text = DataParserHelper.getMessage(4897);
                    if (floatText.text == string.Empty)
                    {
                        floatText.text = "招架";
                    }
                    break;
                case SkillSystem.SkillResultType.Resist:
                    // 抵抗
                    animator.SetBool("IsResist", true);
                    floatText.text = DataParserHelper.getMessage(4898);
                    if (floatText.text == string.Empty)
                    {
                        floatText.text = "抵抗";
                    }
                    break;
                case SkillSystem.SkillResultType.Immune:
                    // 免疫
                    animator.SetBool("IsImmune", true);
                    floatText.text = DataParserHelper.getMessage(4899);
                    if (floatText.text == string.Empty)
                    {
                        floatText.text = "免疫";
                    }
                    break;
            }
            animator.SetTrigger("Perform");
        }

        public void Perform(Character chara, SkillSystem.SkillDamageType damageType, int value, bool isCritical)
        {
            // 伤害值类型
            _character = chara;
            // Stored so that the animator's IsCritical flag below matches the colour choice.
            IsCritical = isCritical;
            animator.Rebind();
            // 左右各偏移1.5米
            float x = UnityEngine.Random.Range(-1.5f, 1.5f);
            // The player's label moves by x and up 1.5, while another character's label moves by x
            // only. Heals use healColor or healCriColor, and the player's other values use
            // selfDamageColor. For others, normal attacks use the physical pair and the rest use
            // the magical pair, with the critical flag picking the second colour of each pair.
            if (chara == ActorManager.Instance.player)
            {
                // 自己，显示在自己上方
                if (damageType == SkillSystem.SkillDamageType.Heal)
                {
                    floatText.color = healColor;
                    if (IsCritical)
                    {
                        floatText.color = healCriColor;
                    }
                }
                else
                {
                    floatText.color = selfDamageColor;
                }
                animator.SetBool("IsSelf", true);
                //显示在对象左上
                gameObject.transform.position += new Vector3(x, 1.5f, 0f);
            }
            else
            {
                // 。他人。 显示在对象左上
                gameObject.transform.position += new Vector3(x, 0f, 0);
                if (damageType == SkillSystem.SkillDamageType.Heal)
                {
                    floatText.color = healColor;
                    if (IsCritical)
                    {
                        floatText.color = healCriColor;
                    }
                }
                else
                {
                    // Defaulting to CastSkill means damage with no source skill is coloured as
                    // magical.
                    GameSystem.SkillSystem.SkillType skillType = SkillSystem.SkillType.CastSkill;
                    // damage is non-null here only when this overload is reached through the
                    // three-argument Perform. A direct call for another character with a non-heal
                    // type needs damage set first.
                    if (damage.SourceSkill != null)
                    {
                        skillType = damage.SourceSkill.SkillType;
                    }
                    if (skillType == SkillSystem.SkillType.NormalAttck)
                    {
                        floatText.color = physicalColor;
                        if (IsCritical)
                        {
                            floatText.color = physicalCriColor;
                        }
                    }
                    else
                    {
                        floatText.color = magicalColor;
                        if (IsCritical)
                        {
                            floatText.color = magicalCriColor;
                        }
                    }
                }
            }
            // 显示数字
            floatText.text = value.ToString();
            //重置状态
            animator.SetBool("IsDamage", true);
            animator.SetBool("IsCritical", IsCritical);
            animator.SetTrigger("Perform");
        }

        /// <summary>
        /// 显示结束，回收
        /// </summary>
        private System.Collections.IEnumerator FinishJob()
        {
            // Three seconds is the whole on-screen life of a label, counted from the last Perform
            // because Perform restarts this job.
            yield return new WaitForSeconds(3f);
            ObjectPool.ReturnObjectToPool(this.gameObject);
            // Cleared so that OnDestroy sees nothing is pending.
            finishJob = null;
        }

        private void LateUpdate()
        {
            if (Chara == null || Chara.OwnerActor == null)
            {
                return;
            }
            float distance = Vector3.Distance(Chara.OwnerActor.gameObject.transform.position, CameraManager.Instance.MainCamera.transform.position);
        }

        void OnDestroy()
        {
            // A label destroyed with a pending job is still handed back to the pool and its job
            // stopped, so the delayed return does not run later.
            if (finishJob != null)
            {
                finishJob.KillJob();
                ObjectPool.ReturnObjectToPool(this.gameObject);
                finishJob = null;
            }
        }
    }
}
