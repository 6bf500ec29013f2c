using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameSystem;
using GameSystem.ItemSystem;
using GameSystem.SkillSystem;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

/// <summary>The battle jobs played from the start as a person types them, and the gameplay systems through their public calls.</summary>
public class JobsBattleTests
{
    const string Town = "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0";
    const string CutsceneNext = "click UIRoot/root_Cutscene/UI_Module_Cutscene/Btn_Next";

    [Fact]
    public void IdleBattleFightsWavesAndTheBossThenGoesOnToTheNextStage()
    {
        var run = PlayerProcess.FromLobby("frames 30", "click UIRoot/UI_BattleMain/Lst_Skill/UI_ItemSkill_Battle/Btn_Cast", "frames 5", "screen",
            "click UIRoot/UI_BattleMain/Con_BattleAuto/Btn_AutoSkill", "frames 5",
            // the stage's story comes first, then the boss button
            "click UIRoot/UI_BattleMain/ButtonCutscene", "frames 90", CutsceneNext, "frames 90", CutsceneNext, "frames 60",
            "click UIRoot/UI_BattleMain/ButtonFightBoss", "frames 900", "click UIRoot/UI_AwardBattle/Con_Award/Btn_NextBattle", "frames 300", "screen");

        // The pressed skill button shows the skill's cooldown.
        Assert.Contains("Txt_Time  \"", run.Out);
        // The auto-skill switch turns auto-cast on and saves it.
        Assert.Contains("POST /SyncSetting.php setting=auto_skill arg_1=1", run.Log);
        Assert.Contains("Txt_Cancel  \"Stop auto skills\"", run.Out);
        Assert.Contains("POST /StartBattle.php stage_id=101001 is_boss=0", run.Log);
        Assert.Contains("POST /EndBattle.php stage_id=101001 result=1", run.Log);
        Assert.Contains("POST /StartBattle.php stage_id=101001 is_boss=1", run.Log);
        Assert.Contains("POST /StartBattle.php stage_id=101002 is_boss=0", run.Log);
        Assert.Contains("Txt_LevelName  \"Forest 2\"", run.Out);
    }

