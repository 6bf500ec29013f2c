/*
 * Stats for a pet, configured like a character and then adjusted from its master. When MasterStat
 * is set, the pet's move speed base is copied from the master's current move speed, and its sight
 * range gets a base-percent modifier of 1 tagged with the Pet source. Its level is then set to 1,
 * which rescales stats and refills vitals if the level differed.
 */
using UnityEngine;

namespace GameSystem
{
    public class PetStats : CharacterStats
    {
        private CharacterStats _masterStat;
        private CharacterAsset _baseStatAsset;

        public PetStats() { }

        public PetStats(CharacterStats masterStat)
        {
            MasterStat = masterStat;
        }

        public CharacterStats MasterStat
        {
            get { return _masterStat; }
            set { _masterStat = value; }
        }

        public CharacterAsset BaseStatAsset
        {
            get { return _baseStatAsset; }
            set { _baseStatAsset = value; }
        }

        public override void ConfigurateStats()
        {
            base.ConfigurateStats();
            CharacterAsset chara = CharacterDatabase.Instance.GetById(Id);
            if (chara == null)
            {
                Debug.LogError("Character data not found! Id: " + Id);
                return;
            }
            BaseStatAsset = chara;
            if (MasterStat != null)
            {
                ActorAttribute attrMaster = MasterStat.GetStat<ActorAttribute>(ActorStatType.MoveSpeed);
                ActorAttribute attr = GetStat<ActorAttribute>(ActorStatType.MoveSpeed);
                // A one-time copy: later changes to the master's speed are not followed unless
                // configuration runs again.
                attr.SetBaseValue(attrMaster.StatValue);
                attr = GetStat<ActorAttribute>(ActorStatType.SightRange);
                StatModifier mod = StatModifier.CreateInstance(StatModifierType.StatModifierBasePercent, 1f);
                mod.Source = StatModifierSource.Pet;
                attr.AddModifier(mod);
                attr.UpdateModifiers();
                CharacterLevel = 1;
            }
        }
    }
}
