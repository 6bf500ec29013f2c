/*
 * A singleton debug panel that builds a grid of test buttons wired to game-system actions. These
 * cover swapping the player, granting skills, runes and buffs, spawning monsters and a pet,
 * changing stage, level, AI and scale, toggling DPS logging, and leaving for the launcher scene.
 * Init creates the player when none is held and registers it with the actor manager, and later
 * handlers act on that player. Comma-separated skill, rune and buff inputs take an id first; each
 * later value becomes parameter 1, 2 and so on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
using GameSystem;
using GameSystem.SkillSystem;
using Utility.JobSystem;

public class testMainPanel : TestModePanel {
	
	private static testMainPanel _instance;
	private GameSystem.Player player;
	
	private GameSystem.Pet pet;
	
	/// <summary>
	/// Set by the MonSkill button and applied to every monster spawned afterwards; 0 means no extra
	/// skill.
	/// </summary>
	private int monsterSkillId;
	
	public testMainPanel()
	{
	}
	
	private CharacterStage charaStage;
	
	public static testMainPanel Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new testMainPanel();
			}
			return _instance;
		}
	}
	
	public int spawnMonsterId;
	public int mapId;
	public int comboTest;
	/// <summary>
	/// Remembers the last pet skill id so that a second press with the same id also casts the
	/// skill.
	/// </summary>
	public int petSkillId;
	string skillIdText = "100";
	string monsterIdText = "131";
	public int skillId = 100;
	
	Utility.JobSystem.Job testJob;
	
	public override void Init ()
	{
		base.Init ();

		if(skillId > 0) skillIdText = skillId.ToString();
		if(spawnMonsterId > 0) monsterIdText = spawnMonsterId.ToString();
		
		
        // The player is created only when none is held, but it is registered with the actor
        // manager on every call.
        if (player == null)
		{
			player = CreatePlayer( 1 );
		}
		GameSystem.ActorManager.Instance.player = player;
		
		TestButtons.Add (new TestButton (0, 0, "PlayerID", new DelTestFunc (SetPlayer)));
        TestButtons.Add(new TestButton(0, 1, "SkillID", new DelTestArgFunc(SetSkillArgs)));
		TestButtons.Add (new TestButton (0, 2, "RuneID", new DelTestArgFunc (SetRune)));
		TestButtons.Add (new TestButton (0, 3, "MonsterID", new DelTestArgFunc (CreateMonster)));
		TestButtons.Add (new TestButton (0, 4, "StageID", new DelTestFunc (SetStage)));
		TestButtons.Add (new TestButton (0, 5, "SkillLevel", new DelTestFunc (SetSkillLevel)));
        TestButtons.Add(new TestButton(0, 6, "PlayerAI", new DelTestFunc(SetPlayerAI)));
        TestButtons.Add(new TestButton(0, 7, "PlayerScale", new DelTestArgFunc(SetPlayerScale)));
        TestButtons.Add(new TestButton(0, 8, "LastPage", new DelTestFunc(LastPage), false));

		
		TestButtons.Add (new TestButton (1, 0, "PlayerLV", new DelTestFunc (SetPlayerLevel)));
		TestButtons.Add (new TestButton (1, 1, "PetID", new DelTestFunc (SummonPet)));
        TestButtons.Add(new TestButton(1, 2, "PetSkill", new DelTestFunc(AddPetSkill)));
        TestButtons.Add(new TestButton(1, 3, "BuffID", new DelTestArgFunc(AddBuffArg)));
        TestButtons.Add(new TestButton(1, 4, "MonSkill", new DelTestFunc(AddMonsterSkill)));
        TestButtons.Add(new TestButton(1, 5, "MonBuff", new DelTestArgFunc(AddMonsterBuffArgs)));
        TestButtons.Add(new TestButton(1, 6, "Record DPS", new DelTestFunc(RecordDPS), false));
        TestButtons.Add(new TestButton(1, 7, "ToGame", new DelTestFunc(GotoGame), false));
        TestButtons.Add(new TestButton(1, 8, "NextPage", new DelTestFunc(NextPage), false));
	}
	
	void LastPage(int id)
	{
	}
	
	void NextPage(int id)
	{
		// Switches the shared test controller to the battle panel.
		testChara.Instance.CurrentPanel = testBattlePanel.Instance;
	}
	
	public void SetPlayer(int id)
	{
		// The old player's position is kept so that the replacement spawns in the same spot; with
		// no previous actor it spawns at the origin.
		Vector3 pos = Vector3.zero;
		if(player != null && player.OwnerActor != null)
		{
			pos = player.OwnerActor.transform.position;
			player.Deactive();
			player.Recycle();
			player = null;
		}
		player = CreatePlayer( id );
		GameSystem.ActorManager.Instance.player = player;
		if(player != null)
		{
			player.OwnerActor.transform.position = pos;
		}
		
		// Skill condition checks are turned off after every swap, even when creation returned
		// null.
		GameDebug.CheckSkillCondition = false;
	}
	
	public void SetPlayerLevel(int level)
	{
        if (player != null)
        {
            // Sets both the level record and the stats' character level to the same value; nothing
            // happens without a player.
            player.Level.Level = level;
            player.Stats.CharacterLevel = level;
        }
	}
	
	void SummonPet(int id)
	{
		// A previous pet is removed from the actor manager, and its object is returned to the pool
		// before the new one is looked up.
		if( pet != null )
		{
			GameSystem.ActorManager.Instance.Pets.Remove( pet );
			ObjectPool.ReturnObjectToPool(pet.OwnerActor.gameObject);
		}
		
		GameSystem.CharacterAsset data = GameSystem.CharacterDatabase.Instance.GetById( id );
        if (data != null)
        {
            pet = new GameSystem.Pet(player, data);
            pet.ActorAlignment = GameSystem.Alignment.Player;
            if (pet != null)
            {
                GameObject obj = pet.CreatePrefabObject();
                if (obj == null)
                    return;
                obj.transform.position = Vector3.zero;

                Actor actor = obj.GetComponent<Actor>();
                if (actor == null)
                {
                    actor = obj.AddComponent<Actor>();
                }
                if (actor.ActorAnimator != null)
                {
                    GameObject animObj = actor.ActorAnimator.gameObject;
                    AnimationEventHandler animEventHandler = animObj.GetComponent<AnimationEventHandler>();
                    if (animEventHandler == null)
                    {
                        animEventHandler = animObj.AddComponent<AnimationEventHandler>();
                    }
                    pet.AnimationMgr.AnimEventHandler = animEventHandler;
                }

                actor.Chara = pet;
                // Id 99 gets no AI, the same rule CreateMonster uses.
                if (id != 99)
                {
                    actor.Chara.SetAI("AI_Pet");
                }
                pet.Stats.CharacterLevel = 1;
                Vector3 rndPos = GameSystem.ActorManager.Instance.player.OwnerActor.GetRandomPositionAround(10f);
                actor.transform.position = rndPos;
                actor.Init();
            }
            // Only reached when a prefab object was created, since a null object returns early
            // without registering the pet.
            GameSystem.ActorManager.Instance.Pets.Add(pet);
        }
	}

    void AddPetSkill(int skillId)
    {
        if (pet != null)
        {
            pet.SkillMgr.skillBagPVE.Deactive();
            GameSystem.SkillSystem.Skill skill = pet.SkillMgr.AddSkill(skillId, 1);
            pet.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skillId, 1);
            pet.SkillMgr.SetActiveEquipBag(false);

            // Pressing the same id twice in a row casts a clone of the skill from the pet at the
            // target closest to the player; the first press only equips it. For example, 205 then
            // 205 casts, but 205 then 206 does not.
            if (skillId == petSkillId)
            {
                GameSystem.SkillSystem.Skill skillClone = skill.Clone();
                GameSystem.Character target = GameSystem.ActorManager.Instance.GetClosestTarget(player, skillClone);
                skillClone.Cast(pet, target);
            }

            petSkillId = skillId;
        }
    }
	
	public void SetPlayerAI(int id)
	{
        // An input of 1 hands control to the normal player AI and disables manual movement, 0
        // stops the AI and restores manual movement, and any other value does nothing. Both cases
        // need a player, and 0 also needs an AI already set.
        if (id == 1)
        {
            player.SetAI("AI_PlayerNormal");
            player.OwnerActor.Movement.enableControll = false;
            player.AI.Run();
        }
        if (id == 0)
        {
            player.AI.Stop();
            player.OwnerActor.Movement.enableControll = true;
        }
	}

    void GotoGame(int param)
    {
        // Actors are released before the launcher scene replaces the current scene in single mode.
        GameSystem.ActorManager.Instance.Release();
        // leave test mode
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameLauncher", UnityEngine.SceneManagement.LoadSceneMode.Single);
    }
	void SetSkill(int id)
	{
        skillId = id;
		
		GameSystem.SkillSystem.Skill skill = player.SkillMgr.skillBag.AddSkill( skillId );
		skill.Level = 1;		
		player.SkillMgr.EquipSkill( SkillCollectionType.PVESkillBag, skillId, 1 );
		player.SkillMgr.SetActiveEquipBag(false);
		
		testChara.Instance.currentSkill = skill;
	}
    
	void SetSkillArgs(string arg)
	{
		// An input such as 100,1.5,2 adds and equips skill 100 at level 1, then sets parameter 1
		// to 1.5f and parameter 2 to 2f, each boxed as a float. Regex.Split returns at least one
		// piece, so an empty field reaches int.Parse, which throws, as float.Parse does on an
		// empty piece such as the middle of 100,,2.
		string[] a = Regex.Split( arg, ",");
        if (a.Length > 0)
        {

            // Stored so that the SkillLevel button later changes this same skill.
            skillId = int.Parse(a[0]);
            GameSystem.SkillSystem.Skill skill = player.SkillMgr.skillBag.AddSkill(skillId);
            skill.Level = 1;
            player.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skillId, 1);
            player.SkillMgr.SetActiveEquipBag(false);
            for (int i = 1; i < a.Length; i++)
            {
            	float temp = float.Parse(a[i]);

				object p = (object)temp;
				
				skill.SetParam(i, p);
            }
			testChara.Instance.currentSkill = skill;
        }

	}
	
	void SetRune(string arg)
	{
        if (player == null) return;

		// A rune already in the bag under this id is shut down and then initialised again below.
		// An unknown id is created from the rune database and added to the rune bag.
		string[] a = Regex.Split( arg, ",");
		if(a.Length == 0) return; 
		int runeId = int.Parse(a[0]);
		
		GameSystem.SkillSystem.Skill rune = null;
		rune = player.SkillMgr.skillRuneBag.GetRuneById( runeId );
		if( rune != null)
        {
			rune.Shutdown();
        }

        if (rune == null)
        {
            rune = GameSystem.SkillSystem.SkillRuneDatabase.Instance.CreateSkillInstance(runeId);
            if (rune != null)
            {
                player.SkillMgr.skillRuneBag.AddSkill(rune);
            }
        }

        if (rune != null)
        {
            rune.Init(player);
            rune.Level = 1;
            // use shut down and init will init the skill again, so skip clone skill


            for (int i = 1; i < a.Length; i++)
            {
                float temp = float.Parse(a[i]);

                object p = (object)temp;

                rune.SetParam(i, p);
            }
            testChara.Instance.currentSkill = rune;
        }
		// Equipping runs even when the rune could not be found or created.
		player.SkillMgr.skillBagPVE.EquipRune(1, runeId);
	}
	
	void SetSkillLevel(int lvl)
	{
		// Uses the skill id last set through SkillID. The skill has to be in the bag already,
		// since a null lookup throws on the Level assignment.
		GameSystem.SkillSystem.Skill skill = player.SkillMgr.skillBag.GetSkillById( skillId );
		skill.Level = lvl;
	}
	
	void SetStage(int id)
	{
		// The stage is built from the id and made current; nothing else on the panel is reset.
		GameSystem.Stage stage = GameSystem.StageManager.CreateStage( id );
		GameSystem.StageManager.Instance.CurrentStage = stage;
	}
	
	void TestCamera(int id)
	{
		if(charaStage == null)
		{
			GameObject stage = ObjectPool.GetPooledObject("CharacterStage");
			charaStage = stage.GetComponent<CharacterStage>();
		}
		if(charaStage != null)
		{
			charaStage.CreateModel(id, null);
		}
	}
	
	void AddMonsterSkill(int id)
	{
        monsterSkillId = id;
	}
	
	void AddMonsterBuff(int id)
	{
		foreach(GameSystem.Monster monster in GameSystem.ActorManager.Instance.Monsters)
		{
			GameSystem.SkillSystem.Buff newbuff = GameSystem.SkillSystem.SkillManager.CreateBuff(id);
			newbuff.Caster = GameSystem.ActorManager.Instance.player;
			monster.Buffs.AddBuff( newbuff );
		}
	}
    void AddMonsterBuffArgs(string arg)
    {
        // Each monster in the actor manager gets its own buff instance built from the same id and
        // parameters. An id that yields no buff is skipped for every monster.
        string[] a = Regex.Split(arg, ",");
        if (a.Length > 0)
        {
            int buffId = int.Parse(a[0]);
            foreach (GameSystem.Monster monster in GameSystem.ActorManager.Instance.Monsters)
            {
                GameSystem.SkillSystem.Buff newbuff = GameSystem.SkillSystem.SkillManager.CreateBuff(buffId);
                if (newbuff != null)
                {
                    for (int i = 1; i < a.Length; i++)
                    {
                        float temp = float.Parse(a[i]);
                        object p = (object)temp;
                        newbuff.SetParam(i, p);
                    }
                    monster.Buffs.AddBuff(newbuff);
                }
            }
        }
    }
	
	public void CreateMonster(string arg)
	{
        // The input is either an id or an id and a level, as in 131,5, which spawns monster 131 at
        // level 5. TryParse writes 0 when it fails, so an unreadable id or level becomes 0; the
        // level stays 1 only when no second piece is given.
        string[] a = Regex.Split(arg, ",");
        int id;
        int level = 1;
        if (a.Length > 0)
        {
            int.TryParse(a[0], out id);
            if (a.Length > 1)
            {
                int.TryParse(a[1], out level);
            }
        }
        else
        {
            return;
        }

        CharacterAsset data = CharacterDatabase.Instance.GetById(id);

		if(data != null)
		{
			GameSystem.Monster monster = new GameSystem.Monster( data );
			monster.ActorAlignment = GameSystem.Alignment.Monster;
			if(monster != null)
			{
				GameObject obj = monster.CreatePrefabObject();
				if(obj == null)
					return;
				obj.transform.position = Vector3.zero;
				
				Actor actor = obj.GetComponent<Actor>();
				if(actor == null){
					actor = obj.AddComponent<Actor>();
				}

				if(actor.ActorAnimator != null)
				{
					GameObject animObj = actor.ActorAnimator.gameObject;
					AnimationEventHandler animEventHandler = animObj.GetComponent<AnimationEventHandler>();
					if(animEventHandler == null)
					{
						animEventHandler = animObj.AddComponent<AnimationEventHandler>();
					}
					monster.AnimationMgr.AnimEventHandler = animEventHandler;
				}
				actor.Chara = monster;

                // Id 99 is spawned without AI, as with pets; every other id runs the normal
                // monster AI.
                if (id != 99)
                {
                    actor.Chara.SetAI("AI_MonsterNormal");
                    actor.Chara.AI.Run();
                }
		
                actor.Chara.Active();
                monster.Stats.CharacterLevel = level;
				Vector3 rndPos = Vector3.zero;
                // Without a registered player, the monster spawns at the origin.
                if(GameSystem.ActorManager.Instance.player != null)
                {
				    rndPos = GameSystem.ActorManager.Instance.player.OwnerActor.GetRandomPositionAround( 10f );
                }
				actor.transform.position = rndPos;

                // A monster skill chosen earlier with MonSkill is added and equipped on each new
                // monster.
                if (monsterSkillId > 0)
                {
                    monster.SkillMgr.AddSkill(monsterSkillId, 1);
                    monster.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, monsterSkillId, 1);
                }

                actor.Init();
			}
			// Registered only after a prefab object was made, since a null object returns early.
			GameSystem.ActorManager.Instance.AddMonster( monster );
		}
	}
	
	void TempTest(int id)
	{
		GameDebug.ShowJobStats = true;
		if( testJob != null )
		{
			testJob.KillJob();
		}
		testJob = Utility.JobSystem.Job.Make( TestJob() );
	}
	
	IEnumerator TestJob()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
		}
	}
	
	public static GameSystem.Player CreatePlayer( int id )
	{
        // Id 0 is mapped to 1, so the empty default input still yields a player. Null is returned
        // when the actor manager creates no actor. Otherwise the player is set to level 1,
        // activated and placed at the origin, becomes the camera target, and the battle HUD is
        // shown.
        if (id == 0) id = 1;
		GameSystem.Actor actor = GameSystem.ActorManager.Instance.CreatePlayer(id);
        if (actor == null)
        {
            return null;
        }
        // The cast is not checked, so the created actor's character has to be a Player.
        GameSystem.Player player = actor.Chara as GameSystem.Player;
		player.Stats.CharacterLevel = 1;
        player.ActorAlignment = GameSystem.Alignment.Player;
        actor.ActiveModel(true);
        actor.Movement.enableControll = true;
		actor.transform.position = Vector3.zero;
        player.Active();

        CameraManager.Instance.Target = actor.transform;
        GameUI.BattleHUDManager.Instance.Active();
		return player;
	}
	
	void AddBuff( int id, float p )
	{
		GameSystem.SkillSystem.Buff newbuff = GameSystem.SkillSystem.SkillManager.CreateBuff(id);
        if (p != 0)
            newbuff.SetParam(1, p);
		GameSystem.ActorManager.Instance.player.Buffs.AddBuff( newbuff );
	}

    void AddBuffArg(string arg)
    {
        // Uses the same format as SkillID: the buff id, then its parameters. The buff goes on the
        // actor manager's player.
        string[] a = Regex.Split(arg, ",");
        if (a.Length > 0)
        {
            int id = int.Parse(a[0]);
            GameSystem.SkillSystem.Buff newbuff = GameSystem.SkillSystem.SkillManager.CreateBuff(id);
            if (newbuff != null)
            {
                for (int i = 1; i < a.Length; i++)
                {
                    float temp = float.Parse(a[i]);
                    object p = (object)temp;
                    newbuff.SetParam(i, p);
                }
                GameSystem.ActorManager.Instance.player.Buffs.AddBuff(newbuff);
            }
        }
    }

    private void SetPlayerScale(string arg)
    {
        // The starting 1 is overwritten by TryParse, which writes 0 when the text does not parse,
        // so an empty field gives scale 0. Both the actor's SizeScale and its transform scale are
        // set.
        float f = 1;
        float.TryParse(arg, out f);
        if (player != null && player.OwnerActor != null)
        {
            player.OwnerActor.SizeScale = f;
            player.OwnerActor.transform.localScale = Vector3.one * f;
        }
    }

    private void RecordDPS(int id)
    {
        // Works as a toggle. The first press clears the old log, starts recording and turns on the
        // player's DPS display. The next press stops recording but leaves the display flag on.
        if(!GameSystem.BattleManager.Instance.IsRecordBattleLog)
        {
            GameSystem.BattleManager.Instance.BattleLogConstant.Clear();
            GameSystem.BattleManager.Instance.StartRecordBattleLog();
            if(player != null)
            {
                player.OwnerActor.debugShowDPS = true;
            }
        }
        else
        {
            GameSystem.BattleManager.Instance.StopRecordBattleLog();
        }
    }
}
