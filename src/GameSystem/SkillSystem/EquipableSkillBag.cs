/*
 * Holds the skills equipped into numbered slots for one character, plus one rune per slot, and
 * limits how many slots can be used by the player's level. EquipSkill puts skills into the
 * inherited Skills list, padding it with nulls, and raises OnEquipSkill. Active initialises every
 * equipped skill and its rune skill and subscribes to the character's next-skill events. Deactive
 * undoes this and shuts them down. IsActive is the flag shared by both, so each one only acts when
 * the flag changes state. GetSkillBySlot returns the variant of a slot's skill that is active
 * right now.
 */
using System;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class EquipableSkillBag : SkillCollection
    {
        public EquipableSkillBag()
        {
        }

        /// <summary>
        /// Set true by Active and false by Deactive and Release. EquipSkill reads it to decide
        /// whether a new skill must be initialised at once.
        /// </summary>
        private bool _isActive;

        public event EventHandler<EquipSkillEventArgs> OnEquipSkill;

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        /// <summary>
        /// Maps a slot number to its equipped rune. A slot can map to null when EquipRune is given
        /// an id that the rune bag does not hold.
        /// </summary>
        Dictionary<int, SkillRune> _runes;

        /// <summary>
        /// Created on first access, so callers never get null, even before any rune is equipped.
        /// </summary>
        public Dictionary<int, SkillRune> SkillRunes
        {
            get
            {
                if (this._runes == null)
                {
                    _runes = new Dictionary<int, SkillRune>();
                }
                return _runes;
            }
        }
        
        /// <summary>
        /// Number of unlocked slots. Non-player characters get 4, and so do players when the unlock
        /// settings are missing. Otherwise the thresholds are checked from slot 3 down and the
        /// first one reached wins. Example: with unlock levels 5, 10 and 20, a level 12 player
        /// fails 20, passes 10 and gets 2; a player below level 5 gets 0.
        /// </summary>
        public override int SkillMax
        {
            get
            {
                var player = this.ParentChara as Player;
                if (player == null)
                {
                    return 4;
                }
                else
                {
                    var setting = PrototypeStorage.Instance.s_skill_slot_unlock_setting;
                    if (setting == null)
                    {
                        return 4;
                    }

                    if (player.Level.Level >= setting.skill_slot_3_unlock_level)
                    {
                        return 3;
                    }
                    else if (player.Level.Level >= setting.skill_slot_2_unlock_level)
                    {
                        return 2;
                    }
                    else if (player.Level.Level >= setting.skill_slot_1_unlock_level)
                    {
                        return 1;
                    }
                    return 0;
                }
            }
        }

        /// <summary>
        /// Besides what the base class clears, drops every OnEquipSkill handler.
        /// </summary>
        public override void ClearEvents()
        {
            base.ClearEvents();
            this.OnEquipSkill = null;
        }

        /// <summary>
        /// 装备Rune
        /// </summary>
        /// <param name="slot"></param>
        /// <param name="runeId"></param>
        public void EquipRune(int slot, int runeId)
        {
            // Runes use slots numbered from 1 up to SkillMax. Slot 0 and locked slots are ignored
            // and nothing is stored.
            if (slot <= 0 || slot > this.SkillMax)
            {
                return;
            }

            // A rune id that the character's rune bag lacks gives null, and null is still stored
            // below.
            var rune = this.ParentChara.SkillMgr.skillRuneBag.GetRuneById(runeId);
            if (rune != null)
            {
                rune.Init(this.ParentChara);
            }

            if (!this.SkillRunes.ContainsKey(slot))
            {
                this.SkillRunes.Add(slot, rune);
            }
            else
            {
                this.SkillRunes[slot] = rune;
            }

            // The rune goes to whichever variant GetSkillBySlot resolves, which may be an active
            // follow-up skill rather than the base skill. The flag is true only in the PVP bag.
            var skill = this.GetSkillBySlot(slot);
            if (skill != null)
            {
                if (this.Type == SkillCollectionType.PVPSkillBag)
                {
                    skill.SetRuneSkill(rune, true);
                }
                else
                {
                    skill.SetRuneSkill(rune, false);
                }
            }
        }

        /// <summary>
        /// 查询卡槽装备的魔力宝石
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public SkillRune GetEquipedRune(int slot)
        {
            // Uses the same slot range as EquipRune. Returns null when the slot is out of range or
            // has no entry.
            if (slot <= 0 || slot > this.SkillMax)
            {
                return null;
            }

            if (this.SkillRunes.ContainsKey(slot) == false)
            {
                return null;
            }

            return this.SkillRunes[slot];
        }

        /// <summary>
        /// 按槽查询技能
        /// </summary>
        /// <param name="slot"></param>
        public Skill GetSkillBySlot(int slot)
        {
            // Unlike the rune methods, this accepts slot 0 and any slot up to and including
            // SkillMax, as long as the list is long enough. Example: with SkillMax 2 and five
            // entries, slots 0 to 2 resolve and slots 3 and 4 give null.
            if (slot < 0 || slot >= Skills.Count)
            {
                return null;
            }
            if (slot > this.SkillMax)
            {
                return null;
            }
            var skill = Skills[slot];
            if (skill == null)
            {
                return null;
            }

            // An active follow-up of the rune skill takes precedence over the skill's own active
            // follow-up. Each check looks only one level deep.
            if (skill.RuneSkill != null && skill.RuneSkill.NextSkill != null && skill.RuneSkill.NextSkill.IsActive)
            {
                return skill.RuneSkill.NextSkill;
            }

            if (skill.NextSkill != null && skill.NextSkill.IsActive)
            {
                skill = skill.NextSkill;
            }
            return skill;
        }

        /// <summary>
        /// 按技能ID查询槽
        /// </summary>
        /// <param name="skillId"></param>
        public int GetSlotBySkill(int skillId)
        {
            // Scans every index regardless of SkillMax and matches either the base skill's id or
            // its direct follow-up's id. Returns -1 when nothing matches, including when the list
            // is empty.
            for (int i = 0; i < Skills.Count; i++)
            {
                var skill = Skills[i];
                if (skill == null)
                {
                    continue;
                }

                if (skill.Id == skillId)
                {
                    return i;
                }
                else if (skill.NextSkill != null && skill.NextSkill.Id == skillId)
                {
                    return i;
                }
            }
            return -1;
        }
        
        public void EquipSkill(Skill skill, int slot)
        {
            if (skill == null)
            {
                return;
            }

            // Allows one slot past SkillMax, so a skill can sit in the next slot to unlock.
            // Example: with SkillMax 2, slot 3 is accepted and slot 4 is rejected.
            if (slot > SkillMax + 1) // 允许装备到下一个即将解锁的卡槽上
            {
                return;
            }

            if (slot < 0)
            {
                UnityEngine.Debug.LogError("Equip Skill Slot Error! Slot = " + slot);
                return;
            }

            // Pads the list so the index exists. Example: equipping to slot 3 in a list of two
            // entries adds nulls at indexes 2 and 3, then index 3 is overwritten.
            while (slot >= Skills.Count)
            {
                Skills.Add(null);
            }

            skill.Caster = this.ParentChara;
            // The previous skill in the slot is replaced in the list; this method does not shut it
            // down.
            Skills[slot] = skill;
            if (IsActive)
            {
                skill.Init(this.ParentChara);
            }

            // Raised whether or not the bag is active.
            TriggerEquipSkillEvent(slot, skill);
        }

        /// <summary>
        /// Sends the bag's Type along with the slot and skill. Does nothing when no handler is
        /// attached.
        /// </summary>
        public void TriggerEquipSkillEvent(int slot, Skill skill)
        {
            if (OnEquipSkill != null)
            {
                OnEquipSkill(this, new EquipSkillEventArgs(Type, slot, skill));
            }
        }
        
        /// <summary>
        /// The IsActive guard keeps repeated calls from subscribing the callbacks twice. Each
        /// non-null skill and its rune skill is initialised and given the character as caster.
        /// </summary>
        public void Active()
        {
            if (IsActive)
            {
                return;
            }

            foreach (var sk in Skills)
            {
                if (sk != null)
                {
                    sk.Init(ParentChara);
                    sk.Caster = this.ParentChara;
                    if (sk.RuneSkill != null)
                    {
                        sk.RuneSkill.Init(ParentChara);
                        sk.RuneSkill.Caster = this.ParentChara;
                    }
                }
            }
            // Removed again in Deactive. While subscribed, the callbacks keep the IsActive flags
            // of this bag's skills in step with the character's next-skill events.
            ParentChara.OnActiveNextSkill += OnActiveNextSkillCallback;
            ParentChara.OnDisableNextSkill += OnDisableNextSkillCallback;
            IsActive = true;
            // Only the local player's bag is broadcast through the notify manager.
            if (PlayerManager.Instance != null && this.ParentChara == PlayerManager.Instance.player)
            {
                WelriLix.Util.Notify.NotifyMgr.Broadcast<SkillSystem.EquipableSkillBag>("game_player_init_skillbag", this);
            }
        }

        /// <summary>
        /// Calls Active first, which does nothing if the bag is already active. Then it returns
        /// each slot with an active follow-up to its parent skill, so GetSkillBySlot resolves to
        /// base skills again.
        /// </summary>
        public void Reset()
        {
            Active();
            foreach(var sk in Skills)
            {
                if (sk != null)
                {
                    if (sk.NextSkill != null && sk.NextSkill.IsActive)
                    {
                        sk.NextSkill.DisableThisSkillAndActiveParentSkill();
                    }
                }
            }
        }

        void OnDisableNextSkillCallback(object sender, SkillCastEventArgs e)
        {
            // Looks the event's skill up by id in this bag. Ids that are not found are ignored.
            var skill = GetSkillById(e.skill.Id);
            if (skill != null)
            {
                skill.IsActive = false;
            }
        }
        
        void OnActiveNextSkillCallback(object sender, SkillCastEventArgs e)
        {
            // Mirror of the disable callback: the matching skill is marked active.
            var skill = GetSkillById(e.skill.Id);
            if (skill != null)
            {
                skill.IsActive = true;
            }
        }

        public void Deactive()
        {
            if (!IsActive)
            {
                return;
            }
            // The flag is cleared and the callbacks removed before any skill is shut down. Then
            // every skill and every rune skill gets Shutdown.
            IsActive = false;
            ParentChara.OnActiveNextSkill -= OnActiveNextSkillCallback;
            ParentChara.OnDisableNextSkill -= OnDisableNextSkillCallback;

            foreach (var skill in Skills)
            {
                if (skill != null)
                {
                    skill.Shutdown();
                }
                if (skill != null && skill.RuneSkill != null)
                {
                    skill.RuneSkill.Shutdown();
                }
            }

            if (PlayerManager.Instance != null && this.ParentChara == PlayerManager.Instance.player)
            {
                WelriLix.Util.Notify.NotifyMgr.Broadcast<SkillSystem.EquipableSkillBag>("game_player_shutdown_skillbag", this);
            }
        }

        public virtual void PreloadAssets()
        {
            foreach (var skill in this.Skills)
            {
                if (skill != null)
                {
                    skill.PreloadAssets();
                }
            }
        }

        /// <summary>
        /// After the base clear, sets to null every slot whose skill is not a normal attack. The
        /// list length is kept, so slot indexes do not shift.
        /// </summary>
        public override void ClearSkillsWithoutDefault()
        {
            base.ClearSkillsWithoutDefault();

            for (int i = 0; i < Skills.Count; i++)
            {
                var s = Skills[i];
                if (s != null)
                {
                    if (s.SkillType != SkillType.NormalAttck)
                    {
                        Skills[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the skills and the rune map, then marks the bag inactive. Deactive is not run
        /// here, so the callbacks are not unsubscribed and no skill is shut down.
        /// </summary>
        public override void Release()
        {
            Skills.Clear();
            SkillRunes.Clear();
            base.Release();
            IsActive = false;
        }
    }
}
