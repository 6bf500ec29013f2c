using System;
using System.Linq;
using Xunit;

/// <summary>The battle jobs played from the start as a person types them, and the gameplay systems through their public calls.</summary>
public class JobsBattleTests
{
    const string Town = "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_0";
    const string CutsceneNext = "click UIRoot/root_Cutscene/UI_Module_Cutscene/Btn_Next";

    static PlayerProcess Play(params string[] commands)
    {
        return PlayerProcess.Play(PlayerProcess.ToLobby.Concat(commands).ToArray());
    }

    [Fact]
    public void IdleBattleFightsWavesAndTheBossThenGoesOnToTheNextStage()
    {
        var run = Play("frames 30", "click UIRoot/UI_BattleMain/Lst_Skill/UI_ItemSkill_Battle", "frames 5", "screen",
            // the stage's story comes first, then the boss button
            "click UIRoot/UI_BattleMain/ButtonCutscene", "frames 90", CutsceneNext, "frames 90", CutsceneNext, "frames 60",
            "click UIRoot/UI_BattleMain/ButtonFightBoss", "frames 900", "screen");

        // The pressed skill button shows the skill's cooldown.
        Assert.Contains("Txt_Time  \"", run.Out);
        Assert.Contains("POST /StartBattle.php stage_id=101001 is_boss=0", run.Log);
        Assert.Contains("POST /EndBattle.php stage_id=101001 result=1", run.Log);
        Assert.Contains("POST /StartBattle.php stage_id=101001 is_boss=1", run.Log);
        Assert.Contains("POST /StartBattle.php stage_id=101002 is_boss=0", run.Log);
        Assert.Contains("Txt_LevelName  \"Forest 2\"", run.Out);
    }

    [Fact]
    public void ArenaListsTheOpponentsAndFightsTheChosenOne()
    {
        // On Monday from 0 to 5 o'clock the arena pauses between seasons; the server's clock is set to a Wednesday noon.
        Environment.SetEnvironmentVariable("GAME_SERVER_TIME", "2026-12-16 12:00:00");
        PlayerProcess run;
        try
        {
            run = Play(Town, "frames 30", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#3/Btn_Check", "frames 60", "screen",
                "click UIRoot/UI_Map_ArenaMain/Lst_OppentInfo/UI_ItemCharaInfo_InMapArena#2/Btn_Challenge", "frames 300", "screen", "frames 450");
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_TIME", null);
        }

        Assert.Contains("POST /ArenaGetMatch.php", run.Log);
        Assert.Contains("\"Borin\"", run.Out);
        Assert.Contains("POST /StartBattle.php stage_id=400001 is_boss=0 battle_arg=ArenaStart,2", run.Log);
        Assert.Contains("Txt_LevelName  \"Arena\"", run.Out);
        // The new level-1 hero loses to the level-9 mage.
        Assert.Contains("POST /EndBattle.php stage_id=400001 result=2", run.Log);
    }

    [Fact]
    public void SkyTowerFloorsStageIsChallengedAsABossFight()
    {
        var run = Play(Town, "frames 30", "click UIRoot/UIHudText/root_MainTownTitle/UI_Item_MajorMainTitle#2/Btn_Check", "frames 60",
            "click UIRoot/UI_TowerMain/Obj_3/UI_ItemTowerAllFloor/Lst_Floor/UI_ItemTowerFloor/Btn_Check", "frames 30",
            "click UIRoot/UI_TowerMain/Obj_6/Evt_1", "frames 30", "screen",
            "click UIRoot/UI_TowerFloor/Lst_TowerStages/UI_ItemTowerStageDetail/Btn_Challenge", "frames 300", "screen", "frames 600");

        Assert.Contains("Txt_BossName  \"Sky tower 4 boss\"", run.Out);
        Assert.Contains("Txt_LevelName  \"Sky tower 4\"", run.Out);
        Assert.Contains("POST /EndBattle.php stage_id=202001", run.Log);
    }
}
