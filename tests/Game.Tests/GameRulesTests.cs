/*
 * Checks the game's character rules by calling game code directly on bare Characters, without the
 * UI: stat scaling by level, skill stat raises, monster templates, how a hit is resolved, buff
 * duration with a pet bonus, and culture-independent parsing of data cells. Each test begins with
 * GameWorld.Reset, so the databases, pools and calculator it reaches through their Instance
 * singletons are made fresh and no event handler from an earlier test stays attached. Tests that
 * need time to pass advance it frame by frame with Engine.Run.
 */
using System.Globalization;
using System.Linq;
using GameSystem;
using GameSystem.SkillSystem;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

public class GameRulesTests
{
    /// <summary>
    /// Builds a Character from the database template with this id and sets its side; no actor or
    /// GameObject is made for it.
    /// </summary>
    static Character Make(int templateId, Alignment side)
    {
        Character chara = new Character(CharacterDatabase.Instance.GetById(templateId));
        chara.ActorAlignment = side;
        return chara;
    }

    static float Stat(Character chara, ActorStatType type)
    {
        return chara.Stats.CreateOrGetStat(type).StatValue;
    }

    [Fact]
    public void LevelScalesStatsAndRefillsHealth()
    {
        GameWorld.Reset();
        Character hero = Make(1, Alignment.Player);
        ActorVital hp = hero.Stats.GetStat<ActorVital>(ActorStatType.Health);
        // Health is dropped to 10 before the level change, so the assertion on CurrentValue shows
        // that a level-up refills health to the new maximum: 300 + 4² = 316.
        hp.CurrentValue = 10;

        hero.Stats.CharacterLevel = 4;

        // Health 300 plus level^2, attack 30 plus level^1.2.
        Assert.Equal(316f, hp.StatValue);
        Assert.Equal(316f, hp.CurrentValue);
        // 4^1.2 is about 5.28, which is why the comparison is made to 3 decimal places.
        Assert.Equal(30f + Mathf.Pow(4, 1.2f), Stat(hero, ActorStatType.AttackPower), 3);

        // A skill's raise of 100 health that fills it fills it to the raised maximum.
        Skill skill = SkillManager.CreateSkill(1);
        skill.Caster = hero;
        // The behaviour comes from the shared object pool, and the test fills in by hand the
        // fields a skill asset would normally supply.
        var raise = ObjectPool<ModifySkillStatsBehaviour>.GetInstance().GetObjectFromPool();
        raise.StatType = ActorStatType.Health;
        raise.ModifyStatMethod = StatModifierType.StatModifierBaseAdd;
        raise.ModifyValue = 100;
        raise.SetToMax = true;
        raise.TargetType = SkillTargetType.Self;
        raise.ParentSkill = skill;
        // Health is dropped to 10 again so that SetToMax can be seen: the maximum rises by 100 to
        // 416, and the current value follows it.
        hp.CurrentValue = 10;
        raise.Perform();
        Assert.Equal(416f, hp.StatValue);
        Assert.Equal(416f, hp.CurrentValue);
    }

    [Fact]
    public void SkillStatRaiseLinkedToEachTargetsAttackKeepsEachValue()
    {
        GameWorld.Reset();
        Character slime = Make(1001, Alignment.Monster);
        Character goblin = Make(1002, Alignment.Monster);
        Skill skill = SkillManager.CreateSkill(1);
        skill.Caster = slime;
        // The result lists both monsters, so a TargetType of Result makes the raise apply to each
        // of them, and each is linked to its own attack.
        skill.AddResult(new SkillBehaviourResult { Targets = { new SkillResultTarget(slime, Vector3.zero, 0), new SkillResultTarget(goblin, Vector3.zero, 0) } });
        var raise = ObjectPool<ModifySkillStatsBehaviour>.GetInstance().GetObjectFromPool();
        raise.StatType = ActorStatType.Health;
        raise.ModifyStatMethod = StatModifierType.StatModifierBaseAdd;
        raise.ModifyValue = 1;
        raise.LinkType = SkillLinkType.Stats;
        raise.SubLinkType = (int)ActorStatType.AttackPower;
        raise.LinkValue = 1;
        raise.TargetType = SkillTargetType.Result;
        raise.ParentSkill = skill;
        raise.Perform();
        slime.Stats.UpdateStatModifiers(ActorStatType.Health);

        // Each gains its own attack as health: the slime 41 + 7, the goblin 61 + 9.
        Assert.Equal(48f, Stat(slime, ActorStatType.Health));
        Assert.Equal(70f, Stat(goblin, ActorStatType.Health));
        // Stopping the raise removes it from both targets, so each returns to its template health.
        raise.StopPerform();
        Assert.Equal(41f, Stat(slime, ActorStatType.Health));
        Assert.Equal(61f, Stat(goblin, ActorStatType.Health));
    }