    [Fact]
    public void GuildRaidFightsItsStageThenTheIdleBattleGoesOn()
    {
        // A level-40 hero joins the Dragons and challenges their dungeon's first stage (guild_stage_config 601001), then sweeps it.
        const string Guild = "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#5/Btn_Check";
        const string Stage = "click UIRoot/UI_GuildFn_CopyMain/StageLst/UI_ItemGuild_CopyMainStage/Btn_Detail";
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "type #0 set player level 40", "button Enter", "frames 60", Town, "frames 30", Guild, "frames 30",
            "click UIRoot/UI_GuildNo_Main/Lst_Guild/UI_ItemGuildInfo_GuildNo_Apply/Btn_apply", "frames 30", "click UIRoot/UI_GuildNo_Main/Btn_Close", "frames 10",
            Guild, "frames 30", "click UIRoot/UI_GuildMain/Group_Func/Group_Func_3", "frames 30", Stage, "frames 30",
            "click UIRoot/UI_GuildInfo_CopyMainStageDetail/Btn_Challenge", "frames 1500", "screen",
            "click UIRoot/UI_GuildInfo_CopyAward/Btn_GotoGuildStage_c", "frames 60", Stage, "frames 30", "screen",
            "click UIRoot/UI_GuildInfo_CopyMainStageDetail/Btn_FarmBoss", "frames 60", "screen",
            "click UIRoot/UI_GuildInfo_CopyAward/Btn_Confirm_f", "frames 10", Guild, "frames 30", "screen",
        }).ToArray());
        var screens = run.Out.Split("\nUIRoot\n");

        // the raid's result is the damage its waves and boss took, its progress 1 (the boss beaten)
        var end = System.Text.RegularExpressions.Regex.Match(run.Log, @"POST /EndBattle\.php stage_id=601001 result=(\d+) .*extra_result=1 .*-> 0");
        Assert.True(end.Success);
        // the award panel: the stage's loot, contribution and activity, and a beaten boss's 100 points (1% of the stage's 10000)
        Assert.Contains("Txt_FAward1  \"Gold +500\"", screens[1]);
        Assert.Contains("Txt_FAward3  \"Contribution +10\"", screens[1]);
        Assert.Contains("\"Progress +1%\"", screens[1]);
        // the Dragons' 30 points and the raid's 100; one of the day's 3 attempts spent; the best damage, in ten-thousandths of total_hp 10000
        Assert.Contains("Txt_Percentage  \"1.3%\"", screens[2]);
        Assert.Contains("\"Attempts left 2/3", screens[2]);
        Assert.Contains("Txt_MaxFighting  \"Best damage " + end.Groups[1].Value + "\"", screens[2]);
        // the sweep pays as the raid did, for another attempt; the guild's funds gained 100 from each (1000 before)
        Assert.Matches(@"POST /FarmBoss\.php stage_id=601001 times=1 .*-> 0", run.Log);
        Assert.Contains("Txt_Percentage  \"2.3%\"", screens[3]);
        Assert.Contains("\"Attempts left 1/3", screens[3]);
        Assert.Contains("Txt_FAward1  \"Gold +500\"", screens[3]);
        Assert.Contains("Text_money  \"Funds 1200\"", screens[4]);
        // the idle battle goes on after the raid
        Assert.Contains("POST /StartBattle.php stage_id=101001", run.Log.Substring(end.Index));
    }

    // The arena pauses between seasons on Monday from 0 to 5 o'clock; its runs set the server's clock to a Wednesday noon.
    const string Arena = "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#3/Btn_Check";
    const string Challenge2 = "click UIRoot/UI_Map_ArenaMain/Con_Map_Arena/Con_Detail/Lst_OppentInfo/UI_ItemCharaInfo_InMapArena#2/Btn_Challenge";

    static PlayerProcess PlayInTheArena(string options, params string[] commands)
    {
        return PlayerProcess.PlayAt("2026-12-16 12:00:00", options, PlayerProcess.ToLobby.Concat(new[] { Town, "frames 30", Arena, "frames 60" }).Concat(commands).ToArray());
    }

    [Fact]
    public void ArenaListsTheOpponentsAndFightsTheChosenOne()
    {
        var run = PlayInTheArena("", "screen", Challenge2, "frames 300", "screen", "frames 450", "screen", Town, "frames 30", Arena, "frames 60", "screen",
            "click UIRoot/UI_Map_ArenaMain/Btn_AddChallenge", "frames 5", "click UIRoot/UI_SelectBuyCount/Btn_Add", "click UIRoot/UI_SelectBuyCount/Btn_Buy", "frames 5",
            "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 90", "screen");

        Assert.Contains("POST /ArenaGetMatch.php", run.Log);
        Assert.Contains("\"Borin\"", run.Out);
        Assert.Contains("POST /StartBattle.php stage_id=400001 is_boss=0 battle_arg=ArenaStart,2", run.Log);
        Assert.Contains("Txt_LevelName  \"Arena\"", run.Out);
        // The new level-1 hero loses to the level-9 mage.
        Assert.Contains("POST /EndBattle.php stage_id=400001 result=2", run.Log);
        // The loss is followed by the hint to grow stronger.
        Assert.Contains("Txt_Notify1  \"Grow stronger to win\"", run.Out);
        // The fight took one of the day's five challenges.
        Assert.Contains("Txt_LeftChallengeTime  \"Challenges left: 5\"", run.Out);
        Assert.Contains("Txt_LeftChallengeTime  \"Challenges left: 4\"", run.Out.Substring(run.Out.LastIndexOf("clicked " + Arena.Substring(6))));
        // Two challenges bought for the 10 and 20 diamonds of dailycost_config's arena rows.
        Assert.Contains("POST /BuyDailyLimit.php module=1216 num=2 ", run.Log);
        Assert.Contains("Txt_LeftChallengeTime  \"Challenges left: 6\"", run.Out.Substring(run.Out.LastIndexOf("clicked UIRoot/UI_CheckCostDialog/Btn_Confirm")));
        Assert.Equal(70, run.Money()[^1]);
    }

    [Fact]
    public void ArenaWinPaysTheLadderPointsAndArenaCoinsOfTheOpponentsSlot()
    {
        // At level 30 the hero beats the opponent of slot 2, whose ladder_search_match_config row pays 20 points and 400 arena coins;
        // then the daily award tab's "Win an arena fight" (task 8001) is taken
        var run = PlayInTheArena("--with TestCommand", "type #0 set player level 30", "button Enter", "frames 30", Challenge2, "frames 5",
            "click UIRoot/UI_CheckDialog_Notify/Btn_Cancel", "frames 900", "screen", "click UIRoot/UI_AwardBattle/Con_ArenaAward/Btn_MakeSure", "frames 30",
            Town, "frames 30", Arena, "frames 60", "click UIRoot/UI_Map_ArenaMain/Tab_Menu/Tab_Menu_1", "frames 10", "screen",
            "click UIRoot/UI_Map_ArenaMain/Lst_DailyAward/UI_ItemDailyAward/Btn_GetAward", "frames 30", "click UIRoot/UI_Map_ArenaMain/Tab_Menu/Tab_Menu_4", "frames 10", "screen");

        Assert.Contains("POST /EndBattle.php stage_id=400001 result=1", run.Log);
        Assert.Contains("Txt_ArenaScore  \"20/500\"", run.Out);
        Assert.Contains("Txt_SuccessAddScore  \"+20 points\"", run.Out);
        Assert.Contains("Txt_ArenaSuccessCurrencyCount  \"400Arena coin\"", run.Out);
        // the day's score has the win's points; the task pays 100 gold and 50 arena coins: 150 + 400 + 50
        Assert.Contains("Txt_TodayScore  \"20\"", run.Out);
        Assert.Matches(@"CompleteTask\.php task_id=8001 .* -> 0", run.Log);
        Assert.Contains("Txt_ArenaCurrcyOwnCount  \"600\"", run.Out);
    }

    [Fact]
    public void ArenaDailyAwardTakenBefore0500StaysTaken()
    {
        // at 04:00 the day began at yesterday's 05:00: the award taken now shows as received, not as takeable again
        const string Daily = "click UIRoot/UI_Map_ArenaMain/Tab_Menu/Tab_Menu_1";
        var run = PlayerProcess.PlayAt("2026-12-16 04:00:00", "--with TestCommand", PlayerProcess.ToLobby.Concat(new[] { Town, "frames 30", Arena, "frames 60",
            "type #0 set player level 30", "button Enter", "frames 30", Challenge2, "frames 5", "click UIRoot/UI_CheckDialog_Notify/Btn_Cancel", "frames 900",
            "click UIRoot/UI_AwardBattle/Con_ArenaAward/Btn_MakeSure", "frames 30", Town, "frames 30", Arena, "frames 60", Daily, "frames 10",
            "click UIRoot/UI_Map_ArenaMain/Lst_DailyAward/UI_ItemDailyAward/Btn_GetAward", "frames 30", "click UIRoot/UI_Map_ArenaMain/Tab_Menu/Tab_Menu_4", "frames 10", Daily, "frames 10", "screen" }).ToArray());

        Assert.Matches(@"CompleteTask\.php task_id=8001 .* -> 0", run.Log);
        var last = run.Out.Substring(run.Out.LastIndexOf("\nUIRoot\n"));
        Assert.Contains("Txt_Receieved  \"Received\"", last);
        Assert.DoesNotContain("Btn_GetAward", last);
    }

    [Fact]
    public void ArenaShopSellsARuneForArenaCoinsAndRefusesWhatTheyDoNotCover()
    {
        const string Skills = "UIRoot/UI_Map_ArenaMain/Con_ArenaShop/Lst_Skills/UI_ItemSkill_InArenaShop";
        const string Buy = "/Con_SonUnFoldSkill/Lst_Runes/UI_ItemRune_InArenaShop/Btn_Buy";
        const string Confirm = "click UIRoot/UI_CheckCostDialog/Btn_Confirm";
        // A new character has 150 arena coins; a rune costs 100.
        var run = PlayInTheArena("", "click UIRoot/UI_Map_ArenaMain/Tab_Menu/Tab_Menu_4", "frames 10",
            "click " + Skills + Buy, "frames 5", Confirm, "frames 30", "screen", "click " + Skills + "#2" + Buy, "frames 5", Confirm, "frames 2", "screen");

        Assert.Equal(1, run.Log.Split("POST /ArenaBuyRuneReel.php").Length - 1);
        Assert.Contains("POST /ArenaBuyRuneReel.php ladder_shop_id=101", run.Log);
        Assert.Contains("Txt_Own  \"Runes owned: 1/1\"", run.Out);
        Assert.Contains("Txt_ArenaCurrcyOwnCount  \"50\"", run.Out);
        Assert.Contains("Txt_Str  \"Not enough arena coins\"", run.Out);
    }

    [Fact]
    public void SkyTowerFloorsStageIsChallengedAsABossFight()
    {
        const string Floors = "click UIRoot/UI_TowerMain/Obj_3/UI_ItemTowerAllFloor/Lst_Floor/UI_ItemTowerFloor";
        string[] tower = { Town, "frames 30", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#2/Btn_Check", "frames 60" };
        string[] floor2 = { Floors + "/Btn_Check", "frames 30", "click UIRoot/UI_TowerMain/Obj_6/Evt_1", "frames 30", "screen" };
        // floor 1, all five stages cleared by a new character, then floor 2's first stage challenged, then floor 2 again;
        // at level 30, as at level 1 the boss fight is won or lost by chance
        var run = PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[] { "type #0 set player level 30", "button Enter", "frames 30" }).Concat(tower).Concat(new[] { Floors + "#2/Btn_Check", "frames 30", "click UIRoot/UI_TowerMain/Obj_6/Evt_1", "frames 30", "screen",
            "click UIRoot/UI_TowerFloor/Btn_Close", "frames 36" }).Concat(floor2).Concat(new[] {
            "click UIRoot/UI_TowerFloor/Lst_TowerStages/UI_ItemTowerStageDetail/Btn_Challenge", "frames 300", "screen",
            "frames 600", "screen", "click UIRoot/UI_AwardBattle/Con_Award/Btn_NextBattle", "frames 60" }).Concat(tower).Concat(floor2).ToArray());

        Assert.Contains("Txt_StageName  \"Stage 5\"", run.Out);
        Assert.Contains("Btn_Sweep  [click UIRoot/UI_TowerFloor/Lst_TowerStages/UI_ItemTowerStageDetail#5/Btn_Sweep]", run.Out);
        Assert.Contains("Txt_BossName  \"Sky tower 1-5 boss\"", run.Out);
        Assert.Contains("Txt_BossName  \"Sky tower 2-1 boss\"", run.Out);
        // floor 2 opens while the hero still swings at a monster it killed, gone back to the pool and taken for the boss shown: nothing throws
        Assert.DoesNotContain("[Exception]", run.Log);
        Assert.Contains("Txt_LevelName  \"Sky tower 2-1\"", run.Out);
        Assert.Contains("POST /EndBattle.php stage_id=202001", run.Log);
        // The win pays the stage's sky_tower_config loot, and floor 2 opens again at its next stage, the first one swept from now on.
        Assert.Contains("Txt_NameNCount  \"Gold / x100\"", run.Out);
        string again = run.Out.Substring(run.Out.LastIndexOf("clicked UIRoot/UI_TowerMain/Obj_6/Evt_1"));
        Assert.Contains("Txt_BossName  \"Sky tower 2-2 boss\"", again);
        Assert.Contains("UI_ItemTowerStageDetail/Btn_Sweep]", again);
        Assert.Contains("UI_ItemTowerStageDetail#2/Btn_Challenge]", again);
    }

    [Fact]
    public void SkyTowerSweepsPastTheDaysFreeOnesOnBoughtAttempts()
    {
        const string Sweep = "click UIRoot/UI_TowerFloor/Lst_TowerStages/UI_ItemTowerStageDetail/Btn_Sweep";
        // the day's three free sweeps of floor 1's first stage, then a fourth offers the attempts for sale: three bought for the
        // 10, 20 and 30 diamonds of dailycost_config's sky tower rows, and one of them swept (the floor, opened again, counts it)
        var run = PlayerProcess.FromLobby(Town, "frames 30", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#2/Btn_Check", "frames 60",
            "click UIRoot/UI_TowerMain/Obj_3/UI_ItemTowerAllFloor/Lst_Floor/UI_ItemTowerFloor#2/Btn_Check", "frames 30", "click UIRoot/UI_TowerMain/Obj_6/Evt_1", "frames 30",
            Sweep, "frames 30", Sweep, "frames 30", Sweep, "frames 30", Sweep, "frames 5", "click UIRoot/UI_SelectBuyCount/Btn_Add", "click UIRoot/UI_SelectBuyCount/Btn_Add",
            "click UIRoot/UI_SelectBuyCount/Btn_Buy", "frames 5", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 90", "screen",
            Sweep, "frames 30", "click UIRoot/UI_TowerFloor/Btn_Close", "frames 10", "click UIRoot/UI_TowerMain/Obj_6/Evt_1", "frames 30", "screen");

        Assert.Contains("POST /BuyDailyLimit.php module=1201 num=3 ", run.Log);
        string[] screens = run.Out.Split("\nUIRoot\n");
        Assert.Contains("Txt_LeftSweepTimes  \"Attempts left today: 3\"", screens[^2]);
        Assert.Equal(40, run.Money()[^1]);
        Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(run.Log, @"POST /FarmBoss\.php stage_id=201001 times=1 .* -> 0\n").Count);
        Assert.Contains("Txt_LeftSweepTimes  \"Attempts left today: 2\"", screens[^1]);
    }

    [Fact]
    public void TheFoxIsPutIntoTheFightSlotAtLevelOne()
    {
        // Slot 3 holds the pet that fights beside the player (GameStageTests has it fight); a new character opens it.
        var run = PlayerProcess.FromLobby("click UIRoot/UI_WebView/Btn_Close", "frames 10", "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_4", "frames 30",
            "click UIRoot/UI_PetMain/Con_FightSlot/Btn_AddOrReplace", "frames 30", "click UIRoot/UI_SelectPet/Lst_Pets2/UI_ItemPet/Btn_DisCharge", "frames 30");

        Assert.Contains("POST /PetToSlot.php pet_proto_id=5001 slot=3", run.Log);
    }

    // ---- the gameplay systems, through the calls the game makes ----

    static Actor Spawn(int templateId, Alignment side, float x)
    {
        Actor actor = ActorManager.Instance.CreateMonsterByTemplateId(templateId);
        actor.Chara.ActorAlignment = side;
        actor.Init();
        actor.transform.position = new Vector3(x, 0, 0);
        return actor;
    }

    static float Health(Character chara)
    {
        return chara.Stats.GetStat<ActorVital>(ActorStatType.Health).CurrentValue;
    }

    static Skill Skill(int id, Character caster)
    {
        Skill skill = SkillManager.CreateSkill(id);
        skill.Caster = caster;
        return skill;
    }

    // A physical hit of the given value by the caster's normal attack, through the damage calculation.
    static void Strike(Character caster, Character target, int value)
    {
        SkillDamage damage = ObjectPool<SkillDamage>.GetInstance().GetObjectFromPool();
        damage.DamageType = SkillDamageType.Physical;
        damage.BaseValue = value;
        SkillCalculator.Instance.StartCalculate(Skill(1, caster), damage, target);
    }

    [Fact]
    public void SkillCastStrikesAfterItsWindUpAndWaitsOutItsCooldown()
    {
        GameWorld.Reset();
        Actor hero = Spawn(1, Alignment.Player, 0);
        Actor mob = Spawn(101, Alignment.Monster, 1.5f);
        Engine.Step();
        float full = Health(mob.Chara);

        SkillManager.CreateSkill(1101).Cast(hero.Chara, mob.Chara);
        Engine.Run(5);
        Assert.Equal(full, Health(mob.Chara));
        Engine.Run(10);
        // Slash strikes for 1.5 x attack power after 0.3 s and puts Battle fury on its caster.
        Assert.InRange(full - Health(mob.Chara), 35, 50);
        Assert.NotNull(hero.Chara.Buffs.GetBuff(101));
        Assert.False(Skill(1101, hero.Chara).CheckCoolDown());
        Engine.Run(30 * 4);
        Assert.True(Skill(1101, hero.Chara).CheckCoolDown());
    }

    // The hero of the career casts the skill at the level (every hit lands, none is critical) with an enemy on each side of
    // him and a third 9 away; the damage each took in the second that follows.
    static float[] Cast(int career, int skillId, int level, out Actor hero, out Actor[] mobs)
    {
        GameWorld.Reset();
        hero = Spawn(career, Alignment.Player, 0);
        hero.Chara.Stats.CreateOrGetStat(ActorStatType.SkillHitRate).StatBaseValue = 2;
        hero.Chara.Stats.CreateOrGetStat(ActorStatType.CriticalRate).StatBaseValue = 0;
        mobs = new[] { Spawn(2002, Alignment.Monster, 1.5f), Spawn(2002, Alignment.Monster, -2.5f), Spawn(2002, Alignment.Monster, 9) };
        Engine.Step();
        float[] full = mobs.Select(m => Health(m.Chara)).ToArray();
        Skill skill = Skill(skillId, hero.Chara);
        skill.Level = level;
        // as the auto-battle AI casts it, at its target (the far one for Lightning and Shadow step)
        hero.Chara.AI.Target = mobs[skillId == 2103 || skillId == 3102 ? 2 : 0].Chara;
        skill.Cast(hero.Chara, hero.Chara.AI.Target);
        Engine.Run(30);
        Actor[] hit = mobs;
        return full.Select((f, i) => f - Health(hit[i].Chara)).ToArray();
    }

    [Fact]
    public void EachLearnableSkillDoesWhatItsNameSaysAndHitsHarderAtAHigherLevel()
    {
        Actor hero;
        Actor[] mobs;
        // Whirlwind cuts every enemy around the warrior for 1.2 x his attack of 31 (give or take 5%), 1.8 x at level 3.
        float[] hits = Cast(1, 1102, 1, out hero, out mobs);
        Assert.InRange(hits[0], 35, 39);
        Assert.InRange(hits[1], 35, 39);
        Assert.Equal(0, hits[2]);
        Assert.InRange(Cast(1, 1102, 3, out hero, out mobs)[0], 53, 59);
        // Shield bash stuns its target.
        Assert.True(Cast(1, 1103, 1, out hero, out mobs)[0] > 0);
        Assert.NotNull(mobs[0].Chara.Buffs.GetBuff(102));
        // Frost nova hits and chills the enemies around the mage: their speed of 5 is halved.
        hits = Cast(2, 2102, 1, out hero, out mobs);
        Assert.True(hits[0] > 0 && hits[1] > 0 && hits[2] == 0);
        Assert.Equal(2.5f, mobs[1].Chara.Stats.CreateOrGetStat(ActorStatType.MoveSpeed).StatValue);
        // Lightning strikes the far enemy, for 2.5 x the attack.
        Assert.InRange(Cast(2, 2103, 1, out hero, out mobs)[2], 73, 82);
        // Shadow step takes the assassin from 9 away to his target's back, where he stabs it.
        Assert.True(Cast(3, 3102, 1, out hero, out mobs)[2] > 0);
        Assert.True(Vector3.Distance(hero.transform.position, mobs[2].transform.position) < 2);
        // Poison blade's poison goes on hurting its target every second.
        Assert.True(Cast(3, 3103, 1, out hero, out mobs)[0] > 0);
        float left = Health(mobs[0].Chara);
        Engine.Run(30 * 2);
        Assert.True(Health(mobs[0].Chara) < left - 10);
    }

    [Fact]
    public void AHelpPointEffectPlaysOnEachTarget()
    {
        GameWorld.Reset();
        Actor hero = Spawn(1, Alignment.Player, 0);
        Transform[] tops = new[] { Spawn(101, Alignment.Monster, 1.5f), Spawn(101, Alignment.Monster, -2.5f) }.Select(mob =>
        {
            Transform top = new GameObject("Top").transform;
            top.SetParent(mob.transform);
            mob.HelpPoints.AddHelpPoint(HelpPointType.Top, top);
            return top;
        }).ToArray();
        Engine.Step();
        Skill skill = Skill(1, hero.Chara);
        PlayParticleEffect effect = (PlayParticleEffect)SkillBehaviour.CreateInstance(SkillBehaviourType.PlayParticleEffect);
        effect.Timing = SkillTiming.Striking;
        effect.TargetType = SkillTargetType.Potential;
        effect.PosType = SkillPosition.PosHelpPoint;
        effect.PosSubType = HelpPointType.Top;
        effect.ParticleName = "Fx_PetAura";
        skill.AddBehaviour(effect);

        skill.PerformByTiming(SkillTiming.Striking);
        Assert.All(tops, top => Assert.Equal(1, top.childCount));
    }

    [Fact]
    public void ASphereCheckAtTheTargetFindsThoseAroundTheTarget()
    {
        GameWorld.Reset();
        Actor hero = Spawn(1, Alignment.Player, 0);
        Spawn(101, Alignment.Monster, 1.5f);
        Actor far = Spawn(101, Alignment.Monster, 9);
        Engine.Step();
        Skill skill = Skill(1, hero.Chara);
        skill.CastTarget = far.Chara;
        SphereCheck check = ObjectPool<SphereCheck>.Instance.GetObjectFromPool();
        check.Timing = SkillTiming.Striking;
        check.CheckPosType = SkillPosition.PosTarget;
        check.CheckRadius = 2;
        skill.AddBehaviour(check);
        SkillBehaviourResult found = null;
        check.OnAddResult += (s, e) => found = e.Result;

        skill.PerformByTiming(SkillTiming.Striking);
        Assert.Equal(new[] { far.Chara }, found.Targets.Select(t => t.Target));
    }

    [Fact]
    public void EachOfTwoProjectilesChecksItsHitAroundItself()
    {
        GameWorld.Reset();
        Actor hero = Spawn(1, Alignment.Player, 0);
        Actor slime = Spawn(1001, Alignment.Monster, 20);
        Engine.Step();
        Skill skill = Skill(1, hero.Chara);
        SpawnProjectile spawn = (SpawnProjectile)SkillBehaviour.CreateInstance(SkillBehaviourType.SpawnProjectile);
        spawn.SpawnCount = 2;
        spawn.MoveSpeed = 10;
        skill.AddBehaviour(spawn);
        var check = new SingleTargetAndSplashCheck(SkillTiming.ProjectileHit) { CheckPosType = SkillPosition.PosParent };
        spawn.AddBehaviour(check);

        spawn.Perform();
        Engine.Run(15);
        // the two fly 15 degrees to either side; each hits the slime and checks around itself
        Projectile[] projectiles = UnityEngine.Object.FindObjectsOfType<Projectile>();
        Assert.Equal(2, projectiles.Length);
        foreach (Projectile projectile in projectiles)
        {
            typeof(Projectile).GetMethod("OnTriggerEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(projectile, new object[] { slime.GetComponent<Collider>() });
            Assert.Equal(projectile.transform.position, check.CheckPos);
        }
    }

    [Fact]
    public void ASavedSkillAssetKeepsItsBehavioursPosition()
    {
        GameWorld.Reset();
        SkillAsset asset = SkillDatabase.Instance.GetById(1101);
        asset.Behaviours[0].Position = new Vector3(1, 2, 3);

        // saved to its behaviour assets, then its behaviours made again from them, as on a load
        asset.OnBeforeSerialize();
        asset.OnAfterDeserialize();
        Assert.Equal(new Vector3(1, 2, 3), asset.Behaviours[0].Position);
    }

    [Fact]
    public void ACopiedLevelTableGivesTheSameValuePerLevel()
    {
        GameWorld.Reset();
        SkillLevelScalerData copy = new SkillLevelScalerData();
        copy.CopyFrom(SkillManager.CreateSkill(1101).GetScaler(SkillPropertyType.DamageLinkValue));

        // Slash's link value table: 0, 0.3, 0.6
        copy.ScaleStat(3);
        Assert.Equal(0.6f, copy.Value);
    }

    [Fact]
    public void ABossStillStandingAtTheFuryTimeIsEnraged()
    {
        GameWorld.Reset(Path.Combine(Path.GetTempPath(), "fury-" + Guid.NewGuid().ToString("N")));
        using (var server = new GameServer.Server())
        {
            server.Start();
            ProtocolManager.baseUrl = server.BaseUrl;
            DataManager.initPrototype(false);
            Assert.True(Engine.RunUntil(() => PrototypeStorage.Instance.s_battle_setting != null && !HttpManager.is_busy, 600));
        }
        Monster boss = CharacterManager.CreateMonster(2001);
        float attack = boss.Stats.CreateOrGetStat(ActorStatType.AttackPower).StatValue;

        boss.BossBattleBegin();
        Engine.Run(30 * 29);
        Assert.Null(boss.Buffs.GetBuff(24));
        // battle_setting's fury time of 30 s: the boss fury buff raises the attack by half
        Engine.Run(30 * 2);
        Assert.NotNull(boss.Buffs.GetBuff(24));
        Assert.Equal(attack * 1.5f, boss.Stats.CreateOrGetStat(ActorStatType.AttackPower).StatValue, 3);
    }

    [Fact]
    public void CharacterTemplateEquipsEachOfItsSkills()
    {
        GameWorld.Reset();
        var template = new CharacterAsset();
        template.CopyFrom(CharacterDatabase.Instance.GetById(1));
        template.Skills.Add(1101);

        var bag = (EquipableSkillBag)new Character(template).SkillMgr.GetSkillBag(SkillCollectionType.PVESkillBag);

        Assert.Equal(new[] { 1, 1101 }, bag.Skills.Select(s => s.Id));
    }

    [Fact]
    public void StunStopsCastingUntilItWearsOffAndACriticalHitDoublesTheDamage()
    {
        GameWorld.Reset();
        Character hero = new Character(CharacterDatabase.Instance.GetById(1)) { ActorAlignment = Alignment.Player };
        Character mob = new Character(CharacterDatabase.Instance.GetById(101)) { ActorAlignment = Alignment.Monster };
        Buff stun = SkillManager.CreateBuff(102);
        stun.Caster = hero;
        stun.Owner = mob;

        mob.Buffs.AddBuff(stun);
        Assert.False(Skill(9001, mob).CheckConditions());
        Engine.Run(30 * 3);
        Assert.True(Skill(9001, mob).CheckConditions());

        hero.Stats.CreateOrGetStat(ActorStatType.CriticalRate).StatBaseValue = 1;
        hero.Stats.CreateOrGetStat(ActorStatType.CriticalDamage).StatBaseValue = 1;
        mob.Stats.CreateOrGetStat(ActorStatType.DodgeRate).StatBaseValue = 0;
        mob.Stats.CreateOrGetStat(ActorStatType.ParryRate).StatBaseValue = 0;
        mob.Stats.CreateOrGetStat(ActorStatType.DamageReduce).StatBaseValue = 0;
        float full = Health(mob);
        Strike(hero, mob, 20);
        // 20 doubled, give or take 5%.
        Assert.InRange(full - Health(mob), 38, 42);
    }

    [Fact]
    public void AutoBattleAiClosesInOnAnEnemyAndAttacksUntilItFalls()
    {
        GameWorld.Reset();
        Actor hero = Spawn(1, Alignment.Player, 0);
        Actor mob = Spawn(101, Alignment.Monster, 6);
        Engine.Step();

        hero.Chara.AI.Run();
        hero.aiNaviAgent.Enable();
        Engine.Run(30);
        Assert.Same(mob.Chara, ((AISystem.AI_Normal)hero.Chara.AI).Target);
        Assert.True(hero.transform.position.x > 3, "the hero did not close in");
        Assert.True(Engine.RunUntil(() => mob.Chara.IsDead(), 30 * 10), "the enemy did not fall");
        Engine.Run(30);
        Assert.Null(((AISystem.AI_Normal)hero.Chara.AI).Target);

        // the utility AI keeps in its memory what it is told to remember
        var uai = new AISystem.UAIControllerInst { Chara = hero.Chara };
        uai.Memorize(AISystem.AIMemoryType.Target, mob.Chara);
        Assert.Contains(mob.Chara, uai.GetMemory<AISystem.AIMemoryTarget>(AISystem.AIMemoryType.Target).Targets);
    }

    [Fact]
    public void AMonsterSpawnerPlacesItsMonstersAroundItNotOnItsOwnPoint()
    {
        GameWorld.Reset();
        var spawner = new GameObject("MonsterSpawner1").AddComponent<MonsterSpawner>();
        spawner.transform.position = new Vector3(8, 0, 0);
        Engine.Step();

        Vector3 first = spawner.GetRandomPos(), second = spawner.GetRandomPos();
        Assert.NotEqual(first, second);
        Assert.InRange(Vector3.Distance(first, spawner.transform.position), spawner.radius * 0.7f - 0.01f, spawner.radius + 0.01f);
    }

    [Fact]
    public void NavigationAgentWalksToItsTargetAndStandsWhileStopped()
    {
        GameWorld.Reset();
        AINaviationAgent nav = Spawn(1, Alignment.Player, 0).aiNaviAgent;
        Engine.Step();

        nav.SetTarget(new Vector3(10, 0, 0));
        Engine.Run(15);
        Assert.True(nav.IsMoving());
        nav.Stop(this);
        Vector3 stoppedAt = nav.transform.position;
        Engine.Run(30);
        Assert.Equal(stoppedAt, nav.transform.position);
        nav.SetTarget(new Vector3(10, 0, 0));
        Assert.True(Engine.RunUntil(() => nav.HasReachedDestination(), 30 * 5));
        Assert.InRange(nav.transform.position.x, 10 - nav.StoppingDistance - 0.1f, 10);

        // The walkability grid over a floor with a rock on it.
        var floor = new GameObject("Floor") { layer = LayerMask.NameToLayer("Walkable") };
        floor.AddComponent<BoxCollider>();
        floor.transform.localScale = new Vector3(20, 1, 20);
        floor.transform.position = new Vector3(0, -0.5f, 0);
        var rock = new GameObject("Rock") { layer = LayerMask.NameToLayer("Unwalkable") };
        rock.AddComponent<BoxCollider>();
        rock.transform.position = new Vector3(4, 0, 0);
        var grid = new GameObject("Grid").AddComponent<PathGrid>();
        grid.gridSize = new Vector2(20, 20);
        grid.walkableMask = LayerMask.GetMask("Walkable");
        grid.unwalkableMask = LayerMask.GetMask("Unwalkable");
        Engine.Step();
        Assert.True(grid.GetNodeFromPosition(Vector3.zero).walkable);
        Assert.False(grid.GetNodeFromPosition(new Vector3(4, 0, 0)).walkable);

        // a map with no grid of its own: the player spawner builds one over the same floor
        PathGrid built = new GameObject("PlayerSpawner").AddComponent<PlayerSpawner>().MapGrid;
        Assert.True(built.GetNodeFromPosition(Vector3.zero).walkable);
        Assert.False(built.GetNodeFromPosition(new Vector3(4, 0, 0)).walkable);
    }

    [Fact]
    public void WornEquipmentAddsItsMainAttributeOnceAndTakesItOff()
    {
        GameWorld.Reset();
        PrototypeStorage.Instance.dict_item_config[110101] = new item_config { id = 110101, name = "Warrior Weapon", rare = 2, level = 5, item_type = 1 };
        PrototypeStorage.Instance.dict_equip_config[110101] = new equip_config { id = 110101, part = 1, career = 1, attrib_type = (int)ActorStatType.Health, attrib = 10 };
        for (int currency = 1; currency <= 5; currency++)
            PrototypeStorage.Instance.dict_item_config[currency] = new item_config { id = currency, pile = 999999 };
        ItemDatabase.Instance.UpdateByPrototype();
        var weapon = (Equipment)ItemManager.Instance.CreateItem(110101);
        var hero = new Character(CharacterDatabase.Instance.GetById(1));
        ActorStat health = hero.Stats.CreateOrGetStat(ActorStatType.Health);
        float bare = health.StatValue;

        hero.Equip(weapon);
        hero.CalculateEquipment(true);
        Assert.Equal(bare + 10, health.StatValue);
        hero.UnEquip(weapon.Slot);
        Assert.Equal(bare, health.StatValue);

        // a slot of grade 1 at level 1 adds its bonus of 5 to what it holds, from the moment the item goes in until it comes out
        PrototypeStorage.Instance.dict_equipslot_levelup_config[101] = new equipslot_levelup_config { id = 101, level = 1, grade = 1, career = 1, effect1 = "5" };
        EquipmentSlot slot = hero.equipmentSlots.GetSlot(weapon.Slot);
        slot.StatType = ActorStatType.Health;
        slot.LevelMax = 10;
        slot.Level = 1;
        hero.Equip(weapon);
        Assert.Equal(bare + 15, health.StatValue);
        hero.UnEquip(weapon.Slot);
        Assert.Equal(bare, health.StatValue);

        // the gold the server reports reaches the currency's listeners
        var currencies = new CurrencyManager();
        currencies.RegisterServerEvents();
        var told = new System.Collections.Generic.List<int>();
        currencies.GetCurrency(CurrencyType.Gold).OnValueChange += (sender, e) => told.Add(e.FinalValue);
        DataStorage.Instance.my_character_info = new character_info { gold = 120 };
        WelriLix.Util.Notify.NotifyMgr.Broadcast("Storage_my_character_info");
        Assert.Equal(new[] { 120 }, told);
    }

    [Fact]
    public void StageObjectivesCountThePlayersKillsAndPooledObjectsComeBack()
    {
        GameWorld.Reset();
        Actor hero = Spawn(1, Alignment.Player, 0);
        Actor[] mobs = { Spawn(101, Alignment.Monster, 1), Spawn(101, Alignment.Monster, 1), Spawn(101, Alignment.Monster, 1) };
        ((Monster)mobs[2].Chara).BossId = 7;
        var kills = new StgObjKillMonster(2);
        var boss = new StgObjKillBoss(7);

        Strike(hero.Chara, mobs[0].Chara, 1000);
        Strike(hero.Chara, mobs[1].Chara, 1000);
        Assert.Equal(2, kills.Progress);
        Assert.True(kills.Completed);
        Assert.False(boss.Completed);
        Strike(hero.Chara, mobs[2].Chara, 1000);
        Assert.True(boss.Completed);

        GameObject pooled = ObjectPool.GetPooledObject("DummyObject");
        ObjectPool.ReturnObjectToPool(pooled);
        Assert.Same(pooled, ObjectPool.GetPooledObject("DummyObject"));
    }
}
