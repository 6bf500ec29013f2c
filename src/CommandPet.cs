/*
 * Registers console commands that set a global move speed rate, override the attack speed of pets,
 * and toggle the "show_donation_uid" entry in TD.obj.
 */
using UnityEngine;
using CUDLR;
using GameSystem;
using WelriLix.Module.Data;

public class CommandPet : GameCommand
{
    [Command("set movespeed rate", "", true)]
    public static void SetMoveSpeedRate(string[] args)
    {
       
        if (args.Length > 0)
        {
            float rate = 1;
            // TryParse writes 0 on failure, so an unparsable value sets the rate to 0.
            float.TryParse(args[0], out rate);
            AnimationManager.AddMoveSpeedRate = rate;
        }
    }

    [Command("pet attackspeed", "", true)]
    public static void SetPetMoveSpeedRate(string[] args)
    {
        if (args.Length > 0)
        {
            float rate = 0;
            float.TryParse(args[0], out rate);

            StatModifier modifier = null;

            foreach (var curActor in ActorManager.Instance.Pets)
            {
                var attackSpeed = curActor.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);
                if (attackSpeed != null)
                {
                    // All of the stat's modifiers are cleared first and a non-zero rate adds one
                    // total-percent modifier, so repeated calls replace rather than stack, and a
                    // rate of 0 only clears.
                    attackSpeed.ClearModifier();
                    if (rate != 0)
                    {
                        modifier = StatModifier.CreateInstance(StatModifierType.StatModifierTotalPercent);
                        modifier.Value = rate;
                        attackSpeed.AddModifier(modifier);
                    }
                    attackSpeed.UpdateModifiers();
                }
            }

            // The pets held by PetManager get the same change as the pet actors above.
            foreach (var curPet in PetManager.Instance.Pets.Pets)
            {
                var attackSpeed = curPet.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);
                if (attackSpeed != null)
                {
                    attackSpeed.ClearModifier();
                    if (rate != 0)
                    {
                        modifier = StatModifier.CreateInstance(StatModifierType.StatModifierTotalPercent);
                        modifier.Value = rate;
                        attackSpeed.AddModifier(modifier);
                    }
                    attackSpeed.UpdateModifiers();
                }
            }
        }
    }

    [Command("show donation uid", "", true)]
    public static void showdonationuid(string[] args)
    {
      
        // The first use sets the entry to true and later uses invert it; the stored value must be
        // a bool or the cast throws.
        if ( (TD.obj.ContainsKey("show_donation_uid"))){
            TD.obj["show_donation_uid"] =  !(bool)TD.obj["show_donation_uid"];
        } else {
            TD.obj["show_donation_uid"] = true;
        }
    }
    
}
