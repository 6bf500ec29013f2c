using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The growth jobs of skills, profession and rebirth, star array, pets and the pet treasure hunt, played from
/// the start as a person does: through the lobby's character and pet tabs, against the stand-in server.
/// </summary>
public class JobsSkillsTests
{
    const string Skills = "UIRoot/UI_CharaSkills";
    const string Pet = "UIRoot/UI_PetDetail/Con_Mode1FightSkill";
    const string Hunt = "UIRoot/UI_PetTreasureHuntingMain";

    /// <summary>From the launch to the lobby (the server notice closed), a bottom tab (3 character, 4 pets), then the commands; the debug console is there.</summary>
    static PlayerProcess Tab(int tab, params string[] commands)
    {
        return PlayerProcess.PlayWith("--with TestCommand", PlayerProcess.ToLobby.Concat(new[]
        {
            "click UIRoot/UI_WebView/Btn_Close", "frames 10",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_" + tab, "frames 30",
        }).Concat(commands).ToArray());
    }

    static int Requests(PlayerProcess run, string request)
    {
        return Regex.Matches(run.Log, "POST /" + Regex.Escape(request) + @".* -> 0").Count;
    }

    /// <summary>The second profession, then the first rebirth, from the character sheet.</summary>
    static readonly string[] ProfessionAndRebirth =
    {
        "click UIRoot/UI_CharaMain/Btn_CareerUp", "frames 30",
        "click UIRoot/UI_CharaProfUp/Btn_Up", "frames 60",
        "click UIRoot/UI_CelebrateChara/Btn_Close", "frames 30",
        "click UIRoot/UI_CharaMain/Btn_Reborn", "frames 30",
        "click UIRoot/UI_CharaReborn/Btn_Up", "frames 60",
        "click UIRoot/UI_CelebrateChara/Btn_Close", "frames 30",
    };

    [Fact]
    public void UpgradingSlashAndSlottingWhirlwind()
    {
        var run = Tab(3, "frames 70", "screen",
            "click UIRoot/UI_CharaMain/Btn_Skill", "frames 30",
            "click " + Skills + "/Lst_Skills/UI_ItemSkill/Btn_Upgrade", "frames 30",
            "click " + Skills + "/Lst_Skills/UI_ItemSkill#2/Btn_Replace", "frames 100", "screen",
            // at level 11 Shield bash unlocks: the server sends it learned
            "type #0 set player level 11", "button Enter", "frames 30", "click " + Skills + "/Btn_Close", "frames 10",
            "click UIRoot/UI_CharaMain/Btn_Skill", "frames 30", "screen");

        Assert.Equal(1, Requests(run, "LearnSkill.php skill_proto=1101 level=2"));
        Assert.Equal(1, Requests(run, "UpdateSkillSlot.php equip_slot_1=1102 equip_slot_2=0 equip_slot_3=0 equip_slot_4=0 equip_slot_5=0 type=0"));
        string slots = Regex.Match(run.Out, @"Lst_SkillSlots\n(.*\n)*?    Lst_Skills").Value;
        Assert.Contains("<skill_1102>", slots);
        Assert.DoesNotContain("<skill_1101>", slots);
        // Slash at level 2: the next level needs character level 7, so its upgrade button is off.
        var slash = Regex.Match(run.Out, @"      UI_ItemSkill\n(.*\n)*?        Btn_Upgrade  (.*)\n");
        Assert.Contains("Txt_Level  \"Lv.2\"", slash.Value);
        Assert.EndsWith("[disabled]", slash.Groups[2].Value);
        // Slash's second level costs 200 gold; the idle battle's stage gold keeps coming in
        var money = run.Money();
        Assert.InRange(money[2] - money[0] + 200, 0, 40);
        Assert.Contains("Txt_NameAndLevel  \"Shield bash Lv.1\"", run.Out.Substring(run.Out.LastIndexOf("\nUIRoot\n")));
    }

    [Fact]
    public void RunesAreShutBeforeTheFirstRebirth()
    {
        var run = Tab(3, "click UIRoot/UI_CharaMain/Btn_Skill", "frames 30", "click " + Skills + "/Btn_CheckRune", "frames 30", "screen");

        Assert.Contains("Runes open after the first rebirth", run.Out);
        Assert.DoesNotContain("UI_SkillRune", run.Out);
    }

