/*
 * At startup, turns the Player held by this object's Actor into an AI-driven, player-side
 * character with fixed test stats. It also registers that Player as ActorManager's player.
 */
using UnityEngine;
using GameSystem;

public class PlayerTest : MonoBehaviour
{
    private Player player;

    public int testSkill = 1;
    public int testLevel = 1;

    // Use this for initialization
    void Start()
    {
        // Overwrites any value set in the inspector, so the level applied below is always 1.
        testLevel = 1;

        Actor actor = this.gameObject.GetComponent<Actor>();
        if(actor != null)
        {
            player = actor.Chara as Player;
        }
        // Stops here when there is no Actor or when its Chara is not a Player.
        if (player == null)
            return;

        player.ActorAlignment = Alignment.Player;
        player.SetAI("AI_MonsterNormal");

        var stats = player.Stats;
        if (stats != null)
        {
            stats.CharacterLevel = testLevel;
        }
        ActorManager.Instance.player = player;
        var health = stats.GetStat<ActorVital>(ActorStatType.Health);
        health.StatBaseValue = 500f;
        health.UpdateLinkers();
        // The base is set to 500 and the linkers are updated before filling, so current health
        // starts at the recomputed maximum.
        health.SetToMax();

        var attackSpeed = stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);
        attackSpeed.ClearLinkers();
        attackSpeed.StatBaseValue = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
        }
    }

    void OnGUI()
    {
        
    }
}
