using System;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// Buff behaviour that gives a player owner a base bonus worth ModifyValue times each pet's
    /// main attribute, reapplied on server pet updates.
    /// </summary>
    public class ModifyPetAttrBehaviour : BuffBehaviour
    {
        private float _modifyValue;

        private Player parentPlayer;

        // The modifiers this behaviour has added to the owner, so they can be taken off again.
        private List<KeyValuePair<ActorStatType, StatModifier>> addedModifiers = new List<KeyValuePair<ActorStatType, StatModifier>>();

        [GameParameter("Buff")]
        public float ModifyValue
        {
            get { return _modifyValue; }
            set { _modifyValue = value; }
        }

        public override void DoPerform()
        {
            base.DoPerform();

            parentPlayer = this.ParentBuff.Owner as Player;

            // Owners that are not players cannot have pets, so the behaviour reports itself
            // finished straight away.
            if (parentPlayer == null)
            {
                TriggerBehaviourFinishEvent();
                return;
            }

            // Subscribed so the bonus is recalculated whenever the server updates the pets.
            parentPlayer.PetMgr.OnServerPetUpdate += OnServerPetUpdateCallback;

            UpdatePetAttribute();
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();

            parentPlayer = this.ParentBuff.Owner as Player;

            if (parentPlayer != null)
            {
                parentPlayer.PetMgr.OnServerPetUpdate -= OnServerPetUpdateCallback;
                if (RemovePetAttribute())
                {
                    parentPlayer.Stats.UpdateAllStatModifiers();
                }
            }
        }

        /// <summary>
        /// Takes off the modifiers added so far and returns whether there were any.
        /// </summary>
        private bool RemovePetAttribute()
        {
            bool removed = addedModifiers.Count > 0;
            foreach (KeyValuePair<ActorStatType, StatModifier> added in addedModifiers)
            {
                parentPlayer.Stats.RemoveModifier(added.Key, added.Value, false);
            }
            addedModifiers.Clear();
            return removed;
        }

        private void UpdatePetAttribute()
        {
            float modifyVal = 0;
            // The previous update's modifiers are replaced, not stacked.
            bool performedModification = RemovePetAttribute();
            foreach (PetSlot pslot in parentPlayer.PetMgr.PetSlots.Values)
            {
                if (pslot.pet != null)
                {
                    modifyVal = pslot.pet.MainAttribute.StatValue * ModifyValue;
                    // Zero or negative bonuses are skipped; e.g. a main attribute of 200 with
                    // ModifyValue 0.1 adds 20.
                    if (modifyVal > 0)
                    {
                        // Made outside the pool: the pet refresh recycles every pet modifier, and a
                        // pooled one could come back as another's while it is still listed here.
                        StatModifier mod = new StatModifierBaseAdd(modifyVal, true);
                        mod.Source = StatModifierSource.Pet;
                        parentPlayer.Stats.AddModifier(pslot.pet.MainAttribute.StatType, mod);
                        addedModifiers.Add(new KeyValuePair<ActorStatType, StatModifier>(pslot.pet.MainAttribute.StatType, mod));

                        performedModification = true;
                    }
                    
                }
            }

            // Stats are recalculated once after all slots, and only if something was added or removed.
            if (performedModification)
            {
                parentPlayer.Stats.UpdateAllStatModifiers();
            }
        }

        private void OnServerPetUpdateCallback(object sender, System.EventArgs e)
        {
            UpdatePetAttribute();
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            ModifyPetAttrBehaviour modify = beh as ModifyPetAttrBehaviour;
            this.ModifyValue = modify.ModifyValue;
         }
    }
}