    [Fact]
    public void ProfessionChangeThenRebirth()
    {
        // the rebirth's celebration stays open, then closes; the idle battle goes on for 100 s
        var run = Tab(3, ProfessionAndRebirth.SkipLast(2).Concat(new[] { "screen", "click UIRoot/UI_CelebrateChara/Btn_Close", "frames 3000", "screen" }).ToArray());

        Assert.Equal(1, Requests(run, "ProfessionChange.php profession=102"));
        Assert.Equal(1, Requests(run, "Reborn.php reborn=1"));
        Assert.Contains("Txt_Career  \"Knight\"", run.Out);
        Assert.Contains("<UI_Icon_Rebirth1>", run.Out);
        // The sheet shows the step after the rebirth at once: no rebirth button left.
        Assert.DoesNotContain("UI_CharaMain/Btn_Reborn]", run.Out);
        Assert.Contains("Txt_AwardName  \"Unlocked:Runes\"", run.Out);
        // the first rebirth's award: 100 diamonds
        Assert.Equal(200, run.Money()[^1]);
        // reborn at level 1, the hero reaches level 2 (level_config's rows of rebirth 1: 200 exp, 20 a won stage)
        Assert.Contains("Obj_1276  \"1\"", run.Out.Substring(0, run.Out.LastIndexOf("\nUIRoot\n")));
        Assert.Contains("Obj_1276  \"2\"", run.Out.Substring(run.Out.LastIndexOf("\nUIRoot\n")));
    }

    [Fact]
    public void AfterRebirthARuneIsUnlockedAndPutOnSlash()
    {
        var run = Tab(3, ProfessionAndRebirth.Concat(new[]
        {
            "click UIRoot/UI_CharaMain/Btn_Skill", "frames 30",
            "click " + Skills + "/Btn_CheckRune", "frames 30",
            "click UIRoot/UI_SkillRune/Lst_Runes/UI_ItemRune/Btn_UnLocked", "frames 30",
            "click UIRoot/UI_SkillRune/Btn_Close", "frames 30",
            "click " + Skills + "/Btn_Runes", "frames 30",
            "click " + Skills + "/Lst_Runes/UI_ItemRune/Btn_Selected", "frames 30", "screen",
            "click UIRoot/UI_CommonBottom/Tabs_Menu/Tabs_Menu_1", "frames 30", "click UIRoot/UI_BagMain/Obj_6/Obj_6_2", "frames 5", "screen",
        }).ToArray());

        Assert.Equal(1, Requests(run, "UnlockRune.php rune_id=11011"));
        Assert.Equal(1, Requests(run, "SkillAddRune.php skill_id=1101 rune_id=11011 is_pvp=0"));
        Assert.Contains("Txt_SelectedRunesDes  \"Strengthens Slash\"", run.Out);
        // the rune cost 5 of the 10 iron ore
        Assert.Contains("\"Iron ore / x5\"", run.Out);
    }

    [Fact]
    public void StarArrayDoubledThenItsFirstStepActivated()
    {
        var run = Tab(3,
            "click UIRoot/UI_CharaMain/Btn_StarArray", "frames 30",
            "click UIRoot/UI_StarArray/Btn_DoubleStarArr", "frames 30",
            "click UIRoot/UI_StarArray/Btn_ActiveStarArr", "frames 30",
            "click UIRoot/UI_StarArray/Btn_ActiveStarArr", "frames 30", "screen");

        Assert.Equal(1, Requests(run, "FormationDouble.php id=1"));
        // The second step needs two pieces of equipment at level 10: its button is off and sends nothing.
        Assert.Equal(1, Requests(run, "FormationUnlock.php"));
        Assert.Contains("FormationUnlock.php id=11", run.Log);
        Assert.Matches(@"Btn_ActiveStarArr .*\[disabled\]", run.Out);
        Assert.DoesNotContain("Btn_DoubleStarArr", run.Out.Substring(run.Out.LastIndexOf("\nUIRoot\n")));
    }

