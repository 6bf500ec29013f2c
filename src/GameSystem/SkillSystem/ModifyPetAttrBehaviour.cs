using System;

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
            }
        }

        private void UpdatePetAttribute()
        {
            float modifyVal = 0;
            bool performedModification = false;
            foreach (PetSlot pslot in parentPlayer.PetMgr.PetSlots.Values)
            {
                if (pslot.pet != null)
                {
                    modifyVal = pslot.pet.MainAttribute.StatValue * ModifyValue;
                    // Zero or negative bonuses are skipped; e.g. a main attribute of 200 with
                    // ModifyValue 0.1 adds 20.
                    if (modifyVal > 0)
                    {
                        StatModifier mod = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, modifyVal);
                        mod.Source = StatModifierSource.Pet;
                        // Each call adds new modifiers and none are removed here, so every pet
                        // update stacks another set on top of the previous ones.
                        parentPlayer.Stats.AddModifier(pslot.pet.MainAttribute.StatType, mod);

                        performedModification = true;
                    }
                    
                }
            }

            // Stats are recalculated once after all slots, and only if something was added.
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
