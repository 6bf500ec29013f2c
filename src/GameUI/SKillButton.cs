/*
 * Drives one skill-slot button in battle. The slot's skill is read live from the player's active
 * equip bag by slotId. skillToCast starts as that skill, and two notifications can switch it to
 * the skill's NextSkill and back. Each frame, Update draws the mask and timer from the longer of
 * the skill and slot cooldowns. When the mask is empty, Update sets clickability from the skill's
 * conditions, its cast range and whether the player's AI is active. A click casts a clone of
 * skillToCast, or of its RuneSkill.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using AISystem;

namespace GameUI
{
    //技能鍵
    public class SkillButton : MonoBehaviour {

        private int _slotId; //位置
        /// <summary>
        /// The setter calls SetupButton even when the value is unchanged. Reassigning the same slot
        /// therefore still resets skillToCast to the slot's base skill and hides the timer.
        /// </summary>
        public int slotId {
            get {
                return _slotId;
            }
            set {
                if (_slotId != value) {
                    _slotId = value;
                }
                SetupButton();
            }
        }

        public Image mask;
        public Text timeText;

        //这个技能的对应Bag type
        SkillCollectionType bagType;

        private GameSystem.SkillSystem.Skill _skillToCast = null;
        public GameSystem.SkillSystem.Skill skillToCast
        {
            get { return _skillToCast; }
            set
            {
                _skillToCast = value;
            }
        }

        /// <summary>
        /// This is re-resolved on every read, so it follows bag swaps. It returns null when there
        /// is no player or no active bag, and each read also records the bag's Type in bagType.
        /// </summary>
        GameSystem.SkillSystem.Skill skill
        {
            get
            {
                if (player == null) { return null;}

                GameDebug.BeginSample("get skill");

                GameSystem.SkillSystem.Skill outSkill = null;

                GameSystem.SkillSystem.EquipableSkillBag bag = null;

                bag = player.SkillMgr.activeEquipBag;

                if (bag == null) { return null; }
                bagType = bag.Type;

                outSkill = bag.GetSkillBySlot(slotId);

                GameDebug.EndSample();
                return outSkill;
            }
        }

        Button _button;

        GameSystem.Character player
        {
            get
            {
                return GameSystem.ActorManager.Instance.player;
            }
        }

        void Awake()
        {
            _button = this.gameObject.GetComponent<Button>();
        }

        void Start()
        {
            Init();
        }

        void Update()
        {
            // An empty slot disables the button and skips all other updates this frame.
            if (skill == null)
            {
                _button.interactable = false;
                return;
            }
       
            GameDebug.BeginSample("SkillButton.CheckCD");
            GameSystem.CoolDown skillCoolDown = player.CoolDowns.GetCoolDown(GameSystem.CoolDownType.Skill, skill.Id);
            GameSystem.CoolDown slotCoolDown = player.CoolDowns.GetCoolDown(GameSystem.CoolDownType.SkillSlot, slotId);
            float timeLeft = 0;
            float duration = 0;
            if (skillCoolDown != null)
            {
                timeLeft = skillCoolDown.TimeLeft;
                duration = skillCoolDown.Duration;
            }
            // The larger remaining time wins, together with its own duration. Example: the skill
            // has 2 s left of 10 and the slot 3 s left of 5, giving timeLeft 3, duration 5 and
            // fillAmount 0.6.
            if (slotCoolDown != null)
            {
                if (timeLeft < slotCoolDown.TimeLeft)
                {
                    timeLeft = slotCoolDown.TimeLeft;
                    duration = slotCoolDown.Duration;
                }
            }
            GameDebug.EndSample();
            GameDebug.BeginSample("Update Skill Text and mask");

            if (timeLeft > 0 && duration > 0)
            {
                mask.fillAmount = timeLeft / duration;

                if (!timeText.gameObject.activeSelf)
                {
                    timeText.gameObject.SetActive(true);
                }
                // "n1" shows one decimal place, so 2.46 becomes "2.5".
                timeText.text = timeLeft.ToString("n1");
            }
            else
            {
                if (timeText.gameObject.activeSelf)
                {
                    timeText.gameObject.SetActive(false);
                }

                // Off cooldown, the mask is full while the player is performing a CastSkill and
                // empty otherwise.
                if (player.CurrentSkill != null)
                {
                    if (player.CurrentSkill.SkillType == GameSystem.SkillSystem.SkillType.CastSkill)
                        mask.fillAmount = 1;
                    else
                        mask.fillAmount = 0;
                }
                else
                {
                    mask.fillAmount = 0;
                }
            }
            GameDebug.EndSample();
            GameDebug.BeginSample("SkillButton.CheckAICondition");

            GameDebug.BeginSample("SkillButton.CheckAICondition.setSkillTarget");
            // The AI's current target is copied onto the slot skill. Without an AI target, a
            // stored target whose OwnerActor is gone is cleared.
            if (player != null && player.AI != null && player.AI.Target != null)
            {
                skill.CastTarget = player.AI.Target;
            }
            else if(skill.CastTarget != null && skill.CastTarget.OwnerActor == null)
            {
                skill.CastTarget = null;
            }

            GameDebug.EndSample();
            // Conditions are evaluated only with an empty mask, that is, off cooldown and not
            // casting. Otherwise the button keeps its previous interactable state.
            if (mask.fillAmount == 0)
            {
                GameDebug.BeginSample("SkillButton.CheckCondition");
                _button.interactable = skill.CheckConditions();
                GameDebug.EndSample();

                GameDebug.BeginSample("SkillButton.Setbutton");
                
                //检查范围，如果检查到不满足，就辨识鍵不能按
                GameDebug.BeginSample("SkillButton.Check Range");
                if (skill.CastTargetType == GameSystem.SkillSystem.SkillTargetType.Single)
                {
                    if (!skill.CheckCastRange())
                    {
                        _button.interactable = false;
                    }
                }
                GameDebug.EndSample();

                //如果AI不是打开的，技能按钮不应该能点击
                if (!GameSystem.ActorManager.Instance.player.AI.IsActive)
                {
                    _button.interactable = false;
                }

                // A blocked button gets a full mask so it looks unavailable. On the next frame the
                // mask is recomputed from the cooldowns first.
                if (!_button.interactable)
                {
                    mask.fillAmount = 1;
                }

                GameDebug.EndSample();
            }

            GameDebug.EndSample();

        }

        //技能按鍵點擊
        public void OnClick()
		{
            WelriLix.Module.Guide.Module_Guide.instance.GoNext(WelriLix.Business.UI.UIPanelType.ItemSkillBattle.ToString(), "Btn_Cast");

            // target stays null when the AI has none, and the clone is then cast without a target.
            GameSystem.Character target = null;
            if (player.AI.Target != null)
            {
                target = player.AI.Target;
            }

            GameSystem.SkillSystem.Skill newSkill;
            // A rune variant takes precedence over the skill itself. Only the clone is cast, so
            // skillToCast is untouched. A clone that fails its conditions or cooldown check is
            // recycled and nothing is cast.
            if(skillToCast.RuneSkill != null)
            {
                newSkill = skillToCast.RuneSkill.Clone();
            }
            else
            {
                newSkill = skillToCast.Clone();
            }
            newSkill.CastTarget = target;
            
            if (!newSkill.CheckConditions() || !newSkill.CheckCoolDown())
            {
                newSkill.Recycle();
                return;
            }
            //施法時如果有自動攻擊，主動被重置
            if (player.CurrentSkill != null && player.CurrentSkill.SkillType == GameSystem.SkillSystem.SkillType.NormalAttck)
            {
                player.CurrentSkill = null;
            }

            newSkill.Cast(player, target);
            
        }

        public void Init()
        {
            player.CoolDowns.OnRemoveCoolDown += OnRemoveCoolDownCallback;

            WelriLix.Util.Notify.NotifyMgr.AddListener<GameSystem.SkillSystem.Skill>("game_player_active_next_skill", OnPlayerActiveNextSkill);
            WelriLix.Util.Notify.NotifyMgr.AddListener<GameSystem.SkillSystem.Skill>("game_player_disable_next_skill", OnPlayerDisableNextSkill);

            SetupButton();
        }

        private void OnPlayerActiveNextSkill(GameSystem.SkillSystem.Skill sk)
        {
            int skillId = sk.Id;
            // For rune-based skills, RelatedSkillId is used for matching instead of their own Id.
            if (sk.BaseType == GameSystem.SkillSystem.SkillBaseType.Rune || sk.BaseType == GameSystem.SkillSystem.SkillBaseType.RuneNextSkill)
            {
                skillId = sk.RelatedSkillId;
            }
            if (skill != null && skillId == skill.Id)
            {
                if (skill.NextSkill != null)
                {
                    // Switches the slot to the follow-up skill and gives it the base skill's
                    // caster. Ids belonging to other slots are ignored.
                    skillToCast = skill.NextSkill;
                    skillToCast.Caster = skill.Caster;
                }
            }
        }
        private void OnPlayerDisableNextSkill(GameSystem.SkillSystem.Skill sk)
        {
            int skillId = sk.Id;
            if (sk.BaseType == GameSystem.SkillSystem.SkillBaseType.Rune || sk.BaseType == GameSystem.SkillSystem.SkillBaseType.RuneNextSkill)
            {
                skillId = sk.RelatedSkillId;
            }
            // Reverts to the base skill only when the notified id matches this slot's NextSkill.
            if (skill != null && skill.NextSkill!= null && skillId == skill.NextSkill.Id)
            {
                skillToCast = skill;
            }
        }

        void OnDestroy()
        {
            // The cooldown handler is removed only while the player exists and is not recycled.
            // The notification listeners are always removed.
            if (GameSystem.ActorManager.instance != null && GameSystem.ActorManager.instance.player != null && !GameSystem.ActorManager.instance.player.Recycled)
            {
                if (player.CoolDowns != null)
                {
                    player.CoolDowns.OnRemoveCoolDown -= OnRemoveCoolDownCallback;
                }
            }

            WelriLix.Util.Notify.NotifyMgr.RemoveListener<GameSystem.SkillSystem.Skill>("game_player_active_next_skill", OnPlayerActiveNextSkill);
            WelriLix.Util.Notify.NotifyMgr.RemoveListener<GameSystem.SkillSystem.Skill>("game_player_disable_next_skill", OnPlayerDisableNextSkill);
        }

        private void SetupButton()
        {
            //如果技能为null，那对应的梯位不该显示
            if (skill == null && _button != null && _button.image != null)
            {
                _button.image.sprite = null;
            }
            // Drops any switched-in NextSkill and goes back to the slot's current skill, or to
            // null for an empty slot.
            skillToCast = skill;
            timeText.gameObject.SetActive(false);
        }

        private void OnRemoveCoolDownCallback(object sender, GameSystem.CoolDownEventArgs args)
        {
            if (skill == null)
            {
                return;
            }

            // Only the Id is compared, so any removed cooldown carrying the skill's id clears the
            // mask, whatever its CoolDownType.
            if (args.CD.Id == skill.Id)
            {
                mask.fillAmount = 0;
            }
        }
    }
}