    [Fact]
    public void FoxFedRaisedAwakenedAndItsMasterSkillShown()
    {
        var run = Tab(4,
            "click UIRoot/UI_PetMain/Lst_PetSlot/UI_ItemPetSlot/Btn_AddOrReplace", "frames 30",
            "click " + Pet + "/Btn_Feed", "frames 30",
            "click UIRoot/UI_FeedPet/Lst_FeedItems/UI_ItemFeedItem/Btn_Feed", "frames 30", "screen",
            "click UIRoot/UI_FeedPet/Lst_FeedItems/UI_ItemFeedItem/Btn_Feed", "frames 30", "screen",
            "click UIRoot/UI_FeedPet/Btn_Close", "frames 10",
            "click " + Pet + "/Btn_UpStar", "frames 30", "screen",
            "click UIRoot/UI_PetRisingStar/Btn_UpStar", "frames 30",
            "click UIRoot/UI_PetRisingStarSuccess/Btn_MakeSure", "frames 10",
            "click " + Pet + "/Btn_WakeUp", "frames 30",
            "click UIRoot/UI_PetWakeUp/Btn_WakeUp", "frames 30",
            "click " + Pet + "/Btn_FitSkills", "frames 30", "screen");

        Assert.Equal(1, Requests(run, "PetFeed.php pet_proto_id=5001 pet_food_id=600001 num=1"));
        Assert.Contains("Txt_Contains  \"4\"", run.Out);
        // Fed to level 2 (a biscuit's 100 exp), the cap of a fox not yet awakened: the second biscuit is refused with a tip.
        Assert.Contains("Obj_1063  \"Lv.2\"", run.Out);
        Assert.Contains("Txt_Str  \"Max level\"", run.Out);
        Assert.Equal(1, Requests(run, "PetAddStar.php pet_proto_id=5001"));
        // The second star of a rarity 2 pet: 10 of its 12 shards and 500 gold.
        Assert.Contains("Txt_PieceNeed  \"12/10\"", run.Out);
        var money = run.Money();
        Assert.InRange(money[^2] - money[0] + 500, 0, 40);
        Assert.Contains("UI_PetRisingStarSuccess", run.Out);
        Assert.Equal(1, Requests(run, "PetAwake.php pet_proto_id=5001"));
        Assert.Contains("Txt_Des  \"Pets hit harder\"", run.Out);
    }

    [Fact]
    public void OwlCombinedAndSlottedForTheFoxAndATraitRerolledOnce()
    {
        var run = Tab(4,
            "click UIRoot/UI_PetMain/Btn_Warehouse", "frames 30",
            "click UIRoot/UI_PetStorage/Lst_PetPiece/UI_ItemPet_InPetStorage/Btn_Activite", "frames 30", "screen",
            "click UIRoot/UI_CelebratePetUnlock/Btn_MakeSure", "frames 10",
            "click UIRoot/UI_PetStorage/Btn_Close", "frames 10",
            "click UIRoot/UI_PetMain/Lst_PetSlot/UI_ItemPetSlot/Btn_AddOrReplace", "frames 30",
            "click " + Pet + "/Btn_ChangePet", "frames 30",
            "click UIRoot/UI_SelectPet/Con_HavePetInSlot/Con_SonInSlotPet/Btn_DisCharge", "frames 30",
            "click UIRoot/UI_PetMain/Lst_PetSlot/UI_ItemPetSlot/Btn_AddOrReplace", "frames 30",
            "click UIRoot/UI_SelectPet/Lst_Pets2/UI_ItemPet/Btn_DisCharge", "frames 30",
            "click UIRoot/UI_PetMain/Lst_PetSlot/UI_ItemPetSlot/Btn_AddOrReplace", "frames 30",
            "click " + Pet + "/Btn_Refining", "frames 30",
            "click UIRoot/UI_PetRefining/Btn_Refining", "frames 30",
            "click UIRoot/UI_PetRefiningSuccess/Btn_MakeSure", "frames 10",
            "click UIRoot/UI_PetRefining/Btn_Refining", "frames 100", "screen");

        Assert.Equal(1, Requests(run, "PetCombine.php pet_piece_id=500102"));
        Assert.Contains("UI_CelebratePetUnlock", run.Out);
        Assert.Contains("Txt_PetName  \"Owl\"", run.Out);
        // The fox leaves the slot, and the first free pet, the owl, takes it.
        Assert.Equal(1, Requests(run, "PetToSlot.php pet_proto_id=5001 slot=0"));
        Assert.Equal(1, Requests(run, "PetToSlot.php pet_proto_id=5002 slot=1"));
        // A reroll costs 100 diamonds, all the character has: the second one is refused before it is sent.
        Assert.Equal(1, Requests(run, "PetReroll.php pet_proto_id=5002 type=1 slot=1"));
        Assert.Equal(0, run.Money()[^1]);
    }