    [Fact]
    public void EachMonsterHasItsOwnTemplate()
    {
        GameWorld.Reset();
        // The monsters are cast to Character so that the same Stat helper can read all four.
        Character[] monsters = new[] { 1001, 1002, 1003, 2001 }.Select(id => (Character)CharacterManager.CreateMonster(id)).ToArray();

        // Slime, goblin, wolf and the goblin king at level 1: health and attack each of its own (plus 1 for the level).
        Assert.Equal(new[] { 41f, 61f, 51f, 251f }, monsters.Select(m => Stat(m, ActorStatType.Health)));
        Assert.Equal(new[] { 7f, 9f, 11f, 13f }, monsters.Select(m => Stat(m, ActorStatType.AttackPower)));
        Assert.Equal(new[] { 2f, 3f, 5f, 3f }, monsters.Select(m => Stat(m, ActorStatType.MoveSpeed)));
    }

    [Fact]
    public void HitIsDodgedParriedImmuneOrLandsThroughShieldAndArmour()
    {
        GameWorld.Reset();
        Character hero = Make(1, Alignment.Player);
        Character mob = Make(101, Alignment.Monster);
        // With a critical rate of 0, the final hit cannot be doubled, which keeps the damage
        // inside the range checked below.
        hero.Stats.CreateOrGetStat(ActorStatType.CriticalRate).StatBaseValue = 0;
        Skill attack = SkillManager.CreateSkill(1);
        attack.Caster = hero;
        SkillDamage damage = ObjectPool<SkillDamage>.GetInstance().GetObjectFromPool();
        damage.DamageType = SkillDamageType.Physical;
        damage.BaseValue = 80;
        SkillResultType result = SkillResultType.None;
        SkillCalculator.Instance.OnResult += (s, e) => result = e.Result.ResultType;
        ActorVital hp = mob.Stats.GetStat<ActorVital>(ActorStatType.Health);
        float full = hp.CurrentValue;

        // Each outcome is forced by a rate of 1, and that rate is set back to 0 before the next
        // case, so an earlier outcome cannot take the place of the one that follows.
        mob.Stats.CreateOrGetStat(ActorStatType.DodgeRate).StatBaseValue = 1;
        SkillCalculator.Instance.StartCalculate(attack, damage, mob);
        Assert.Equal(SkillResultType.Dodge, result);

        mob.Stats.CreateOrGetStat(ActorStatType.DodgeRate).StatBaseValue = 0;
        mob.Stats.CreateOrGetStat(ActorStatType.ParryRate).StatBaseValue = 1;
        SkillCalculator.Instance.StartCalculate(attack, damage, mob);
        Assert.Equal(SkillResultType.Parry, result);
        Assert.Equal(full, hp.CurrentValue);

        mob.Stats.CreateOrGetStat(ActorStatType.ParryRate).StatBaseValue = 0;
        mob.CharaStates.AddState(CharacterStateType.Invincible);
        SkillCalculator.Instance.StartCalculate(attack, damage, mob);
        Assert.Equal(SkillResultType.Immune, result);
        // Invincible is removed so that the last strike can land and reach the armour and shield.
        mob.CharaStates.RemoveState(CharacterStateType.Invincible);

        // 80 (give or take 5%) halved by the armour, then 30 of it taken by the shield.
        mob.Stats.CreateOrGetStat(ActorStatType.DamageReduce).StatBaseValue = 0.5f;
        ActorVital shield = (ActorVital)mob.Stats.CreateOrGetAttribute(ActorStatType.Shield);
        shield.StatBaseValue = 30;
        shield.SetToMax();
        SkillCalculator.Instance.StartCalculate(attack, damage, mob);
        Assert.Equal(SkillResultType.Hit, result);
        // Worked example: 80 ± 5% gives 76 to 84, armour halves that to 38 to 42, and the 30-point
        // shield leaves 8 to 12 to come off health.
        Assert.InRange(full - hp.CurrentValue, 38 - 30, 42 - 30);
        Assert.Equal(0f, shield.CurrentValue);
    }

