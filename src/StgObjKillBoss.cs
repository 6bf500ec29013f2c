/*
 * Completes once a Monster whose BossId equals the constructor's id dies, whoever killed it, then
 * stops listening for kills.
 */
using UnityEngine;

public class StgObjKillBoss : GameSystem.StageObjective
{
    public int BossId { get { return _bossId; } set { _bossId = value; } }

    private int _bossId;
    public StgObjKillBoss(int bossId)
    {
        BossId = bossId;
        GameSystem.ActorManager.Instance.OnCharacterKilled += new System.EventHandler<GameSystem.SkillSystem.DamageEventArgs>(OnMonsterKilled);
    }

    public override void CompleteProgress()
    {
        base.CompleteProgress();
        TriggerObjectiveComplete();
    }

    private void OnMonsterKilled(System.Object sender, GameSystem.SkillSystem.DamageEventArgs args)
    {
        GameSystem.Monster mon = args.DamageTarget as GameSystem.Monster;
        // Other deaths are ignored; the handler is removed right after the first match, so only
        // one kill completes the objective.
        if (mon != null && mon.BossId == BossId)
        {
            CompleteProgress();
            GameSystem.ActorManager.Instance.OnCharacterKilled -= OnMonsterKilled;
        }
    }
}