    [Fact]
    public void TreasureHuntStartedWithTheFoxDoubledAndFinishedForDiamonds()
    {
        var run = Tab(4, "screen",
            "click UIRoot/UI_PetMain/Btn_Seek", "frames 30",
            "click " + Hunt + "/Lst_PetMission/UI_ItemPetMission#2/Btn_ToMissionDetail", "frames 30", "screen",
            "click UIRoot/UI_PetTreasureHuntDetail/Btn_LineUp", "frames 30",
            "click UIRoot/UI_SelectMissionPet/Lst_Pets/UI_Item_InSelectMissionPet/Tog_Select", "frames 5",
            "click UIRoot/UI_SelectMissionPet/Btn_MakeSure", "frames 30",
            "click UIRoot/UI_PetTreasureHuntDetail/Tog_UsedDouble", "frames 10",
            "click UIRoot/UI_PetTreasureHuntDetail/Btn_StartSeek", "frames 30",
            "click " + Hunt + "/Tab_Menus/Tab_Menus_1", "frames 10",
            "click " + Hunt + "/Lst_PetDoingMission/UI_ItemPetMission/Btn_ToMissionDetail", "frames 30", "screen", "click UIRoot/UI_PetTreasureHuntDetail/Btn_Close", "frames 10",
            "click " + Hunt + "/Lst_PetDoingMission/UI_ItemPetMission/Btn_Left", "frames 30", "screen",
            "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 100", "screen",
            "click UIRoot/UI_AwardNormalPet/Btn_MakeSure", "frames 10", "click " + Hunt + "/Tab_Menus/Tab_Menus_0", "frames 30", "screen",
            // 20 diamonds more (60), for the three paid hunts of the day (10, 20 and 30); a fourth is refused
            "type #0 add item 2,20", "button Enter", "frames 30",
            "click " + Hunt + "/Btn_AddMission", "frames 30", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 30",
            "click " + Hunt + "/Btn_AddMission", "frames 30", "screen", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 30",
            "click " + Hunt + "/Btn_AddMission", "frames 30", "click UIRoot/UI_CheckCostDialog/Btn_Confirm", "frames 30",
            "click " + Hunt + "/Btn_AddMission", "frames 30", "screen");

        Assert.True(Requests(run, "PetAdventureRefresh.php is_diamond=0") >= 2);
        Assert.Equal(1, Requests(run, "PetAdventureStart.php advanture_instance_id=2 pet_1=5001 pet_2=0 pet_3=0 is_double=1"));
        Assert.Contains("Lst_PetDoingMission\n      UI_ItemPetMission", run.Out);
        // the loot's odds before the start, and at the success rate the server reckoned for the Fox sent, are the same
        var screens = run.Out.Split("\nUIRoot\n");
        Assert.Contains("Txt_Odds  \"Guaranteed\"", screens[2]);
        Assert.Contains("Txt_Odds  \"Guaranteed\"", screens[3]);
        // the two-hour hunt finished now: 30 diamonds for each hour left
        Assert.Contains("Txt_Cost  \"60\"", run.Out);
        Assert.Equal(1, Requests(run, "PetAdventureCommit.php advanture_instance_id=2 use_diamond=1"));
        // gold and diamonds on the fifth screen, the award
        var money = run.Money();
        Assert.Equal(40, money[9]);
        // the Fox's skill fits the cave's map: (80 + 5) over its treasure rate 10 is past 200%, so its 400 gold and
        // the additional iron ore, doubled, are both found, besides the idle battle's stage gold
        Assert.InRange(money[8] - money[0] - 800, 0, 40);
        Assert.Matches("Txt_Name  \"Gold\"\n\\s*Txt_Num  \"x800\"\n(.*\n)*?\\s*Txt_Name  \"Iron ore\"\n\\s*Txt_Num  \"x2\"", run.Out);
        // the hunts waiting are refilled: one for each stage
        string refilled = run.Out.Substring(0, run.Out.IndexOf("typed into IMGUI field"));
        refilled = refilled.Substring(refilled.LastIndexOf("\nUIRoot\n"));
        Assert.Contains("Txt_LeftCanDoMission  \"3 hunts left\"", refilled);
        Assert.DoesNotContain("Lst_PetDoingMission\n      UI_ItemPetMission", refilled);
        // the paid hunts: the second costs 20, the three add a hunt each, and the fourth is refused before it is sent
        Assert.Contains("Txt_Cost  \"20\"", run.Out);
        Assert.Equal(3, Requests(run, "PetAdventureRefresh.php is_diamond=1"));
        string last = run.Out.Substring(run.Out.LastIndexOf("\nUIRoot\n"));
        Assert.Equal(0, money[^1]);
        Assert.Contains("Txt_LeftCanDoMission  \"6 hunts left\"", last);
        Assert.Contains("No more extra hunts today.", last);
    }
}
