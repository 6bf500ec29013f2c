/*
 * Console commands for testing skills. One logs every skill in the skill bag along with its
 * level-up objectives and costs; the other sets the combo limit in GameDebug.
 */
using System;
using CUDLR;
using GameSystem;
using GameSystem.SkillSystem;
using UnityEngine;

public class CommandSkill : GameCommand
{
    [Command("test skills", "", true)]
    public static void TestSkill(string[] args)
    {
        var bag = SkillManager.Instance.GetSkillBag<SkillBag>(SkillCollectionType.SkillBag);
        foreach(var skill in bag.Skills)
        {
            Debug.Log("skill " + skill.Id);
            // Null objective or cost collections are skipped, which leaves only the skill id in
            // the log.
            ObjectiveCollection objs = SkillManager.Instance.GetSkillLevelupCondition(skill.Id);
            if (objs != null)
            {
                foreach (var obj in objs.Objectives)
                {
                    Debug.Log("Obj " + obj.Progress + " / " + obj.CompleteValue);
                }
            }

            CostCollection costs = SkillManager.Instance.GetSkillLevelupCost(skill.Id);
            if (costs != null)
            {
                foreach (var cost in costs.Costs)
                {
                    Debug.Log("Cost " + cost.CostId + " " + cost.Value);
                }
            }
        }
    }

    [Command("combo test", "", true)]
    public static void ComboTest(string[] args)
    {
        if (args.Length > 0)
        {
            // int.Parse throws on a non-numeric value; otherwise the limit is stored as given.
            int v = int.Parse(args[0]);
            GameDebug.ComboLimit = v;
        }
    }
}
