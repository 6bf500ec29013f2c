/*
 * Runs repeated duels between two characters set up from text inputs, with win counts shown in two
 * output fields. Fight starts a Job over FightJob, which steps the shared fightState. State 0
 * subscribes to kills and sets the time scale, state 1 spawns both fighters, and state 2 waits.
 * The kill handler moves the state to 3, which loops back to 1 or moves on to 4; state 4 restores
 * the time scale and ends.
 */
using UnityEngine;
using System.Collections;
using GameSystem;
using System.Collections.Generic;
using GameSystem.SkillSystem;
using Utility;
using Utility.JobSystem;

public class testBattlePanel : TestModePanel
{
    private static testBattlePanel _instance;

    private testInputButton p1Id;
    private testInputButton p1Lvl;
    private testInputButton p1Skill1;
    private testInputButton p1Skill2;
    private testInputButton p1Skill3;
    private testInputButton p2Id;
    private testInputButton p2Lvl;
    private testInputButton p2Skill1;
    private testInputButton p2Skill2;
    private testInputButton p2Skill3;

    private testInputButton p1Win;
    private testInputButton p2Win;

    private testInputButton speedBtn;

    /// <summary>
    /// Step of the fight sequence, advanced by FightJob and by the kill handler. It stays at 4
    /// after a run ends until Fight resets it.
    /// </summary>
    private int fightState = 0;
    private int p1WinCount = 0;
    private int p2WinCount = 0;
    private Job fightJob = null;
    private int fightCount = 0;
    /// <summary>
    /// Speed as a percentage, so 100 gives a time scale of 1.
    /// </summary>
    private int fightSpeed = 100;