    [Fact]
    public void BuffRaisesAStatForItsDurationThenLetsGo()
    {
        GameWorld.Reset();
        // A Player is used rather than a plain Character because the test needs its PetMgr.
        Player hero = new Player(CharacterDatabase.Instance.GetById(1)) { ActorAlignment = Alignment.Player };
        float attack = Stat(hero, ActorStatType.AttackPower);
        float health = Stat(hero, ActorStatType.Health);
        Buff fury = SkillManager.CreateBuff(101);
        fury.Caster = hero;
        fury.Owner = hero;
        bool finished = false;
        fury.BuffBehaviours[0].OnBehaviourFinish += (s, e) => finished = true;
        // A pet with 100 health in a slot, and a pet behaviour giving its owner a tenth of it.
        Pet pet = new Pet(hero, CharacterDatabase.Instance.GetById(1));
        pet.MainAttribute.StatType = ActorStatType.Health;
        pet.MainAttribute.SetBaseValue(100);
        hero.PetMgr.PetSlots[3].pet = pet;
        var petBonus = (ModifyPetAttrBehaviour)BuffBehaviour.CreateInstance(BuffBehaviourType.ModifyPetAttrBehaviour);
        petBonus.Timing = BuffTiming.Beginning;
        petBonus.ModifyValue = 0.1f;
        petBonus.ParentBuff = fury;
        fury.BuffBehaviours.Add(petBonus);

        hero.Buffs.AddBuff(fury);
        Assert.Equal(attack * 1.2f, Stat(hero, ActorStatType.AttackPower), 3);
        // The update is triggered twice on purpose: the health check shows that the pet bonus does
        // not stack, since 100 × 0.1 adds 10 once, not 20.
        hero.PetMgr.TriggerOnServerPetUpdate();
        hero.PetMgr.TriggerOnServerPetUpdate();
        Assert.Equal(health + 10, Stat(hero, ActorStatType.Health), 3);

        // This runs six seconds at 30 frames a second; after that, both the attack buff and the
        // pet bonus must be gone and the behaviour must have reported that it finished.
        Engine.Run(30 * 6);
        Assert.Equal(attack, Stat(hero, ActorStatType.AttackPower), 3);
        Assert.Equal(health, Stat(hero, ActorStatType.Health), 3);
        Assert.Null(hero.Buffs.GetBuff(101));
        Assert.True(finished);
    }

    [Fact]
    public void PlayerActorIsMadeWhenTheSceneHasNone()
    {
        GameWorld.Reset();
        // After the reset the scene holds no player actor, so this call has to create one.
        Assert.NotNull(ActorManager.Instance.GetOrCreatePlayerActor());
    }

    [Fact]
    public void DecimalCellsReadTheSameOnACommaDecimalDevice()
    {
        var culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so a parse that follows the current culture would
        // misread "0.5"; the finally block restores the culture so that later code on this thread
        // is unaffected.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // a profession's or a boss's attribute cell "(id,value)"
            Assert.Equal(0.5f, DataParserHelper.getIdAndFloatsFromString("(1,0.5)")[0].value);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