    public static testBattlePanel Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new testBattlePanel();
            }
            return _instance;
        }
    }


    public override void Init()
    {
        // The buttons are built only once; a second call returns before base.Init and the adds
        // below, so nothing is duplicated.
        if(TestButtons.Count > 0)
        {
            return;
        }
        base.Init();

        // The first argument separates the two players' inputs, 0 or 1, and the second numbers
        // them from 0 to 4.
        p1Id = new testInputButton(0, 0, "P1 Id");
        p1Lvl = new testInputButton(0, 1, "P1 Lvl");
        p1Skill1 = new testInputButton(0, 2, "P1 Skill 1");
        p1Skill2 = new testInputButton(0, 3, "P1 Skill 2");
        p1Skill3 = new testInputButton(0, 4, "P1 Skill 3");

        p2Id = new testInputButton(1, 0, "P2 Id");
        p2Lvl = new testInputButton(1, 1, "P2 Lvl");
        p2Skill1 = new testInputButton(1, 2, "P2 Skill 1");
        p2Skill2 = new testInputButton(1, 3, "P2 Skill 2");
        p2Skill3 = new testInputButton(1, 4, "P2 Skill 3");

        TestButtons.Add(p1Id);
        TestButtons.Add(p1Lvl);
        TestButtons.Add(p1Skill1);
        TestButtons.Add(p1Skill2);
        TestButtons.Add(p1Skill3);

        TestButtons.Add(p2Id);
        TestButtons.Add(p2Lvl);
        TestButtons.Add(p2Skill1);
        TestButtons.Add(p2Skill2);
        TestButtons.Add(p2Skill3);

        speedBtn = new testInputButton(0, 5, "Speed");
        speedBtn.TextValue = "100";
        TestButtons.Add(speedBtn);
        TestButtons.Add(new TestButton(0, 6, "Fight", Fight));

        p1Win = new testInputButton(1, 5, "P1 Win:", false);
        p2Win = new testInputButton(1, 6, "P2 Win:", false);

        TestButtons.Add(p1Win);
        TestButtons.Add(p2Win);

        TestButtons.Add(new TestButton(0, 8, "LastPage", LastPage, false));
        TestButtons.Add(new TestButton(1, 8, "NextPage", NextPage, false));
    }

    void LastPage(int id)
    {
        testChara.Instance.CurrentPanel = testMainPanel.Instance;
    }

    void NextPage(int id)
    {

    }

    /// <summary>
    /// Restarts the whole sequence: clears both win displays and counters, stops any running job,
    /// undoes an unfinished fight, and then starts a new job from state 0.
    /// </summary>
    void Fight(int count)
    {
        p1Win.inputText = "0";
        p2Win.inputText = "0";
        fightCount = count;
        p1WinCount = p2WinCount = 0;
        if (fightJob != null)
        {
            fightJob.KillJob();
        }
        // Removes the kill handler before state 0 adds it again. Without this step, a restart
        // mid-fight would leave the handler attached twice, so each death would be counted twice.
        if(fightState != 0)
        {
            EndFight();
            fightState = 0;
        }
            fightJob = Job.Make(FightJob());
    }

    /// <summary>
    /// Clears all monsters and the current player, then builds player 1 through testMainPanel and
    /// player 2 as a monster. Each gets three skills at level 1 in PVE bag slots 1 to 3, and then
    /// its AI is started.
    /// </summary>
    void InitPlayers()
    {
        ActorManager.Instance.RemoveAllMonster(true);
        ActorManager.Instance.RemovePlayer();

        int playerId = 1;
        // int.TryParse writes 0 on failure, so an empty or non-numeric field gives 0, not the
        // initial value; this holds for every parse here.
        int.TryParse(p1Id.TextValue, out playerId);
        testMainPanel.Instance.SetPlayer(playerId);
        int level = 1;
        int.TryParse(p1Lvl.TextValue, out level);
        var p1 = ActorManager.Instance.player;
        testMainPanel.Instance.SetPlayerLevel(level);
        int skill1 = 1;
        int.TryParse(p1Skill1.TextValue, out skill1);
        p1.SkillMgr.AddSkill(skill1, 1);
        p1.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skill1, 1);
        int skill2 = 2;
        int.TryParse(p1Skill2.TextValue, out skill2);
        p1.SkillMgr.AddSkill(skill2, 1);
        p1.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skill2, 2);
        int skill3 = 3;
        int.TryParse(p1Skill3.TextValue, out skill3);
        p1.SkillMgr.AddSkill(skill3, 1);
        p1.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skill3, 3);
        p1.SetAI("AI_MonsterNormal");
        // With manual movement control off and the AI running, player 1 fights without input, just
        // like player 2.
        p1.OwnerActor.Movement.enableControll = false;
        p1.AI.Run();


        int playerId2 = 1;
        int.TryParse(p2Id.TextValue, out playerId2);
        var p2 = testMainPanel.CreatePlayer(playerId2);
        int level2 = 1;
        int.TryParse(p2Lvl.TextValue, out level2);
        p2.Stats.CharacterLevel = level2;
        int skill12 = 1;
        int.TryParse(p2Skill1.TextValue, out skill12);
        p2.SkillMgr.AddSkill(skill12, 1);
        p2.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skill12, 1);
        int skill22 = 2;
        int.TryParse(p2Skill2.TextValue, out skill22);
        p2.SkillMgr.AddSkill(skill22, 1);
        p2.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skill22, 2);
        int skill32 = 3;
        int.TryParse(p2Skill3.TextValue, out skill32);
        p2.SkillMgr.AddSkill(skill32, 1);
        p2.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skill32, 3);
        // Put on the Monster side and added to ActorManager's monsters, unlike player 1.
        p2.ActorAlignment = Alignment.Monster;
        p2.SetAI("AI_MonsterNormal");
        ActorManager.Instance.AddMonster(p2);
        Vector3 randomPosition = ActorManager.Instance.player.OwnerActor.GetRandomPositionAround(10.0f);
        p2.OwnerActor.transform.position = randomPosition;
        p2.AI.Run();
        GameDebug.CheckSkillCondition = true;
    }

    void InitFight()
    {
        ActorManager.Instance.OnCharacterKilled += OnCharacterKilledCallback;

        // For example, 200 gives a time scale of 2; an unparseable value makes fightSpeed 0, which
        // freezes scaled time.
        int.TryParse(speedBtn.TextValue, out fightSpeed);
        Time.timeScale = fightSpeed / 100f;
    }

    /// <summary>
    /// Any death other than the registered player's counts as a win for player 1. Each call
    /// advances fightState, which moves the waiting state 2 on to 3.
    /// </summary>
    void OnCharacterKilledCallback(object sender, DamageEventArgs e)
    {
        if(e.DamageTarget == ActorManager.Instance.player)
        {
            p2WinCount++;
            p2Win.inputText = p2WinCount.ToString();
        }
        else
        {
            p1WinCount++;
            p1Win.inputText = p1WinCount.ToString();
        }

        fightState++;
    }

    /// <summary>
    /// With count 3, the three deaths leave 2, 1 and 0, so three rounds run; a count of 0 or less
    /// still plays one round.
    /// </summary>
    bool CheckFightContinue()
    {
        return fightCount > 0 ? true : false;
    }

    void EndFight()
    {
        // Undoes InitFight by removing the kill handler and setting Time.timeScale back to
        // GameManager.GameSpeed.
        ActorManager.Instance.OnCharacterKilled -= OnCharacterKilledCallback;
        Time.timeScale = GameManager.GameSpeed;
    }

    IEnumerator FightJob()
    {
        while (true)
        {
            switch (fightState)
            {
                case 0:
                    {
                        InitFight();

                        fightState++;
                        break;
                    }
                case 1:
                    {
                        InitPlayers();
                        fightState++;
                        break;
                    }
                case 2:
                    {

                        // Waits here until the kill handler increments fightState.
                        break;
                    }
                case 3:
                    {
                        fightCount--;
                        if(CheckFightContinue())
                        {
                            // Going back to 1 respawns both fighters without subscribing again,
                            // because state 0 is skipped.
                            fightState = 1;
                        }
                        else
                        {
                            fightState = 4;
                        }
                        break;
                    }
                case 4:
                    {
                        EndFight();

                        // Cleared so that Fight does not kill a finished job; fightState stays at
                        // 4 until Fight resets it.
                        fightJob = null;
                        yield break;
                    }
            }
            yield return null;
        }
    }
}
